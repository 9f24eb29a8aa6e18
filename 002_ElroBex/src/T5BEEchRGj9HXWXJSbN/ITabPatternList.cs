namespace T5BEEchRGj9HXWXJSbN
{
	internal interface ITabPatternList
	{
		void BuildAndApplyPattern(double level, double height, bool invertNormals);
	}
}
