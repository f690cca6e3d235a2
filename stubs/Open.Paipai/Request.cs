// Stand-in for the Paipai open-platform client SDK (Open.Paipai): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Open.Paipai.Request
{
    /// <summary>BuyerSearchItemListRequest</summary>
    public class BuyerSearchItemListRequest
    {
    }

    /// <summary>CreatePaiPaiAlbumDirRequest</summary>
    public class CreatePaiPaiAlbumDirRequest
    {
    }

    /// <summary>DealDetailRequest</summary>
    public class DealDetailRequest
    {
    }

    /// <summary>EvaluateDealRequest</summary>
    public class EvaluateDealRequest
    {
    }

    /// <summary>FindSpuListBySpuInfoRequest</summary>
    public class FindSpuListBySpuInfoRequest
    {
    }

    /// <summary>FreightListRequest</summary>
    public class FreightListRequest
    {
        /// <summary>构造</summary>
        public FreightListRequest(long sellerUin)
        {
            this.SellerUin = sellerUin;
        }

        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>GetAlbumNumByPathRequest</summary>
    public class GetAlbumNumByPathRequest
    {
    }

    /// <summary>GetDealRefundDetailInfoRequest</summary>
    public class GetDealRefundDetailInfoRequest
    {
    }

    /// <summary>GetItemRequest</summary>
    public class GetItemRequest
    {
    }

    /// <summary>GetPaiPaiALbumInfoRequest</summary>
    public class GetPaiPaiALbumInfoRequest
    {
    }

    /// <summary>GetPaiPaiAlbumListRequest</summary>
    public class GetPaiPaiAlbumListRequest
    {
        /// <summary>Path</summary>
        public object Path { get; set; }

        /// <summary>内容类型：1 图片</summary>
        public int ContentType { get; set; }
    }

    /// <summary>GetShopInfoRequest</summary>
    public class GetShopInfoRequest
    {
    }

    /// <summary>GetSpuRequest</summary>
    public class GetSpuRequest
    {
    }

    /// <summary>GetSubscribeListRequest</summary>
    public class GetSubscribeListRequest
    {
        /// <summary>应用ID</summary>
        public int AppId { get; set; }

        /// <summary>卖家QQ号</summary>
        public long UserUin { get; set; }
    }

    /// <summary>GetUserDetailInfoRequest</summary>
    public class GetUserDetailInfoRequest
    {
    }

    /// <summary>GetWuliuAddressRequest</summary>
    public class GetWuliuAddressRequest
    {
    }

    /// <summary>ModifySellerNoteRequest</summary>
    public class ModifySellerNoteRequest
    {
    }

    /// <summary>ReceiverAddressListRequest</summary>
    public class ReceiverAddressListRequest
    {
    }

    /// <summary>SellerConsignDealItemRequest</summary>
    public class SellerConsignDealItemRequest
    {
    }

    /// <summary>SellerGetLeaveWordFromDealRequest</summary>
    public class SellerGetLeaveWordFromDealRequest
    {
    }

    /// <summary>SellerSearchDealListRequest</summary>
    public class SellerSearchDealListRequest
    {
    }

    /// <summary>SellerSearchItemListRequest</summary>
    public class SellerSearchItemListRequest
    {
    }

    /// <summary>ShopCategoryListRequest</summary>
    public class ShopCategoryListRequest
    {
        /// <summary>构造</summary>
        public ShopCategoryListRequest(long sellerUin)
        {
            this.SellerUin = sellerUin;
        }

        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>UploadAddItemRequest</summary>
    public class UploadAddItemRequest
    {
    }

    /// <summary>UploadEditItemContentRequest</summary>
    public class UploadEditItemContentRequest
    {
    }

    /// <summary>UploadEditItemPicRequest</summary>
    public class UploadEditItemPicRequest
    {
    }

    /// <summary>UploadEditItemRequest</summary>
    public class UploadEditItemRequest
    {
    }

    /// <summary>UploadEditItemStateRequest</summary>
    public class UploadEditItemStateRequest
    {
        /// <summary>UploadEditItemStateRequest</summary>
        public UploadEditItemStateRequest(EditItemStateDTO editItemState)
        {
            this.EditItemState = editItemState;
        }

        /// <summary>EditItemState</summary>
        public EditItemStateDTO EditItemState { get; set; }
    }

    /// <summary>EditItemStateDTO</summary>
    public class EditItemStateDTO
    {
        /// <summary>ItemCode</summary>
        public string ItemCode { get; set; }

        /// <summary>ItemState</summary>
        public string ItemState { get; set; }
    }

    /// <summary>UploadEditItemStockRequest</summary>
    public class UploadEditItemStockRequest
    {
    }

    /// <summary>UploadItemStockImageRequest</summary>
    public class UploadItemStockImageRequest
    {
    }

    /// <summary>UploadPaiPaiAlbumImageRequest</summary>
    public class UploadPaiPaiAlbumImageRequest
    {
    }
}
