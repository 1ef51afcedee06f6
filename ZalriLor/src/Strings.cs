using System.Text;

/// <summary>
/// Text helpers shared by the parts of the program
/// </summary>
public static partial class Strings
{
    /// <summary>
    /// "NewReportName" gives "New Report Name"; with preserveAcronyms "HTMLFile" gives "HTML File".
    /// </summary>
    public static string AddSpacesToSentence(string text, bool preserveAcronyms)
    {
        if (string.IsNullOrWhiteSpace(text))
            return "";
        StringBuilder newText = new StringBuilder(text.Length * 2);
        newText.Append(text[0]);
        for (int i = 1; i < text.Length; i++)
        {
            if (char.IsUpper(text[i]) && text[i - 1] != ' ')
            {
                bool afterLower = !char.IsUpper(text[i - 1]);
                bool acronymEnd = preserveAcronyms && char.IsUpper(text[i - 1]) && i < text.Length - 1 && !char.IsUpper(text[i + 1]);
                if (afterLower || acronymEnd || !preserveAcronyms)
                    newText.Append(' ');
            }
            newText.Append(text[i]);
        }
        return newText.ToString();
    }
}
