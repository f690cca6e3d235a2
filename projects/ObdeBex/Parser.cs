// ObdeBex.Parser: the JSON parser of this client's answers that the Youzan order tool uses on answers it fetched itself (written from its calls).
namespace ObdeBex.Parser
{
    /// <summary>
    /// 把接口返回的文本解析为响应对象
    /// </summary>
    public interface IParser<T> where T : MResponse
    {
        T Parse(string body);
    }

    /// <summary>
    /// JSON 响应解析：与客户端读取自身请求的答复相同（"xxx_response" 根节点、"error_response" 错误）
    /// </summary>
    public class MJsonParser<T> : IParser<T> where T : MResponse
    {
        public T Parse(string body)
        {
            return DefaultClient.Parse<T>(body);
        }
    }
}
