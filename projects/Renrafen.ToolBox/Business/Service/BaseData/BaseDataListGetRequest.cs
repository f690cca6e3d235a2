/*
 * Requests one page of rows for a named base-data table from the BASEDATA path and turns the reply
 * into a BaseDataListGetResponse. Execute puts the four properties into the inherited field
 * dictionary and posts them through Invoke as multipart fields. It then either takes an "error:"
 * reply as the status text or deserializes the JSON body. An empty returned string means both the
 * call and the reply succeeded.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Renrafen.ToolBox.Business.Service.BaseData
{
    /// <summary>
    /// 基础库表数据下载
    /// </summary>
    public class BaseDataListGetRequest : BaseRequestForNewSop
    {
        /// <summary>
        /// 要更新的表名：
        /// sys_brand：品牌字典表
        /// sys_category：类目字典表
        /// sys_express：物流字典表
        /// sys_properties：属性字典表
        /// sys_propertyKeyName：属性键名字典表
        /// sys_propertyChildName：属性键名附加字段表
        /// sys_propertyValueKeyName：属性键名取值字典表
        /// sys_propertyValueChildName：属性键名取值附加字段表
        /// sys_sysDistrict：省市区字典表
        /// </summary>
        public String TableName { get; set; }

        /// <summary>
        /// 上次更新时间
        /// </summary>
        public String LastUpdateTime { get; set; }

        /// <summary>
        /// 上次接收范围内的记录内最大的ID值，注意，是数据库中ID（主键）的最大值
        /// </summary>
        public int LastUpdateId { get; set; }

        /// <summary>
        /// 本次取回的数据是否要做GZip压缩
        /// </summary>
        public Boolean NeedZip { get; set; }

        public BaseDataListGetRequest(String domainName) : base(domainName)
        {
            // Sets the path that GetRequestUrl appends to the domain, so the request URL ends in
            // '/BASEDATA'.
            RequestPath = "BASEDATA";
        }

        public String Execute(out BaseDataListGetResponse response)
        {
            String strStatus = String.Empty;

            response = new BaseDataListGetResponse();

            IDictionary<String, String> parm = new Dictionary<String, String>();
            String requestUrl = GetRequestUrl();

            AddStringParm("TableName", TableName);
            AddStringParm("LastUpdateTime", LastUpdateTime);
            // The id is sent as decimal text, so 0 is sent as "0".
            AddStringParm("LastUpdateId", LastUpdateId.ToString());
            // Boolean.ToString yields "True" or "False", and that is the text the server receives.
            AddStringParm("NeedZip", NeedZip.ToString());

            String respStr = String.Empty;
            strStatus = Invoke(GetRequestUrl(), out respStr);
            // When Invoke fails, respStr stays empty, so the caller gets the error message
            // together with the default empty response.
            if (!String.IsNullOrEmpty(respStr))
            {
                // A reply that begins with 'error:' carries the failure text. For 'error:table
                // missing' the status becomes 'table missing' and response stays the empty object
                // created above.
                if (respStr.StartsWith("error:"))
                {
                    strStatus = respStr.Substring("error:".Length);
                }
                else
                {
                    // Exceptions that JsonConvert raises on malformed JSON are not caught here and
                    // reach the caller.
                    response = JsonConvert.DeserializeObject(respStr, typeof(BaseDataListGetResponse)) as BaseDataListGetResponse;
                }
            }

            return strStatus;
        }
    }
}
