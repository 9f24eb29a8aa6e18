/// <summary>
/// Hidden-string helper: hands its argument back unchanged.
/// </summary>
internal static class KeyDecoder
{
	internal static string dd(string s)
	{
		return s;
	}
}
