/*
 * Defines a reader-based conversion callback and a parser turning body text into T.
 */
using System;

namespace CaldeRel.Parser
{
    public delegate object DTopConvert(IReader reader, Type type);

    public interface IParser<T>
    {
        T Parse(string body);
    }
}
