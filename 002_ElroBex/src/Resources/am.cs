/// <summary>
/// Hidden-string helper: hands its argument back unchanged.
/// </summary>
internal static class am
{
	internal static string bu(string s)
	{
		return s;
	}
}
