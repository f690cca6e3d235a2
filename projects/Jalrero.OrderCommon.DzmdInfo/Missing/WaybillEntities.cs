// View entities of the Douyin, TMS and JD alpha e-waybill presenters (MELLEDORWaybillCodeGetPresenter, TmsWaybillCodeGetPresenter,
// WjWaybillCodeGetPresenter) that no part holds,
// written from what those presenters set and read.
using System.Collections.Generic;
using BeltaRel.domain.alpha;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Common
{
    /// <summary>
    /// The branch of a shop's Douyin e-waybill subscription that a print takes its numbers from: the numbers left and its sender address.
    /// </summary>
    public class MELLEDORWaybillDelivery
    {
        public int count { get; set; }

        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }

        public string street { get; set; }

        public string detailAddress { get; set; }
    }

    /// <summary>
    /// The sender address of the TMS branch account a print takes its numbers from (TmsWaybillCodeGetPresenter.tmsPrintCheck).
    /// </summary>
    public class TMSDelivery
    {
        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }

        public string streetaddress { get; set; }
    }
}

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    /// <summary>
    /// The fields of one Douyin e-waybill request (logistics.newCreateOrder) for an order: the printing shop, sender, receiver and goods.
    /// </summary>
    public class MELLEDORWaybillPrintEntity
    {
        public int printShopId { get; set; }

        public string logisticsCode { get; set; }

        public string orderCode { get; set; }

        public string orderChannel { get; set; }

        public string packId { get; set; }

        public int parcelQty { get; set; }

        public string senderProvinceName { get; set; }

        public string senderCityName { get; set; }

        public string senderDistrictName { get; set; }

        public string senderStreetName { get; set; }

        public string senderDetailAddress { get; set; }

        public string senderName { get; set; }

        public string senderMobile { get; set; }

        public string senderPhone { get; set; }

        public string receiverProvinceName { get; set; }

        public string receiverCityName { get; set; }

        public string receiverDistrictName { get; set; }

        public string receiverStreetName { get; set; }

        public string receiverDetailAddress { get; set; }

        public string receiverName { get; set; }

        public string receiverMobile { get; set; }

        public string receiverPhone { get; set; }

        public string itemName { get; set; }

        public string itemSpecs { get; set; }

        public int itemCount { get; set; }

        public int payMethod { get; set; }

        public string remark { get; set; }

        public int userId { get; set; }
    }

    /// <summary>
    /// The fields of one TMS e-waybill request for an order (TmsWaybillCodeGetPresenter.tmsParasGet): receiver region and phone, goods,
    /// channel, the trade order codes (a JSON array), the sender and the courier's code.
    /// </summary>
    public class TMSParasEntity
    {
        public string Province { get; set; }

        public string City { get; set; }

        public string Area { get; set; }

        public string SourceFrom { get; set; }

        public string ConsigneePhone { get; set; }

        public string SendPhone { get; set; }

        public string Codes { get; set; }

        public string ItemName { get; set; }

        public Bill_delivery DeliveryAddress { get; set; }

        public string CpCode { get; set; }
    }

    /// <summary>
    /// One print group of a JD alpha e-waybill run (WjWaybillCodeGetPresenter): its orders, the flags of the run and the merchant's accounts
    /// (the one chosen, or one a shop when several shops print).
    /// </summary>
    public class AlphaPrintEntity
    {
        public bool isCaiNiaoTool { get; set; }

        public IList<Bill_orders> OrderList { get; set; }

        public bool IsSplit { get; set; }

        public Dictionary<string, bool> isPrintDic { get; set; }

        public AlphaAccountInfo Info { get; set; }

        public Dictionary<int, AlphaAccountInfo> DicAccount { get; set; }
    }
}
