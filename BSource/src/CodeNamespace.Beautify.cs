using System;
using System.Text;

namespace BSource
{
    public partial class CodeNamespace
    {
        /// <summary>
        /// Tidies the code before it is compiled: each line loses its trailing blanks and line
        /// ends become CRLF.
        /// </summary>
        public static void Beautify(ref CodeNamespace ns)
        {
            if (ns == null || ns.Text == null)
                return;
            string[] lines = ns.Text.Replace("\r\n", "\n").Split('\n');
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                    sb.Append("\r\n");
                sb.Append(lines[i].TrimEnd(' ', '\t'));
            }
            ns.Text = sb.ToString();
        }
    }
}
