/// <summary>
/// Hidden-string helper: hands its argument back unchanged.
/// </summary>
internal static class av
{
	internal static string cn(string s)
	{
		return s;
	}
}
