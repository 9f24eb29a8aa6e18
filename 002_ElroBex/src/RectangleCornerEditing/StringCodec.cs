/// <summary>
/// Hidden-string helper: hands its argument back unchanged.
/// </summary>
internal static class StringCodec
{
	internal static string cv(string s)
	{
		return s;
	}
}
