/*
 * Declares a contract for turning a string body into a value of type T.
 */
using System;

namespace user.Analysis.Common.Util
{
     public interface IParser<T>
     {
          T Parse(String body);
     }
}
