// the 百世供应链 (Best) transport client and its waybill apply, order create and cancel services, used by part 140's WdWaybillCodeGetPresenter and CancelLogiscticsNoPresenter and the order tools' cancel.
namespace Base
{
    /// <summary>
    /// 百世供应链接口客户端：与 TClient 相同的签名表单（parternID、serviceType、digest、bizData、msgId）
    /// </summary>
    public class Client : TClient
    {
        public Client(string URL, string ID, string KEY) : base(URL, ID, KEY)
        {
        }
    }
}

namespace tmsWaybillApply
{
    using System.Collections.Generic;
    using Base;
    using Utils;

    /// <summary>
    /// 申请面单号：客户编码与订单（收寄件人）
    /// </summary>
    public class TmsWaybillApplyReq : BaseRequest
    {
        public string customerCode { get; set; }

        public Orders orders { get; set; }

        public override string obtainServiceType()
        {
            return "TmsWaybillApply";
        }

        public override BaseResponse makeResponse(string rsp, string format)
        {
            return JsonUtil.JsonStringToEntity<TmsWaybillApplyRsp>(rsp, typeof(TmsWaybillApplyRsp));
        }
    }

    public class Orders
    {
        public List<Order> order { get; set; }
    }

    public class Order
    {
        public string customerOrderCode { get; set; }

        public Sender sender { get; set; }

        public Receiver receiver { get; set; }
    }

    /// <summary>
    /// 收寄件人：姓名、电话与地址
    /// </summary>
    public class Party
    {
        public string name { get; set; }

        public string phone { get; set; }

        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }

        public string address { get; set; }
    }

    public class Sender : Party
    {
    }

    public class Receiver : Party
    {
    }

    /// <summary>
    /// 申请结果：成功时 waybills 带回面单号、大头笔、网点与分拣码，失败时 errors 为原因
    /// </summary>
    public class TmsWaybillApplyRsp : BaseResponse
    {
        public bool result { get; set; }

        public Waybills waybills { get; set; }

        public Errors errors { get; set; }
    }

    public class Waybills
    {
        public List<Waybill> waybill { get; set; }
    }

    public class Waybill
    {
        public string customerOrderCode { get; set; }

        public string mailNo { get; set; }

        public string markDestination { get; set; }

        public string pkgCode { get; set; }

        public string sortingCode { get; set; }
    }

    public class Errors
    {
        public List<Error> error { get; set; }
    }

    public class Error
    {
        public string errorCode { get; set; }

        public string errorDescription { get; set; }
    }
}

namespace tmsCreateOrder
{
    using System.Collections.Generic;
    using Base;
    using Utils;

    /// <summary>
    /// 创建运输订单（面单号已申请）：收寄件人、提送货时间与货物
    /// </summary>
    public class TmsCreateOrderReq : BaseRequest
    {
        public string customerCode { get; set; }

        public string projectCode { get; set; }

        public string transportMode { get; set; }

        public string shippingOrderNo { get; set; }

        public string orderCode { get; set; }

        public Sender sender { get; set; }

        public Receiver receiver { get; set; }

        public Items items { get; set; }

        public override string obtainServiceType()
        {
            return "TmsCreateOrder";
        }

        public override BaseResponse makeResponse(string rsp, string format)
        {
            return JsonUtil.JsonStringToEntity<TmsCreateOrderRsp>(rsp, typeof(TmsCreateOrderRsp));
        }
    }

    public class Sender : tmsWaybillApply.Party
    {
        public string contactName { get; set; }

        public string earlyPickupTime { get; set; }

        public string latePickupTime { get; set; }
    }

    public class Receiver : tmsWaybillApply.Party
    {
        public string contactName { get; set; }

        public string earlyDeliveryTime { get; set; }

        public string lateDeliveryTime { get; set; }
    }

    public class Items
    {
        public List<Item> item { get; set; }
    }

    public class Item
    {
        public string itemCode { get; set; }

        public string itemName { get; set; }

        public string packageCount { get; set; }

        public string packageUomCode { get; set; }

        public double volume { get; set; }

        public double weight { get; set; }
    }

    public class TmsCreateOrderRsp : BaseResponse
    {
        public bool result { get; set; }

        public string errorCode { get; set; }

        public string errorDescription { get; set; }
    }
}

namespace tmsCancelOrder
{
    using Base;
    using Utils;

    /// <summary>
    /// 取消订单：客户编码与订单号（其面单号随之作废）
    /// </summary>
    public class TmsCancelOrderReq : BaseRequest
    {
        public string customerCode { get; set; }

        public string orderCode { get; set; }

        public override string obtainServiceType()
        {
            return "TmsCancelOrder";
        }

        public override BaseResponse makeResponse(string rsp, string format)
        {
            return JsonUtil.JsonStringToEntity<TmsCancelOrderRsp>(rsp, typeof(TmsCancelOrderRsp));
        }
    }

    public class TmsCancelOrderRsp : BaseResponse
    {
        public bool result { get; set; }

        public string errorCode { get; set; }

        public string errorDescription { get; set; }
    }
}
