// Stand-in for the Paipai open-platform client SDK (Open.Paipai): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Open.Paipai.Response
{
    /// <summary>BuyerSearchItemListResponse</summary>
    public class BuyerSearchItemListResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>CreatePaiPaiAlbumDirResponse</summary>
    public class CreatePaiPaiAlbumDirResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>新建目录的ID</summary>
        public string PathId { get; set; }
    }

    /// <summary>DealDetailResponse</summary>
    public class DealDetailResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>订单编号</summary>
        public string DealCode { get; set; }
        /// <summary>订单状态（DS_WAIT_BUYER_PAY、DS_WAIT_SELLER_DELIVERY、DS_WAIT_BUYER_RECEIVE、DS_DEAL_END_NORMAL、...）</summary>
        public string DealState { get; set; }
        public long SellerUin { get; set; }
        public long BuyerUin { get; set; }
        public string BuyerName { get; set; }
        /// <summary>买家留言</summary>
        public string BuyerRemark { get; set; }
        /// <summary>卖家备注及其颜色（RED、YELLOW、...、UN_LABEL）</summary>
        public string DealNote { get; set; }
        public string DealNoteType { get; set; }
        public string DealRateState { get; set; }
        public string DealDetailLink { get; set; }
        /// <summary>金额（分）</summary>
        public long DealPayFeeTotal { get; set; }
        public long Freight { get; set; }
        public long CouponFee { get; set; }
        /// <summary>时间（yyyy-MM-dd HH:mm:ss）</summary>
        public string CreateTime { get; set; }
        public string PayTime { get; set; }
        public string DealEndTime { get; set; }
        public string SellerConsignmentTime { get; set; }
        public string TenpayCode { get; set; }
        /// <summary>TRANSPORT_NONE、TRANSPORT_MAIL、TRANSPORT_EXPRESS、TRANSPORT_EMS</summary>
        public string TransportType { get; set; }
        public string ReceiverName { get; set; }
        /// <summary>收货地址（省 市 区 详细地址）</summary>
        public string ReceiverAddress { get; set; }
        public string ReceiverPostcode { get; set; }
        public string ReceiverPhone { get; set; }
        public string ReceiverMobile { get; set; }
        public string InvoiceTitle { get; set; }
        /// <summary>物流公司与运单号</summary>
        public string WuliuCompany { get; set; }
        public string WuliuCode { get; set; }
        /// <summary>商品</summary>
        public List<ItemDetail> ItemList { get; set; }
    }

    /// <summary>EvaluateDealResponse</summary>
    public class EvaluateDealResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>FindSpuListBySpuInfoResponse</summary>
    public class FindSpuListBySpuInfoResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>FreightListResponse</summary>
    public class FreightListResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>运费模板</summary>
        public List<Freight> FreightList { get; set; }
    }

    /// <summary>GetAlbumNumByPathResponse</summary>
    public class GetAlbumNumByPathResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>目录中的图片数</summary>
        public int TotalNum { get; set; }
    }

    /// <summary>GetDealRefundDetailInfoResponse</summary>
    public class GetDealRefundDetailInfoResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>GetItemResponse：商品详情（价格、运费以分计；有效期以秒计）、图片、属性、库存、扩展信息</summary>
    public class GetItemResponse : Open.Paipai.Response.PaiPaiResponse
    {
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public long ItemPrice { get; set; }
        public long StockCount { get; set; }
        public string ItemLocalCode { get; set; }
        public string PicLink { get; set; }
        public string PicLink1 { get; set; }
        public string PicLink2 { get; set; }
        public string PicLink3 { get; set; }
        public string PicLink4 { get; set; }
        public string DetailInfo { get; set; }
        public string ItemState { get; set; }
        public long StateCode { get; set; }
        public string CategoryId { get; set; }
        public long ClassId { get; set; }
        public string Attr2 { get; set; }
        public string CustomAttr { get; set; }
        public long SecondHandItem { get; set; }
        public long ProvinceId { get; set; }
        public long CityId { get; set; }
        public long BuyLimit { get; set; }
        public long ValidDuration { get; set; }
        public long SellerPayFreight { get; set; }
        public long MailPrice { get; set; }
        public long ExpressPrice { get; set; }
        public long EmsPrice { get; set; }
        public string LastToSaleTime { get; set; }
        public string LastToStoreTime { get; set; }
        public string PayType { get; set; }
        public long WindowItem { get; set; }
        public long Guarantee7Days { get; set; }
        public long InvoiceItem { get; set; }
        public long GuaranteeRepair { get; set; }
        public List<Stock> StockList { get; set; } = new List<Stock>();
        public List<ParsedAttr> ParsedAttrList { get; set; } = new List<ParsedAttr>();
        public List<Extend> ExtendInfoList { get; set; }
    }

    /// <summary>库存：库存属性（名:值|…）、新库存的销售属性（pid:vid?别名|…）、价格（分）、数量</summary>
    public class Stock
    {
        public string SaleAttr { get; set; }
        public string StockAttr { get; set; }
        public long StockPrice { get; set; }
        public long StockCount { get; set; }
        public string StockLocalCode { get; set; }
        public string StockDesc { get; set; }
        public long SkuId { get; set; }
    }

    /// <summary>解析后的类目属性及其选项</summary>
    public class ParsedAttr
    {
        public long AttrId { get; set; }
        public List<AttrOption> AttrOptionList { get; set; } = new List<AttrOption>();
    }

    /// <summary>属性选项</summary>
    public class AttrOption
    {
        public long AttrOptionId { get; set; }
        public string AttrOptionName { get; set; }
    }

    /// <summary>扩展信息（3005：自定义图片，k|图片;…）</summary>
    public class Extend
    {
        public long ExtendCode { get; set; }
        public string ExtendValue { get; set; }
    }

    /// <summary>GetPaiPaiALbumInfoResponse</summary>
    public class GetPaiPaiALbumInfoResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>GetPaiPaiAlbumListResponse</summary>
    public class GetPaiPaiAlbumListResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>目录</summary>
        public List<Directory> Directorys { get; set; }
    }

    /// <summary>GetShopInfoResponse</summary>
    public class GetShopInfoResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>店铺属性位串（逐位标记，'1' 为有）</summary>
        public string Property { get; set; }
    }

    /// <summary>GetSpuResponse</summary>
    public class GetSpuResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>GetSubscribeListResponse</summary>
    public class GetSubscribeListResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>订购关系</summary>
        public List<AppUserSubscribe> AppUserSubscribeList { get; set; }
    }

    /// <summary>GetUserDetailInfoResponse</summary>
    public class GetUserDetailInfoResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>GetWuliuAddressResponse</summary>
    public class GetWuliuAddressResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>卖家的发货地址</summary>
        public List<Address> AddressList { get; set; }
    }

    /// <summary>ModifySellerNoteResponse</summary>
    public class ModifySellerNoteResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>ReceiverAddressListResponse</summary>
    public class ReceiverAddressListResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>SellerConsignDealItemResponse</summary>
    public class SellerConsignDealItemResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>SellerGetLeaveWordFromDealResponse</summary>
    public class SellerGetLeaveWordFromDealResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>SellerSearchDealListResponse</summary>
    public class SellerSearchDealListResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>符合条件的订单总数</summary>
        public long CountTotal { get; set; }

        /// <summary>总页数</summary>
        public long PageTotal { get; set; }

        /// <summary>本页订单</summary>
        public List<Deal> DealList { get; set; }
    }

    /// <summary>SellerSearchItemListResponse</summary>
    public class SellerSearchItemListResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>符合条件的商品总数</summary>
        public long CountTotal { get; set; }

        /// <summary>本页商品</summary>
        public List<Item> ItemList { get; set; }
    }

    /// <summary>ShopCategoryListResponse</summary>
    public class ShopCategoryListResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>店铺自定义分类</summary>
        public List<ShopCategory> ShopCategoryList { get; set; }
    }

    /// <summary>UploadAddItemResponse</summary>
    public class UploadAddItemResponse : Open.Paipai.Response.PaiPaiResponse
    {
        public string itemCode { get; set; }
    }

    /// <summary>UploadEditItemContentResponse</summary>
    public class UploadEditItemContentResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>UploadEditItemPicResponse</summary>
    public class UploadEditItemPicResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>UploadEditItemResponse</summary>
    public class UploadEditItemResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>UploadEditItemStateResponse</summary>
    public class UploadEditItemStateResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>UploadEditItemStockResponse</summary>
    public class UploadEditItemStockResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>UploadItemStockImageResponse</summary>
    public class UploadItemStockImageResponse : Open.Paipai.Response.PaiPaiResponse
    {
    }

    /// <summary>UploadPaiPaiAlbumImageResponse</summary>
    public class UploadPaiPaiAlbumImageResponse : Open.Paipai.Response.PaiPaiResponse
    {
        /// <summary>上传后的图片</summary>
        public List<Picture> Pictures { get; set; }
    }

    /// <summary>
    /// 订单：订单列表中的一笔（字段同订单详情，商品在 ItemListNew）；也是订单接口的客户端（其方法把请求发往开放平台）
    /// </summary>
    public class Deal
    {
        /// <summary>订单编号</summary>
        public string DealCode { get; set; }
        /// <summary>订单状态（DS_WAIT_BUYER_PAY、DS_WAIT_SELLER_DELIVERY、DS_WAIT_BUYER_RECEIVE、DS_DEAL_END_NORMAL、...）</summary>
        public string DealState { get; set; }
        public long SellerUin { get; set; }
        public long BuyerUin { get; set; }
        public string BuyerName { get; set; }
        /// <summary>买家留言</summary>
        public string BuyerRemark { get; set; }
        /// <summary>卖家备注及其颜色（RED、YELLOW、...、UN_LABEL）</summary>
        public string DealNote { get; set; }
        public string DealNoteType { get; set; }
        public string DealRateState { get; set; }
        public string DealDetailLink { get; set; }
        /// <summary>金额（分）</summary>
        public long DealPayFeeTotal { get; set; }
        public long Freight { get; set; }
        public long CouponFee { get; set; }
        /// <summary>时间（yyyy-MM-dd HH:mm:ss）</summary>
        public string CreateTime { get; set; }
        public string PayTime { get; set; }
        public string DealEndTime { get; set; }
        public string SellerConsignmentTime { get; set; }
        public string TenpayCode { get; set; }
        /// <summary>TRANSPORT_NONE、TRANSPORT_MAIL、TRANSPORT_EXPRESS、TRANSPORT_EMS</summary>
        public string TransportType { get; set; }
        public string ReceiverName { get; set; }
        /// <summary>收货地址（省 市 区 详细地址）</summary>
        public string ReceiverAddress { get; set; }
        public string ReceiverPostcode { get; set; }
        public string ReceiverPhone { get; set; }
        public string ReceiverMobile { get; set; }
        /// <summary>货到付款单号</summary>
        public string PPCodId { get; set; }
        /// <summary>商品</summary>
        public List<ItemDetail> ItemListNew { get; set; }

        /// <summary>GetDealDetail</summary>
        public DealDetailResponse GetDealDetail(Open.Paipai.Request.DealDetailRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return Open.Paipai.Business.PaipaiSender.Send<DealDetailResponse>("Deal.GetDealDetail", request, token);
        }

        /// <summary>SellerSearchDealList</summary>
        public SellerSearchDealListResponse SellerSearchDealList(Open.Paipai.Request.SellerSearchDealListRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return Open.Paipai.Business.PaipaiSender.Send<SellerSearchDealListResponse>("Deal.SellerSearchDealList", request, token);
        }

        /// <summary>SellerGetLeaveWordFromDeal</summary>
        public SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(Open.Paipai.Request.SellerGetLeaveWordFromDealRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return Open.Paipai.Business.PaipaiSender.Send<SellerGetLeaveWordFromDealResponse>("Deal.SellerGetLeaveWordFromDeal", request, token);
        }

        /// <summary>GetDealRefundDetailInfo</summary>
        public GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(Open.Paipai.Request.GetDealRefundDetailInfoRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return Open.Paipai.Business.PaipaiSender.Send<GetDealRefundDetailInfoResponse>("Deal.GetDealRefundDetailInfo", request, token);
        }

        /// <summary>GetSellerConsignDealItemResponse</summary>
        public SellerConsignDealItemResponse GetSellerConsignDealItemResponse(Open.Paipai.Request.SellerConsignDealItemRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return Open.Paipai.Business.PaipaiSender.Send<SellerConsignDealItemResponse>("Deal.GetSellerConsignDealItemResponse", request, token);
        }

        /// <summary>ModifySellerNote</summary>
        public ModifySellerNoteResponse ModifySellerNote(Open.Paipai.Request.ModifySellerNoteRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return Open.Paipai.Business.PaipaiSender.Send<ModifySellerNoteResponse>("Deal.ModifySellerNote", request, token);
        }
    }

    /// <summary>订单中的一件商品（价格为分）</summary>
    public class ItemDetail
    {
        public string DealSubCode { get; set; }
        public string ItemCode { get; set; }
        public string ItemLocalCode { get; set; }
        public string StockLocalCode { get; set; }
        public string ItemName { get; set; }
        /// <summary>库存属性（规格）</summary>
        public string StockAttr { get; set; }
        public string ItemPic80 { get; set; }
        public long? ItemDealPrice { get; set; }
        public long? ItemAdjustPrice { get; set; }
        public long? ItemDealCount { get; set; }
        public string ItemDealState { get; set; }
        public string RefundState { get; set; }
        public string RefundStateDesc { get; set; }
        /// <summary>交易属性位（以 _ 分隔）</summary>
        public string TradePropertymask { get; set; }
    }

    /// <summary>卖家的发货地址</summary>
    public class Address
    {
        public long AddressId { get; set; }
        /// <summary>联系人</summary>
        public string Sname { get; set; }
        public string ProvinceName { get; set; }
        public string CityName { get; set; }
        public string DistrictName { get; set; }
        public string DetailAddress { get; set; }
        public string Postcode { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
    }

    /// <summary>订购关系</summary>
    public class AppUserSubscribe
    {
        /// <summary>收费项目ID</summary>
        public string ChargeItemId { get; set; }

        /// <summary>到期时间</summary>
        public string Deadline { get; set; }
    }

    /// <summary>图片空间目录</summary>
    public class Directory
    {
        /// <summary>目录ID</summary>
        public string ID { get; set; }

        /// <summary>目录名</summary>
        public string Name { get; set; }

        /// <summary>子目录数</summary>
        public string SubDirNum { get; set; }
    }

    /// <summary>店铺自定义分类</summary>
    public class ShopCategory
    {
        /// <summary>分类ID</summary>
        public string CategoryId { get; set; }

        /// <summary>上级分类ID</summary>
        public string ParentId { get; set; }

        /// <summary>分类名</summary>
        public string Desc { get; set; }
    }

    /// <summary>运费模板</summary>
    public class Freight
    {
        /// <summary>模板ID</summary>
        public string FreightId { get; set; }

        /// <summary>模板名</summary>
        public string FreightName { get; set; }

        /// <summary>说明</summary>
        public string Desc { get; set; }
    }

    /// <summary>商品</summary>
    public class Item
    {
        /// <summary>商家编码</summary>
        public string ItemLocalCode { get; set; }

        /// <summary>商品名称</summary>
        public string ItemName { get; set; }

        /// <summary>商品编码（拍拍商品ID）</summary>
        public string ItemCode { get; set; }

        /// <summary>主图地址</summary>
        public string PicLink { get; set; }

        /// <summary>商品状态（IS_FOR_SALE 出售中，IS_IN_STORE 仓库中，...）</summary>
        public string ItemState { get; set; }

        /// <summary>状态码</summary>
        public long StateCode { get; set; }

        /// <summary>店铺自定义分类ID</summary>
        public string CategoryId { get; set; }

        /// <summary>最近上架时间</summary>
        public string LastToSaleTime { get; set; }

        /// <summary>有效期（秒）</summary>
        public long ValidDuration { get; set; }

        /// <summary>最近下架时间</summary>
        public string LastToStoreTime { get; set; }

        /// <summary>价格（分）</summary>
        public long ItemPrice { get; set; }

        /// <summary>库存</summary>
        public long StockCount { get; set; }

        /// <summary>类目ID</summary>
        public long ClassId { get; set; }
    }

    /// <summary>相册中的图片</summary>
    public class Picture
    {
        /// <summary>图片地址</summary>
        public string URL { get; set; }
    }
}
