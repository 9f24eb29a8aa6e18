/// <summary>
/// Hidden-string helper: hands its argument back unchanged.
/// </summary>
internal static class StringDecoder
{
	internal static string Decode(string s)
	{
		return s;
	}

	internal static string ay(string s)
	{
		return s;
	}

	internal static string bd(string s)
	{
		return s;
	}

	internal static string bp(string s)
	{
		return s;
	}

	internal static string br(string s)
	{
		return s;
	}

	internal static string cc(string s)
	{
		return s;
	}
}
