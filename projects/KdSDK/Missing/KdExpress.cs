// the express-tracking, number-push, log and use-count calls of the courier service that part 260's GetKdExpressMessage makes (part 140's PrintCommonPresenter pushes numbers through it).
namespace KD.Api.Request
{
    using System.Collections.Generic;
    using System.Reflection;
    using KD.Api.Response;
    using KD.response;
    using Newtonsoft.Json;

    /// <summary>
    /// 表单请求：每个公共属性按名称作为一个参数（列表等对象转为 JSON），空值不发送
    /// </summary>
    public abstract class KdFormRequest<T> : IKdRequest<T> where T : KdResponse
    {
        public string GetApiName()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            KdDictionary ps = new KdDictionary();
            foreach (PropertyInfo property in this.GetType().GetProperties())
            {
                object value = property.GetValue(this, null);
                bool plain = value == null || value is string || value.GetType().IsPrimitive;
                ps.Add(property.Name, plain ? value : JsonConvert.SerializeObject(value));
            }
            return ps;
        }
    }

    /// <summary>
    /// 物流查询：运单号、快递公司代码、排序
    /// </summary>
    public class KdExpressMessgeGetRequest : KdFormRequest<KdExpressContextResponse>
    {
        public string BillCode { get; set; }

        public string CompanyCode { get; set; }

        public string Order { get; set; }
    }

    public class ExpressMessageGetRequest : KdFormRequest<KdExpressContextResponse>
    {
        public string LogisticCode { get; set; }

        public string ShipperCode { get; set; }

        public string Order { get; set; }
    }

    public class ExpressRequest : KdFormRequest<ExpressResponse>
    {
        public string LogisticCode { get; set; }

        public string ShipperCode { get; set; }
    }

    public class KdNiaoSearchMonitorRequest : KdFormRequest<KdNiaoSearchMonitorResponse>
    {
        public string LogisticCode { get; set; }

        public string ShipperCode { get; set; }
    }

    /// <summary>
    /// 商户推送物流信息列表
    /// </summary>
    public class KdLogisticsNoPfRequest : KdFormRequest<KdLogisticsNoPfResponse>
    {
        public IList<LogisticsNoData> DataList { get; set; }
    }

    /// <summary>
    /// 推送运单号（订阅物流）：快递公司、运单号与收寄件人
    /// </summary>
    public class LogisticNoPushRequest : KdFormRequest<LogisticNoPushResponse>
    {
        public string ShipperCode { get; set; }

        public string LogisticCode { get; set; }

        public string SendName { get; set; }

        public string SendMobile { get; set; }

        public string SendProvine { get; set; }

        public string SendCity { get; set; }

        public string SendDistics { get; set; }

        public string SendAddress { get; set; }

        public string ReceiverName { get; set; }

        public string ReceiverMobile { get; set; }

        public string ReceiverProvine { get; set; }

        public string ReceiverCity { get; set; }

        public string ReceiverDistics { get; set; }

        public string ReceiverAddress { get; set; }

        public string IsNew { get; set; }
    }

    public class KdLogUpdateRequest : KdFormRequest<KdLogUpdateResponse>
    {
        public string ShipperCode { get; set; }

        public string LogisticCode { get; set; }

        public int Type { get; set; }

        public string IsSuccess { get; set; }
    }

    public class GetUseCountRequest : KdFormRequest<GetUseCountResponse>
    {
        public string RenrafenUserName { get; set; }
    }

    public class UpdateUseCountRequest : KdFormRequest<UpdateUseCountResponse>
    {
        public string RenrafenUserName { get; set; }
    }

    public class YunZhuZhuFlCreateRequest : KdFormRequest<YunZhuZhuFlCreateResponse>
    {
        public string Outerid { get; set; }

        public string Zffs { get; set; }

        public string Kdgs { get; set; }

        public string Kddhs { get; set; }

        public string Appid { get; set; }
    }

    public class YunZhuZhuFlQueryRequest : KdFormRequest<YunZhuZhuFlQueryResponse>
    {
        public string Kdgs { get; set; }

        public string Kddh { get; set; }
    }

    public class YtoExpressMessgeGetRequest : KdFormRequest<KD.response.YTOExpressContenxt>
    {
        public string BillCode { get; set; }
    }
}

namespace KD.Api.Response
{
    using System.Collections.Generic;

    /// <summary>
    /// 物流信息：运单号、状态（State：0 在途 1 揽件 2 疑难 3 签收 4 退签 5 派件 6 退回，-1 无信息）与轨迹
    /// </summary>
    public class KdExpressContextResponse : KdResponse
    {
        public string Nu { get; set; }

        public string State { get; set; }

        public string Status { get; set; }

        public string Message { get; set; }

        public string Success { get; set; }

        public IList<Data> Data { get; set; }
    }

    /// <summary>
    /// 一条轨迹：时间与内容
    /// </summary>
    public class Data
    {
        public string Time { get; set; }

        public string Context { get; set; }
    }

    public class ExpressResponse : KdResponse
    {
        public IList<ExpressContextResponse> ExpressContextResponse { get; set; }
    }

    public class ExpressContextResponse
    {
        public int State { get; set; }

        public int Status { get; set; }

        public IList<ExpressContext> ExpressContextList { get; set; }
    }

    public class ExpressContext
    {
        public string Time { get; set; }

        public string Context { get; set; }
    }

    public class KdNiaoSearchMonitorResponse : KdResponse
    {
        public string Success { get; set; }

        public string Reason { get; set; }

        public int StateEx { get; set; }

        public IList<Traces> Traces { get; set; }
    }

    public class Traces
    {
        public string AcceptTime { get; set; }

        public string AcceptStation { get; set; }
    }

    public class LogisticsNoData
    {
        public string ShipperCode { get; set; }

        public string LogisticCode { get; set; }
    }

    public class KdLogisticsNoPfResponse : KdResponse
    {
    }

    public class LogisticNoPushResponse : KdResponse
    {
    }

    public class KdLogUpdateResponse : KdResponse
    {
    }

    public class GetUseCountResponse : KdResponse
    {
        public int UseCount { get; set; }
    }

    public class UpdateUseCountResponse : KdResponse
    {
    }

}

// The use-count service's answers, in the namespace where their callers (parts 102, 109, 133, 143) name them.
namespace KD.response
{
    using KD.Api.Response;

    public class YunZhuZhuFlCreateResponse : KdResponse
    {
        public string Code { get; set; }

        public string Msg { get; set; }
    }

    public class YunZhuZhuFlQueryResponse : KdResponse
    {
        public string Code { get; set; }

        public YunZhuZhuFlQueryMsg Msg { get; set; }
    }

    /// <summary>
    /// 查询结果：物流状态、最后一条与全部轨迹、最新时间
    /// </summary>
    public class YunZhuZhuFlQueryMsg
    {
        public string Wuliuzhuangtai { get; set; }

        public string Zuihouwuliu { get; set; }

        public string Xiangxiwuliu { get; set; }

        public string Zuixinshijian { get; set; }
    }
}

namespace KD.response
{
    using KD.Api.Response;

    /// <summary>
    /// 圆通物流查询结果：Result 为轨迹
    /// </summary>
    public class YTOExpressContenxt : KdResponse
    {
        public string Reason { get; set; }

        public YtoExpressResult Result { get; set; }
    }

    public class YtoExpressResult
    {
        public WaybillProcessInfo[] WaybillProcessInfo { get; set; }
    }

    public class WaybillProcessInfo
    {
        public string Upload_Time { get; set; }

        public string ProcessInfo { get; set; }
    }
}

namespace KdSDK
{
    using System.Collections.Generic;
    using System.Linq;
    using KD.Api.Response;

    /// <summary>
    /// 快递鸟物流查询地址
    /// </summary>
    public static class kdNiaoAppInfo
    {
        public static string ReqURL = "https://api.kdniao.com/Ebusiness/EbusinessOrderHandle.aspx";
    }

    /// <summary>
    /// 圆通物流查询客户端（同一表单协议），发往市场替身的 yto 平台
    /// </summary>
    public class YtoClient : KD.Api.KdClient
    {
        public YtoClient(string serverUrl) : base(serverUrl, "json", "yto")
        {
        }
    }

    /// <summary>
    /// 由最新一条轨迹得出状态：签收 3、派件 5、退回 6、揽件 1，否则在途 0
    /// </summary>
    public static class ExpressStateGetter
    {
        public static int GetExpressState(IList<Data> dataList)
        {
            Data last = dataList == null ? null : dataList.OrderByDescending(d => d.Time).FirstOrDefault();
            string context = last == null ? string.Empty : last.Context ?? string.Empty;
            if (context.Contains("签收"))
            {
                return 3;
            }
            if (context.Contains("派件") || context.Contains("派送"))
            {
                return 5;
            }
            if (context.Contains("退回"))
            {
                return 6;
            }
            return context.Contains("揽收") || context.Contains("揽件") ? 1 : 0;
        }
    }
}

namespace KD.Api
{
    using System.Collections.Generic;

    /// <summary>
    /// GetKdExpressMessage copies a list into an array with ToArray (it imports no System.Linq)
    /// </summary>
    internal static class ListExtensions
    {
        public static T[] ToArray<T>(this IList<T> list)
        {
            T[] array = new T[list.Count];
            list.CopyTo(array, 0);
            return array;
        }
    }
}
