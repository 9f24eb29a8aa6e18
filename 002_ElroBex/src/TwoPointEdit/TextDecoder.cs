/// <summary>
/// Hidden-string helper: hands its argument back unchanged.
/// </summary>
internal static class TextDecoder
{
	internal static string bx(string s)
	{
		return s;
	}
}
