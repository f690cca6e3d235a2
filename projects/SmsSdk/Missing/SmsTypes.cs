// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SmsSdk.Response.Send;
using SmsSdk.Response.User;
using SmsSdk.Response.Templ;

namespace SmsSdk.Request.Send
{
    /// <summary>
    /// 短信发送记录查询（按批次、状态、日期、手机号与模板分页）
    /// </summary>
    public class ZTSendRecordRequest : BaseRequest<ZTSendRecordResponse>
    {
        public string Account { get; set; }

        public string BatchNo { get; set; }

        public int Status { get; set; }

        public int CurrentPage { get; set; }

        public int PageSize { get; set; }

        public string QueryDate { get; set; }

        public string CTemp { get; set; }

        public string Mobile { get; set; }

        public string ProductId { get; set; }

        public string PTemp { get; set; }

        public override string GetApiName()
        {
            return "ZTSendRecord";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            txtParams.Add("account", this.Account);
            txtParams.Add("batchNo", this.BatchNo);
            txtParams.Add("status", this.Status);
            txtParams.Add("currentPage", this.CurrentPage);
            txtParams.Add("pageSize", this.PageSize);
            txtParams.Add("queryDate", this.QueryDate);
            txtParams.Add("cTemp", this.CTemp);
            txtParams.Add("mobile", this.Mobile);
            txtParams.Add("productId", this.ProductId);
            txtParams.Add("pTemp", this.PTemp);
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 按号码发送短信
    /// </summary>
    public class ZTSmsNumSendRecordRequest : BaseRequest<ZTSmsNumSendResponse>
    {
        public string Account { get; set; }

        public DateTime BatchNo { get; set; }

        public string Content { get; set; }

        public string CTemp { get; set; }

        public string Mobile { get; set; }

        public string SmsType { get; set; }

        public string ProductId { get; set; }

        public string PTemp { get; set; }

        public string Xh { get; set; }

        public string IsTrace { get; set; }

        public override string GetApiName()
        {
            return "ZTSmsNumSend";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            txtParams.Add("account", this.Account);
            txtParams.Add("batchNo", this.BatchNo);
            txtParams.Add("content", this.Content);
            txtParams.Add("cTemp", this.CTemp);
            txtParams.Add("mobile", this.Mobile);
            txtParams.Add("smsType", this.SmsType);
            txtParams.Add("productId", this.ProductId);
            txtParams.Add("pTemp", this.PTemp);
            txtParams.Add("xh", this.Xh);
            txtParams.Add("isTrace", this.IsTrace);
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }
}

namespace SmsSdk.Request.User
{
    /// <summary>
    /// 短信账户信息查询（余额等）
    /// </summary>
    public class SmsUserRequest : BaseRequest<SmsUserResponse>
    {
        public string Account { get; set; }

        public override string GetApiName()
        {
            return "SmsUser";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            txtParams.Add("account", this.Account);
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 领取免费短信
    /// </summary>
    public class FreeToReceiveSmsRequest : BaseRequest<SmsUserResponse>
    {
        public string Account { get; set; }

        public string AppName { get; set; }

        public string Count { get; set; }

        public override string GetApiName()
        {
            return "FreeToReceiveSms";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            txtParams.Add("account", this.Account);
            txtParams.Add("appName", this.AppName);
            txtParams.Add("count", this.Count);
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 短信购买记录查询
    /// </summary>
    public class SmsBuyRecordRequest : BaseRequest<SmsBuyRecordResponse>
    {
        public string SmsUserName { get; set; }

        public override string GetApiName()
        {
            return "SmsBuyRecord";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            txtParams.Add("smsUserName", this.SmsUserName);
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }
}

namespace SmsSdk.Request.Templ
{
    /// <summary>
    /// 提交助通短信模板
    /// </summary>
    public class ZuTongTemplateRequest : BaseRequest<ZuTongTemplateResponse>
    {
        public string SmsUserName { get; set; }

        public string TemplateProductId { get; set; }

        public string TemplateType { get; set; }

        public string TemplateContext { get; set; }

        public override string GetApiName()
        {
            return "ZuTongTemplate";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            txtParams.Add("smsUserName", this.SmsUserName);
            txtParams.Add("templateProductId", this.TemplateProductId);
            txtParams.Add("templateType", this.TemplateType);
            txtParams.Add("templateContext", this.TemplateContext);
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 提交创蓝短信模板或签名
    /// </summary>
    public class ZyTemplateUpdateRequest : BaseRequest<ZyTemplateUpdateResponse>
    {
        public string SmsUserName { get; set; }

        public string TemplateProductId { get; set; }

        public string SmsType { get; set; }

        public string TemplateContext { get; set; }

        public override string GetApiName()
        {
            return "ZyTemplateUpdate";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            txtParams.Add("smsUserName", this.SmsUserName);
            txtParams.Add("templateProductId", this.TemplateProductId);
            txtParams.Add("smsType", this.SmsType);
            txtParams.Add("templateContext", this.TemplateContext);
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }
}

namespace SmsSdk.Response.Send
{
    /// <summary>
    /// ZTSendRecordResponse 接口的响应
    /// </summary>
    public class ZTSendRecordResponse : VResponse
    {
        [XmlElement("sendRecordItem")]
        public ZTSendRecordItem SendRecordItem { get; set; }
    }

    /// <summary>
    /// 一页发送记录
    /// </summary>
    public class ZTSendRecordItem
    {
        [XmlElement("totalPage")]
        public string TotalPage { get; set; }

        [XmlElement("totalCount")]
        public string TotalCount { get; set; }

        [XmlArray("sendRecords")]
        public List<ZTSendRecord> SendRecords { get; set; }
    }

    /// <summary>
    /// 一条发送记录
    /// </summary>
    public class ZTSendRecord
    {
        [XmlElement("mobile")]
        public string mobile { get; set; }

        [XmlElement("content")]
        public string content { get; set; }

        [XmlElement("modifyTime")]
        public string modifyTime { get; set; }

        [XmlElement("state")]
        public bool state { get; set; }

        [XmlElement("errorMsg")]
        public string errorMsg { get; set; }

        [XmlElement("productId")]
        public string productId { get; set; }

        [XmlElement("cTemp")]
        public string cTemp { get; set; }

        [XmlElement("pTemp")]
        public string pTemp { get; set; }

        [XmlElement("batchNo")]
        public string batchNo { get; set; }
    }

    /// <summary>
    /// ZTSmsNumSendResponse 接口的响应
    /// </summary>
    public class ZTSmsNumSendResponse : VResponse
    {
        [XmlArray("smsSendMsg")]
        public List<SmsSendMsg> SmsSendMsg { get; set; }
    }

    /// <summary>
    /// 一个号码的发送结果
    /// </summary>
    public class SmsSendMsg
    {
        [XmlElement("success")]
        public string success { get; set; }

        [XmlElement("msg")]
        public string msg { get; set; }
    }
}

namespace SmsSdk.Response.User
{
    /// <summary>
    /// SmsUserResponse 接口的响应
    /// </summary>
    public class SmsUserResponse : VResponse
    {
        [XmlElement("smsUser")]
        public SmsUser SmsUser { get; set; }
    }

    /// <summary>
    /// 短信账户
    /// </summary>
    public class SmsUser
    {
        [XmlElement("account")]
        public string Account { get; set; }

        [XmlElement("leftCount")]
        public string LeftCount { get; set; }

        [XmlElement("sendCount")]
        public string SendCount { get; set; }

        [XmlElement("serviceStatus")]
        public string ServiceStatus { get; set; }

        [XmlElement("totalCount")]
        public string TotalCount { get; set; }

        [XmlElement("isGet")]
        public string IsGet { get; set; }
    }

    /// <summary>
    /// SmsBuyRecordResponse 接口的响应
    /// </summary>
    public class SmsBuyRecordResponse : VResponse
    {
        [XmlElement("code")]
        public string Code { get; set; }

        [XmlElement("modifytime")]
        public string Modifytime { get; set; }
    }
}

namespace SmsSdk.Response.Templ
{
    /// <summary>
    /// ZuTongTemplateResponse 接口的响应
    /// </summary>
    public class ZuTongTemplateResponse : VResponse
    {
    }

    /// <summary>
    /// ZyTemplateUpdateResponse 接口的响应
    /// </summary>
    public class ZyTemplateUpdateResponse : VResponse
    {
        [XmlElement("Id")]
        public string Id { get; set; }
    }
}
