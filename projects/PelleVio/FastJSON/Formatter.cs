/*
 * Re-indents compact JSON text by walking it one character at a time. It tracks the nesting depth
 * and breaks the line after each opening bracket or comma and before each closing bracket.
 */
using System;
using System.Text;

namespace FastJSON
{
    internal static class Formatter
    {
        /// <summary>
        /// Text written once per nesting level; changing it affects every later PrettyPrint call.
        /// </summary>
        public static string Indent = "   ";
        public static void AppendIndent(StringBuilder sb, int count)
        {
            for(; count > 0; --count) sb.Append(Indent);
        }

        /// <summary>
        /// Example: {"a":1} becomes {, then a new line with three spaces and "a" : 1, then a new
        /// line with }.
        /// </summary>
        public static string PrettyPrint(string input)
        {
            StringBuilder output = new StringBuilder();
            int depth = 0;
            int len = input.Length;
            char[] chars = input.ToCharArray();

			for (int i = 0; i < len; i++)
			{
				char ch = chars[i];

				switch (ch)
				{
					case '}':
					case ']':
						output.AppendLine();
						AppendIndent(output, --depth);
						output.Append(ch);
						break;
					case '{':
					case '[':
						output.Append(ch);
						output.AppendLine();
						AppendIndent(output, ++depth);
						break;
					case ':':
						output.Append(" : ");
						break;
					case ',':
						output.Append(ch);
						output.AppendLine();
						AppendIndent(output, depth);
						break;
					// Copies a quoted string as is, so brackets, commas and spaces inside it are
					// not reformatted. A backslash also copies the next character, so an escaped
					// quote does not end the string.
					case '"':
						do
						{
							output.Append(ch);
							ch = chars[++i];
							if (ch == '\\')
							{
								output.Append(ch);
								ch = chars[++i];
							}
							else if (ch == '"') break;
						} while (true);

						output.Append(ch);

						break;
					default:
						// Whitespace outside strings is dropped, since the formatter writes its
						// own.
						if (!char.IsWhiteSpace(ch)) output.Append(ch);
						break;
				}
			}

            return output.ToString();
        }
    }
}
