using System;
using System.Collections;

namespace Ixvonex.Api.Parser
{
    /// <summary>
    /// 响应解释器接口：把响应文本变成响应对象。
    /// </summary>
    public interface IIxvonexParser<T> where T : IxvonexResponse
    {
        T Parse(string body);
    }

    /// <summary>
    /// 读取一个 JSON 对象各字段的接口。
    /// </summary>
    public interface IIxvonexReader
    {
        bool HasReturnField(object name);

        object GetPrimitiveObject(object name);

        object GetReferenceObject(object name, Type type, DIxvonexConvert convert);

        IList GetListObjects(string listName, string itemName, Type type, DIxvonexConvert convert);

        IList GetListObjects(string itemName, Type type, DIxvonexConvert convert);
    }

    /// <summary>
    /// 把一个读取器中的字段转换成指定类型的对象。
    /// </summary>
    public delegate object DIxvonexConvert(IIxvonexReader reader, Type type);
}
