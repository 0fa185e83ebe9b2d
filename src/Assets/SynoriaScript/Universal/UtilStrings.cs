/// <summary>
/// String helpers: one trims a string and maps null or empty to empty; one escapes ampersands and
/// quotes as XML entities.
/// </summary>
public static class UtilStrings
{
    public static string TrimSpace(string untrimmed)
    {
        if (string.IsNullOrEmpty(untrimmed))
        {
            return string.Empty;
        }
        return untrimmed.Trim();
    }

    public static string ReplaceUnsafeChars(string source)
    {
        // Ampersands are replaced first, so the entities added after them are not escaped a second
        // time.
        source = source.Replace("&", "&amp;");
        source = source.Replace("\'", "&apos;");
        source = source.Replace("\"", "&quot;");
        return source;
    }
}
