// Stand-in for the program's hidden string table, which is not part of this source: ig returns
// the id's decimal text, so every tag stays distinct. It decodes nothing.
public static class StringLookup
{
	public static string ig(int id)
	{
		return id.ToString();
	}
}
