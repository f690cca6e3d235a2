using System;
using System.Collections;

namespace CaldeRel.Parser
{
    /// <summary>
    /// Reads named values out of a response body for the parsers. Names are passed as object.
    /// </summary>
    public interface IReader
    {
        /// <summary>
        /// Lets a parser test for a field first, so absent fields can keep their default values.
        /// </summary>
        bool HasReturnField(object name);

        /// <summary>
        /// Returns a simple value for the name, with no conversion callback.
        /// </summary>
        object GetPrimitiveObject(object name);

        /// <summary>
        /// 返回引用对象
        /// </summary>
        /// <param name="name">name属性</param>
        /// <param name="type">转换为具体对象类型</param>
        /// <param name="convert"></param>
        /// <returns>引用对象</returns>
        object GetReferenceObject(object name, Type type, DTopConvert convert);

        /// <summary>
        /// 返回对象列表(String/long/等比较简单类型的列表直接通过此方法返回，自动对应到List &lt; String/long... &gt; 中去)
        /// </summary>
        /// <param name="listName"></param>
        /// <param name="itemName"></param>
        /// <param name="type"></param>
        /// <param name="convert"></param>
        /// <returns></returns>
        IList GetListObjects(String listName, String itemName, Type type, DTopConvert convert);
    }
}
