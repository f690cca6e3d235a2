using System.Collections.Generic;
using Ixvonex.Api.Util;

namespace Ixvonex.Api.Request
{
    /// <summary>
    /// 开放平台请求接口：API 名称、参数路径（param2/1/命名空间）与业务参数。
    /// </summary>
    /// <typeparam name="T">对应的响应类型</typeparam>
    public interface IIxvonexRequest<out T> where T : IxvonexResponse
    {
        /// <summary>
        /// 获取 API 名称，如 ixvonex.trade.getSellerOrderList。
        /// </summary>
        string GetApiName();

        /// <summary>
        /// 获取 API 的参数路径，如 param2/1/com.ixvonex.trade。
        /// </summary>
        string GetParamUrl();

        /// <summary>
        /// 获取所有的业务参数（文本）。
        /// </summary>
        IDictionary<string, string> GetParameters();
    }

    /// <summary>
    /// 带文件上传的请求接口。
    /// </summary>
    public interface IIxvonexUploadRequest<out T> : IIxvonexRequest<T> where T : IxvonexResponse
    {
        /// <summary>
        /// 获取所有的文件参数。
        /// </summary>
        IDictionary<string, FileItem> GetFileParameters();
    }

}

namespace Ixvonex.Api
{
    /// <summary>
    /// 业务参数字典：值按文本保存，null 值保留键，发送时跳过。
    /// </summary>
    public class IxvonexDictionary : Dictionary<string, string>
    {
        public IxvonexDictionary()
        {
        }

        public IxvonexDictionary(IDictionary<string, string> dictionary)
            : base(dictionary)
        {
        }

        /// <summary>
        /// 添加一个参数，同名参数以后加的为准；布尔值写为 true/false，时间写为平台标准时间。
        /// </summary>
        public void Add(string key, object value)
        {
            string strValue;
            if (value == null)
            {
                strValue = null;
            }
            else if (value is string)
            {
                strValue = (string)value;
            }
            else if (value is bool)
            {
                strValue = ((bool)value) ? "true" : "false";
            }
            else if (value is System.DateTime)
            {
                strValue = IxvonexUtils.GetStandardTime((System.DateTime)value);
            }
            else
            {
                strValue = System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            this[key] = strValue;
        }
    }
}
