/// <summary>
/// Hidden-string table: hands the number it is given back, as text.
/// </summary>
internal static class StringTable
{
	internal static string FOHvLfJAJP(int id)
	{
		return id.ToString();
	}
}
