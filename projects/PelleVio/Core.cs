using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using SdkSupport;

namespace PelleVio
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

        public void AddBusinessParam(string key, string value)
        {
            if (BusinessParams == null)
            {
                BusinessParams = new VDictionary();
            }
            BusinessParams.Add(key, value);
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
    /// 上传的文件：来自本地文件或内存中的字节。
    /// </summary>
    public class FileItem
    {
        private string fileName;
        private string mimeType;
        private byte[] content;
        private FileInfo fileInfo;

        public FileItem(FileInfo fileInfo)
        {
            if (fileInfo == null || !fileInfo.Exists)
            {
                throw new ArgumentException("fileInfo is null or not exists!");
            }
            this.fileInfo = fileInfo;
        }

        public FileItem(string filePath) : this(new FileInfo(filePath))
        {
        }

        public FileItem(string fileName, byte[] content)
        {
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
            if (content == null || content.Length == 0) throw new ArgumentNullException("content");
            this.fileName = fileName;
            this.content = content;
        }

        public string GetFileName()
        {
            if (fileName == null && fileInfo != null && fileInfo.Exists)
            {
                fileName = fileInfo.FullName;
            }
            return fileName;
        }

        public string GetMimeType()
        {
            if (mimeType == null)
            {
                byte[] data = GetContent();
                if (data != null && data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8) mimeType = "image/jpeg";
                else if (data != null && data.Length >= 4 && data[0] == 0x89 && data[1] == 0x50) mimeType = "image/png";
                else if (data != null && data.Length >= 4 && data[0] == 0x47 && data[1] == 0x49) mimeType = "image/gif";
                else if (data != null && data.Length >= 4 && data[0] == 0x42 && data[1] == 0x4D) mimeType = "image/bmp";
                else mimeType = "application/octet-stream";
            }
            return mimeType;
        }

        public byte[] GetContent()
        {
            if (content == null && fileInfo != null && fileInfo.Exists)
            {
                content = File.ReadAllBytes(fileInfo.FullName);
            }
            return content;
        }
    }

    /// <summary>
    /// HTTP 方法（名称即请求用的方法名）。
    /// </summary>
    public enum WebReqestMethod
    {
        GET,
        POST
    }

    /// <summary>
    /// 客户端接口。
    /// </summary>
    public interface IClient
    {
        T Execute<T>(IRequest<T> request) where T : VResponse;

        T Execute<T>(IRequest<T> request, string session) where T : VResponse;

        T Execute<T>(IRequest<T> request, string session, DateTime timestamp) where T : VResponse;
    }
}

namespace PelleVio.Parser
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
}

namespace PelleVio.Util
{
    /// <summary>
    /// HTTP 表单请求（普通表单与带文件的 multipart 表单），发往市场替身（MarketUrl.Of("weidian", ...)）。
    /// </summary>
    public class WebUtils
    {
        public string DoPost(string url, IDictionary<string, string> parameters)
        {
            return FormPost.Send(CreateRequest(url), parameters);
        }

        public string DoPost(string url, IDictionary<string, string> textParams, IDictionary<string, FileItem> fileParams)
        {
            if (fileParams == null || fileParams.Count == 0)
            {
                return DoPost(url, textParams);
            }
            string boundary = "----" + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest req = CreateRequest(url);
            req.ContentType = "multipart/form-data;charset=utf-8;boundary=" + boundary;
            using (Stream stream = req.GetRequestStream())
            {
                byte[] itemBoundary = Encoding.UTF8.GetBytes("\r\n--" + boundary + "\r\n");
                foreach (KeyValuePair<string, string> kv in textParams)
                {
                    if (kv.Value == null)
                    {
                        continue;
                    }
                    stream.Write(itemBoundary, 0, itemBoundary.Length);
                    byte[] item = Encoding.UTF8.GetBytes("Content-Disposition:form-data;name=\"" + kv.Key + "\"\r\nContent-Type:text/plain\r\n\r\n" + kv.Value);
                    stream.Write(item, 0, item.Length);
                }
                foreach (KeyValuePair<string, FileItem> kv in fileParams)
                {
                    if (kv.Value == null)
                    {
                        continue;
                    }
                    stream.Write(itemBoundary, 0, itemBoundary.Length);
                    byte[] header = Encoding.UTF8.GetBytes("Content-Disposition:form-data;name=\"" + kv.Key + "\";filename=\"" + Path.GetFileName(kv.Value.GetFileName()) + "\"\r\nContent-Type:" + kv.Value.GetMimeType() + "\r\n\r\n");
                    stream.Write(header, 0, header.Length);
                    byte[] content = kv.Value.GetContent();
                    stream.Write(content, 0, content.Length);
                }
                byte[] end = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                stream.Write(end, 0, end.Length);
            }
            return FormPost.Read(req);
        }

        private static HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(MarketUrl.Of("weidian", url));
            req.Method = "POST";
            req.Timeout = 100000;
            return req;
        }
    }
}

namespace PelleVio
{
    /// <summary>
    /// 业务对象的基类。
    /// </summary>
    [Serializable]
    public abstract class VObject
    {
    }
}
