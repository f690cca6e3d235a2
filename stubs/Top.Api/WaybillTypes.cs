// Stand-in for the Taobao open-platform client SDK (Top.Api): the older e-waybill (taobao.wlb.waybill.i.*) and package-code types that the print presenters of the order query and sale statistics tools read; written from their callers.
using System.Collections.Generic;

namespace Top.Api.Domain
{
    /// <summary>面单地址</summary>
    public class WaybillAddress
    {
        public long WaybillAddressId { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string Area { get; set; }

        public string AddressDetail { get; set; }

        public long CityCode { get; set; }
    }

    /// <summary>网点账户：网点、剩余单量与发货地址</summary>
    public class WaybillBranchAccount
    {
        public string BranchCode { get; set; }

        public string BranchName { get; set; }

        public long Quantity { get; set; }

        public List<WaybillAddress> ShippAddressCols { get; set; }
    }

    /// <summary>订购的面单服务（CpType 1 直营，2 加盟）</summary>
    public class WaybillApplySubscriptionInfo
    {
        public string CpCode { get; set; }

        public long CpType { get; set; }

        public List<WaybillBranchAccount> BranchAccountCols { get; set; }
    }

    /// <summary>面单所属的交易单与收件地址</summary>
    public class TradeOrderInfo
    {
        public List<string> TradeOrderList { get; set; }

        public WaybillAddress ConsigneeAddress { get; set; }

        public string ConsigneeName { get; set; }

        public string ShortAddress { get; set; }
    }

    /// <summary>取到的面单</summary>
    public class WaybillApplyNewInfo
    {
        public string WaybillCode { get; set; }

        public string ShortAddress { get; set; }

        public string PackageCenterCode { get; set; }

        public string PackageCenterName { get; set; }

        public string PrintConfig { get; set; }

        public string ShippingBranchCode { get; set; }

        public string ShippingBranchName { get; set; }

        public TradeOrderInfo TradeOrderInfo { get; set; }
    }

    /// <summary>更新后的面单</summary>
    public class WaybillApplyUpdateInfo
    {
        public string WaybillCode { get; set; }

        public TradeOrderInfo TradeOrderInfo { get; set; }
    }

    /// <summary>打印检查结果</summary>
    public class WaybillApplyPrintCheckInfo
    {
        public string WaybillCode { get; set; }

        public string NoticeMessage { get; set; }
    }

    /// <summary>面单产品类型</summary>
    public class WaybillProductType
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }

    /// <summary>一张面单的分拣信息（集包地、大头笔）</summary>
    public class WaybillDistributeInfo
    {
        public string WaybillCode { get; set; }

        public string PackageCenterCode { get; set; }

        public string PackageCenterName { get; set; }

        public string ShortAddress { get; set; }

        public string ErrorMsg { get; set; }
    }

    /// <summary>分拣信息结果</summary>
    public class WaybillDistributeInfoResponse
    {
        public List<WaybillDistributeInfo> WaybillDistributeInfos { get; set; }
    }
}

namespace Top.Api.Request
{
    /// <summary>WlbWaybillIDistributeinfoRequest</summary>
    public class WlbWaybillIDistributeinfoRequest : Top.Api.BaseTopRequest<Top.Api.Response.WlbWaybillIDistributeinfoResponse>
    {
        /// <summary>分拣信息请求（JSON：cp_code、address_pairs）</summary>
        public string WaybillDistributeInfoRequest { get; set; }
    }

    /// <summary>MaPackcodeCreateRequest</summary>
    public class MaPackcodeCreateRequest : Top.Api.BaseTopRequest<Top.Api.Response.MaPackcodeCreateResponse>
    {
    }
}

namespace Top.Api.Response
{
    /// <summary>WlbWaybillIDistributeinfoResponse</summary>
    public class WlbWaybillIDistributeinfoResponse : Top.Api.TopResponse
    {
        public Top.Api.Domain.WaybillDistributeInfoResponse WaybillDistributeInfoResponse { get; set; }
    }

    /// <summary>MaPackcodeCreateResponse</summary>
    public class MaPackcodeCreateResponse : Top.Api.TopResponse
    {
        /// <summary>包裹码二维码图片链接</summary>
        public string Qrcodeurl { get; set; }
    }
}
