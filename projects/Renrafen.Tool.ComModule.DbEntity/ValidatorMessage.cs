// Renrafen.Tool.ComModule.DbEntity.ValidatorMessage: the messages of one item check, keyed by the field they concern, written from its callers (the checkers of ItemCheck and the item editors).
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 商品检测信息：每个检测项（枚举值）对应的错误信息
    /// </summary>
    /// <typeparam name="T">检测项枚举</typeparam>
    public class ValidatorMessage<T>
    {
        private Dictionary<T, string> _result = new Dictionary<T, string>();

        /// <summary>
        /// 添加检测信息；同一检测项的多条信息以分号相连，空信息表示该项通过，不记入
        /// </summary>
        public void AddMessage(T key, string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            string old;
            _result[key] = _result.TryGetValue(key, out old) ? old + ";" + message : message;
        }

        /// <summary>
        /// 检测项与其错误信息
        /// </summary>
        public Dictionary<T, string> GetResult()
        {
            return _result;
        }

        /// <summary>
        /// 全部错误信息（以分号相连），没有错误时为空字符串
        /// </summary>
        public string GetResultMessage()
        {
            return string.Join(";", _result.Values);
        }
    }
}
