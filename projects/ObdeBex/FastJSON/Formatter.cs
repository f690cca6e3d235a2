/*
 * Reindents compact JSON text in one pass over its characters. PrettyPrint copies string literals
 * unchanged, drops whitespace outside them, and breaks lines after commas and opening brackets and
 * before closing brackets. AppendIndent writes the shared Indent string once per nesting level.
 */
using System.Text;

namespace FastJSON
{
    internal static class Formatter
    {
        /// <summary>
        /// Public and mutable, so changing it alters the indentation of every later PrettyPrint
        /// call.
        /// </summary>
        public static string Indent = "   ";

        public static void AppendIndent(StringBuilder sb, int count)
        {
            for (; count > 0; --count)
                sb.Append(Indent);
        }

        public static string PrettyPrint(string input)
        {
            var sb = new StringBuilder();
            var tabs = 0;
            var len = input.Length;
            var quoted = false;

            var chars = input.ToCharArray();
            for (var i = 0; i < len; ++i)
            {
                var ch = chars[i];
                // Copies a whole string literal. A backslash and the character after it are copied
                // together, so an escaped quote does not end the literal; the closing quote is
                // then appended by the default case below.
                if (ch == '"')
                {
                    quoted = true;
                    while (quoted)
                    {
                        sb.Append(ch);
                        ch = chars[++i];
                        if (ch == '\\')
                        {
                            sb.Append(ch);
                            ch = chars[++i];
                        }
                        else if (ch == '"')
                            quoted = false;
                    }
                }

                switch (ch)
                {
                    case ',':
                        sb.Append(ch);
                        sb.AppendLine();
                        AppendIndent(sb, tabs);
                        break;
                    case ':':
                        // Keys and values are separated by " : ", e.g. {"a":1} becomes { then a
                        // new line, one Indent, "a" : 1, a new line, and }.
                        sb.Append(" : ");
                        break;
                    case '[':
                    case '{':
                        sb.Append(ch);
                        sb.AppendLine();
                        // The depth is raised before indenting so the contents sit one level
                        // deeper than the bracket.
                        AppendIndent(sb, ++tabs);
                        break;
                    case ']':
                    case '}':
                        sb.AppendLine();
                        AppendIndent(sb, --tabs);
                        sb.Append(ch);
                        break;
                    default:
                        // Whitespace outside strings is dropped, so any layout the input already
                        // had is replaced.
                        if (char.IsWhiteSpace(ch) == false)
                            sb.Append(ch);
                        break;
                }
            }

            return sb.ToString();
        }
    }
}
