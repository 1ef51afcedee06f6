using System.Windows.Forms;

namespace ZalriLor
{
    /// <summary>
    /// Small dialog helpers of the column properties dialog: comparing two ids, a warning box and
    /// a message with its [ID] placeholder filled in.
    /// </summary>
    public static partial class g
    {
        public static bool AreEqual(object first, object second)
        {
            return object.Equals(first, second);
        }

        public static void ShowWarning(string text)
        {
            MessageBox.Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static string GetLanguageString(string text, object id)
        {
            return (text ?? "").Replace("[ID]", System.Convert.ToString(id));
        }
    }
}
