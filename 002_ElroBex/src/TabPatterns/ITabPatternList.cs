/*
 * Declares a single operation that builds a pattern from level, height and a normals flag, then
 * applies it.
 */
namespace TabPatterns
{
	internal interface ITabPatternList
	{
		void BuildAndApplyPattern(double level, double height, bool invertNormals);
	}
}
