using System.Collections.Generic;

namespace Renrafen.CommonUtil
{
    public static partial class ValuesConnectUtil
    {
        /// <summary>
        /// 用逗号连接值，按 wrapCharType 包裹、按 trim 去空白；null 或空列表返回 null
        /// </summary>
        public static string ConnectValuesWithComma<T>(IList<T> values, WrapCharType wrapCharType, bool trim)
        {
            if (values == null || values.Count <= 0) return null;
            List<object> list = new List<object>();
            foreach (T v in values) list.Add(v);
            return Connect(list, ',', wrapCharType, trim);
        }
    }
}
