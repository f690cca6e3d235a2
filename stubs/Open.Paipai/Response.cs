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

    /// <summary>GetItemResponse：商品名称、价格（分）、库存、商家编码、主图、描述</summary>
    public class GetItemResponse : Open.Paipai.Response.PaiPaiResponse
    {
        public string ItemName { get; set; }
        public long ItemPrice { get; set; }
        public long StockCount { get; set; }
        public string ItemLocalCode { get; set; }
        public string PicLink { get; set; }
        public string DetailInfo { get; set; }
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
