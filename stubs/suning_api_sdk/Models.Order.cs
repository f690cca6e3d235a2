// Stand-in for the Suning open-platform client SDK (suning_api_sdk): the order models (orders, order lines, payments, decryption, delivery),
// only the members that the Suning order tool's files use; written from their callers.
using System.Collections.Generic;

namespace suning_api_sdk.Models
{
    /// <summary>分页信息</summary>
    public class ResponseHead
    {
        /// <summary>总页数</summary>
        public int pageTotal { get; set; }

        /// <summary>总条数</summary>
        public int totalSize { get; set; }
    }

    /// <summary>业务错误</summary>
    public class ResponseError
    {
        /// <summary>错误码</summary>
        public string error_code { get; set; }

        /// <summary>错误信息</summary>
        public string error_msg { get; set; }
    }
}

namespace suning_api_sdk.Models.CustomCommonModel
{
    /// <summary>解密参数</summary>
    public class DecryptGetParamJsonReq
    {
        public string authId { get; set; }

        public string cipherText { get; set; }
    }
}

namespace suning_api_sdk.Models.CustomTransactionModel
{
    /// <summary>发货的商品编码</summary>
    public class SendDetailRequest
    {
        public List<string> productCode { get; set; }
    }

    /// <summary>发货的订单行号</summary>
    public class OrderLineNumbers
    {
        public List<string> orderLineNumber { get; set; }
    }

    /// <summary>自配送的商品编码</summary>
    public class OrderselfdistAddProductCodesReq
    {
        public List<string> productCode { get; set; }
    }

    /// <summary>海外购发货明细</summary>
    public class SeaOrderDeliveryAddDeliveryDetailsReq
    {
        public string expressCompanyCode { get; set; }

        public string expressNo { get; set; }

        public string orderLineNumber { get; set; }

        public string deliveryType { get; set; }
    }
}

namespace suning_api_sdk.Models.CustomCustomModel
{
    /// <summary>订单（批量查询的一条）</summary>
    public class OrderQuery
    {
        public string orderCode { get; set; }
        public string orderTotalStatus { get; set; }
        public string orderSaleTime { get; set; }
        public string userName { get; set; }
        public string customerName { get; set; }
        public string mobNum { get; set; }
        public string provinceName { get; set; }
        public string cityName { get; set; }
        public string districtName { get; set; }
        public string customerAddress { get; set; }
        public string buyerOrdRemark { get; set; }
        public string sellerOrdRemark { get; set; }
        public string evaluationMark { get; set; }
        public string invoiceHead { get; set; }
        public string invoiceRecipientName { get; set; }
        public string invoiceRecipientPhone { get; set; }
        public string invoiceRecipientHandPhone { get; set; }
        /// <summary>收货信息的密文（解密接口的 cipherText）</summary>
        public string sid { get; set; }
        public List<OrderQueryOrderDetailRes> orderDetail { get; set; }
    }

    /// <summary>订单行的付款方式</summary>
    public class PaymentRes
    {
        public string paycode { get; set; }
        public string payway { get; set; }
    }

    /// <summary>订单行的公共字段</summary>
    public abstract class OrderDetailResBase
    {
        public string orderLineNumber { get; set; }
        public string orderLineStatus { get; set; }
        public string productCode { get; set; }
        public string itemCode { get; set; }
        public string productName { get; set; }
        public string saleNum { get; set; }
        public string unitPrice { get; set; }
        public string payAmount { get; set; }
        public string transportFee { get; set; }
        public string coupontotalMoney { get; set; }
        public string returnOrderFlag { get; set; }
        public string expresscompanycode { get; set; }
        public string expressno { get; set; }
        public string receivezipCode { get; set; }
        public string disType { get; set; }
        public string htm { get; set; }
        public List<PaymentRes> paymentList { get; set; }
    }

    /// <summary>订单行（批量查询）</summary>
    public class OrderQueryOrderDetailRes : OrderDetailResBase
    {
    }

    /// <summary>订单行（单笔查询）</summary>
    public class orderGetGetOrderDetailRes : OrderDetailResBase
    {
    }
}

namespace suning_api_sdk.Models.CustomCommonModel
{
    /// <summary>解密结果</summary>
    public class DecryptGetData
    {
        public List<DecryptInfo> decryptInfos { get; set; }
    }

    /// <summary>一条解密结果：密文和明文（JSON）</summary>
    public class DecryptInfo
    {
        public string authId { get; set; }
        public string cipherText { get; set; }
        public string plainText { get; set; }
    }
}

namespace suning_api_sdk.Models.CustomTransactionModel
{
    /// <summary>订单行（订单详情）</summary>
    public class OrderGetOrderDetailRes
    {
        public string orderLineNumber { get; set; }
        public string productCode { get; set; }
        public string returnOrderFlag { get; set; }
    }

    /// <summary>物流轨迹</summary>
    public class Steps
    {
        public List<Step> step { get; set; }
    }

    /// <summary>一条物流轨迹</summary>
    public class Step
    {
        public string statusTime { get; set; }
        public string statusContent { get; set; }
    }
}

namespace suning_api_sdk.Models.CustomInventoryModel
{
    /// <summary>发货地址</summary>
    public class InvAddress
    {
        public string invAddrId { get; set; }
        public string invContact { get; set; }
        public string invProvince { get; set; }
        public string invCity { get; set; }
        public string invRegion { get; set; }
        public string streetAddress { get; set; }
        public string zipCode { get; set; }
        public string telePhone { get; set; }
        public string phoneNum { get; set; }
    }
}

namespace suning_api_sdk.Models.CustomItemModel
{
    /// <summary>商品参数</summary>
    public class ProductParam
    {
        public string parName { get; set; }
        public string parValue { get; set; }
    }

    /// <summary>子商品（商品详情）</summary>
    public class ChildProductdetailQuery
    {
        public string productCode { get; set; }
        public List<ProductParam> pars { get; set; }
    }

    /// <summary>子商品（商品查询）</summary>
    public class ChildItemGet
    {
        public string itemCode { get; set; }
        public string img1Url { get; set; }
    }
}

namespace suning_api_sdk.BizRequest.CustomCustomRequest
{
    public partial class OrderQueryRequest
    {
        public string startTime { get; set; }
        public string endTime { get; set; }
        public string orderStatus { get; set; }
        public int pageNo { get; set; }
        public int pageSize { get; set; }
    }

    public partial class orderQueryQueryRequest
    {
        public string startTime { get; set; }
        public string endTime { get; set; }
        public string orderLineStatus { get; set; }
        public int pageNo { get; set; }
        public int pageSize { get; set; }
    }

    public partial class orderGetGetRequest
    {
        public string orderCode { get; set; }
    }
}

namespace suning_api_sdk.BizResponse.CustomCustomResponse
{
    public partial class OrderQueryResponse
    {
        public List<suning_api_sdk.Models.CustomCustomModel.OrderQuery> orderQuery { get; set; }
    }

    public partial class orderQueryQueryResponse
    {
        public List<suning_api_sdk.Models.CustomCustomModel.OrderQuery> orderQuery { get; set; }
    }

    /// <summary>单笔订单：订单的字段在回答的顶层</summary>
    public partial class orderGetGetResponse
    {
        public string orderCode { get; set; }
        public string orderTotalStatus { get; set; }
        public string orderSaleTime { get; set; }
        public string userName { get; set; }
        public string customerName { get; set; }
        public string mobNum { get; set; }
        public string provinceName { get; set; }
        public string cityName { get; set; }
        public string districtName { get; set; }
        public string customerAddress { get; set; }
        public string buyerOrdRemark { get; set; }
        public string sellerOrdRemark { get; set; }
        public string evaluationMark { get; set; }
        public string invoiceHead { get; set; }
        public string invoiceRecipientName { get; set; }
        public string invoiceRecipientPhone { get; set; }
        public string invoiceRecipientHandPhone { get; set; }
        public string sid { get; set; }
        public List<suning_api_sdk.Models.CustomCustomModel.orderGetGetOrderDetailRes> orderDetail { get; set; }
    }
}

namespace suning_api_sdk.BizRequest.CustomCommonRequest
{
    public partial class DecryptGetRequest
    {
        public List<suning_api_sdk.Models.CustomCommonModel.DecryptGetParamJsonReq> paramJson { get; set; }
    }
}

namespace suning_api_sdk.BizResponse.CustomCommonResponse
{
    public partial class DecryptGetResponse
    {
        public suning_api_sdk.Models.CustomCommonModel.DecryptGetData data { get; set; }
    }
}

namespace suning_api_sdk.BizRequest.CustomTransactionRequest
{
    public partial class OrderGetRequest
    {
        public string orderCode { get; set; }
    }

    public partial class OrdernoteGetRequest
    {
        public string orderCode { get; set; }
    }

    public partial class OrdernoteModifyRequest
    {
        public string orderCode { get; set; }
        public string noteFlag { get; set; }
        public string noteContent { get; set; }
        public string colorMarkFlag { get; set; }
    }

    public partial class OrderdeliveryAddRequest
    {
        public string orderCode { get; set; }
        public string expressNo { get; set; }
        public string expressCompanyCode { get; set; }
        public suning_api_sdk.Models.CustomTransactionModel.SendDetailRequest sendDetail { get; set; }
        public suning_api_sdk.Models.CustomTransactionModel.OrderLineNumbers orderLineNumbers { get; set; }
    }

    public partial class OrderdeliveryModifyRequest
    {
        public string orderCode { get; set; }
        public string expressNo { get; set; }
        public string expressCompanyCode { get; set; }
        public suning_api_sdk.Models.CustomTransactionModel.SendDetailRequest sendDetail { get; set; }
    }

    public partial class OrderselfdistAddRequest
    {
        public string orderCode { get; set; }
        public string deliveryPerName { get; set; }
        public string deliveryPerPhone { get; set; }
        public suning_api_sdk.Models.CustomTransactionModel.OrderselfdistAddProductCodesReq productCodes { get; set; }
    }

    public partial class SeaOrderDeliveryAddRequest
    {
        public string orderCode { get; set; }
        public List<suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq> deliveryDetails { get; set; }
    }

    public partial class LogisticsnewsQueryRequest
    {
        public string logisticCode { get; set; }
        public string waybillNo { get; set; }
    }
}

namespace suning_api_sdk.BizResponse.CustomTransactionResponse
{
    public partial class OrderGetResponse
    {
        public List<suning_api_sdk.Models.CustomTransactionModel.OrderGetOrderDetailRes> orderDetail { get; set; }
    }

    public partial class OrdernoteGetResponse
    {
        public string noteContent { get; set; }
        public string colorMarkFlag { get; set; }
    }

    public partial class LogisticsnewsQueryResponse
    {
        public suning_api_sdk.Models.CustomTransactionModel.Steps steps { get; set; }
    }
}

namespace suning_api_sdk.BizResponse.CustomInventoryResponse
{
    public partial class InvaddressQueryResponse
    {
        public List<suning_api_sdk.Models.CustomInventoryModel.InvAddress> invaddress { get; set; }
    }
}

namespace suning_api_sdk.BizRequest.CustomItemRequest
{
    public partial class ItemGetRequest
    {
        public string productCode { get; set; }
        public string productName { get; set; }
    }

    public partial class ItemDetailQueryRequest
    {
        public string productCode { get; set; }
    }

    public partial class ProductdetailQueryRequest
    {
        public string productCode { get; set; }
    }
}

namespace suning_api_sdk.BizResponse.CustomItemResponse
{
    public partial class ItemGetResponse
    {
        public string productCode { get; set; }
        public string productName { get; set; }
        public string img1Url { get; set; }
        public List<suning_api_sdk.Models.CustomItemModel.ChildItemGet> childItem { get; set; }
    }

    public partial class ItemDetailQueryResponse
    {
        public string supplierImg1Url { get; set; }
        public string supplierImg2Url { get; set; }
        public string supplierImg3Url { get; set; }
        public string supplierImg4Url { get; set; }
        public string supplierImg5Url { get; set; }
    }

    public partial class ProductdetailQueryResponse
    {
        public List<suning_api_sdk.Models.CustomItemModel.ProductParam> pars { get; set; }
        public List<suning_api_sdk.Models.CustomItemModel.ChildProductdetailQuery> childProduct { get; set; }
    }
}
