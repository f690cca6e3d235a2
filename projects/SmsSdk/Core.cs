using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace SmsSdk
{
    /// <summary>
    /// 请求接口：API 名称、版本与业务参数。
    /// </summary>
    public interface IRequest<T> where T : VResponse
    {
        string GetApiName();

        string GetApiVsersion();

        IDictionary<string, string> GetBusinessParams();

        void Validate();
    }

    /// <summary>
    /// 请求的基类：子类给出 API 名称和业务参数；BusinessParams 中的附加参数由子类并入。
    /// </summary>
    public abstract class BaseRequest<T> : IRequest<T> where T : VResponse
    {
        public VDictionary BusinessParams { get; set; }

        public abstract string GetApiName();

        public virtual string GetApiVsersion()
        {
            return "1.0";
        }

        public abstract IDictionary<string, string> GetBusinessParams();

        public abstract void Validate();

        /// <summary>
        /// 把时间文本换算成 1970-01-01（本地时间）起的秒数文本；为空或无法解析时为空串。
        /// </summary>
        protected static string TimeStampCurrent(string time)
        {
            DateTime value;
            if (string.IsNullOrEmpty(time) || !DateTime.TryParse(time, out value))
            {
                return string.Empty;
            }
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return ((long)(value - startTime).TotalSeconds).ToString();
        }
    }

    /// <summary>
    /// 响应状态：错误码与说明。
    /// </summary>
    public class Status
    {
        [XmlElement("status_code")]
        public string ErrCode { get; set; }

        [XmlElement("status_reason")]
        public string ErrMsg { get; set; }
    }

    /// <summary>
    /// 响应的基类：status 为平台返回的状态，Body 为原文。
    /// </summary>
    public abstract class VResponse
    {
        [XmlElement("status")]
        public Status status { get; set; }

        public string Body { get; set; }

        public string ReqUrl { get; set; }

        /// <summary>
        /// 状态码不为空且不为 "0" 时为出错。
        /// </summary>
        public bool IsError
        {
            get { return status != null && !string.IsNullOrEmpty(status.ErrCode) && status.ErrCode != "0"; }
        }
    }

    /// <summary>
    /// 请求参数校验失败等错误。
    /// </summary>
    [Serializable]
    public class VException : Exception
    {
        public VException(string errorCode, string errorMessage)
            : base(errorMessage)
        {
            this.ErrorCode = errorCode;
        }

        public string ErrorCode { get; private set; }
    }

    /// <summary>
    /// 请求参数校验。
    /// </summary>
    public static class RequestValidator
    {
        /// <summary>
        /// 值为 null 或空串时抛出 VException（错误码 40）。
        /// </summary>
        public static void ValidateRequired(string name, object value)
        {
            if (value == null || (value is string && ((string)value).Length == 0))
            {
                throw new VException("40", "client-error:Missing required arguments:" + name);
            }
        }
    }

    /// <summary>
    /// 参数字典：值按文本保存，空值不加入。
    /// </summary>
    public class VDictionary : Dictionary<string, string>
    {
        public VDictionary()
        {
        }

        public VDictionary(IDictionary<string, string> dictionary)
            : base(dictionary)
        {
        }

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
            else if (value is DateTime)
            {
                strValue = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (value is bool)
            {
                strValue = ((bool)value) ? "true" : "false";
            }
            else
            {
                strValue = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(strValue))
            {
                base[key] = strValue;
            }
        }

        public void AddAll(IDictionary<string, string> dict)
        {
            if (dict != null)
            {
                foreach (KeyValuePair<string, string> kv in dict)
                {
                    Add(kv.Key, kv.Value);
                }
            }
        }
    }
}

namespace SmsSdk.Parser
{
    /// <summary>
    /// 响应解释器接口。
    /// </summary>
    public interface IParser
    {
        T Parse<T>(string body) where T : VResponse;
    }

    /// <summary>
    /// 读取一个 JSON 对象各字段的接口。
    /// </summary>
    public interface IReader
    {
        bool HasReturnField(object name);

        object GetPrimitiveObject(object name);

        object GetReferenceObject(object name, Type type, DTopConvert convert);

        IList GetListObjects(string listName, string itemName, Type type, DTopConvert convert);
    }

    /// <summary>
    /// 把一个读取器中的字段转换成指定类型的对象。
    /// </summary>
    public delegate object DTopConvert(IReader reader, Type type);

    /// <summary>
    /// 一个属性的映射：JSON 字段名、类型、列表名与列表元素类型、设置方法。
    /// </summary>
    public class SelveFenAttribute
    {
        public string ItemName { get; set; }

        public Type ItemType { get; set; }

        public string ListName { get; set; }

        public Type ListType { get; set; }

        public MethodInfo Method { get; set; }
    }

    /// <summary>
    /// 读取一个 JSON 对象（字典）的字段；嵌套对象各用一个读取器。
    /// </summary>
    public class VJsonReader : IReader
    {
        private readonly IDictionary json;

        public VJsonReader(IDictionary json)
        {
            this.json = json;
        }

        public bool HasReturnField(object name)
        {
            // a list property named by its XmlArray alone has no item name
            return name != null && json.Contains(name);
        }

        public object GetPrimitiveObject(object name)
        {
            return json[name];
        }

        public object GetReferenceObject(object name, Type type, DTopConvert convert)
        {
            IDictionary map = json[name] as IDictionary;
            if (map != null && map.Count > 0)
            {
                return convert(new VJsonReader(map), type);
            }
            return null;
        }

        /// <summary>
        /// 列表为 {listName: {itemName: [...]}}，或没有外层时为 {itemName: [...]}。
        /// </summary>
        public IList GetListObjects(string listName, string itemName, Type type, DTopConvert convert)
        {
            IList items = null;
            if (!string.IsNullOrEmpty(listName))
            {
                IDictionary wrapper = json[listName] as IDictionary;
                items = wrapper != null ? wrapper[itemName] as IList : json[listName] as IList;
            }
            if (items == null)
            {
                items = json[itemName] as IList;
            }
            if (items == null || items.Count == 0)
            {
                return null;
            }
            IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
            foreach (object item in items)
            {
                IDictionary map = item as IDictionary;
                if (map != null)
                {
                    object value = convert(new VJsonReader(map), type);
                    if (value != null)
                    {
                        list.Add(value);
                    }
                }
                else if (item != null && !(item is IList))
                {
                    list.Add(type == typeof(string) ? item.ToString() : Convert.ChangeType(item, type));
                }
            }
            return list;
        }
    }
}
