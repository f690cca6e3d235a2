// Stand-in for the Paipai open-platform client SDK (Open.Paipai): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Open.Paipai.Business
{
    /// <summary>Album</summary>
    public class Album
    {
        /// <summary>GetPaiPaiAlbumList</summary>
        public Open.Paipai.Response.GetPaiPaiAlbumListResponse GetPaiPaiAlbumList(Open.Paipai.Request.GetPaiPaiAlbumListRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.GetPaiPaiAlbumListResponse>("Album.GetPaiPaiAlbumList", request, token);
        }

        /// <summary>UploadPaiPaiAlbumImage</summary>
        public Open.Paipai.Response.UploadPaiPaiAlbumImageResponse UploadPaiPaiAlbumImage(Open.Paipai.Request.UploadPaiPaiAlbumImageRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.UploadPaiPaiAlbumImageResponse>("Album.UploadPaiPaiAlbumImage", request, token);
        }

        /// <summary>CreatePaiPaiAlbumDir</summary>
        public Open.Paipai.Response.CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(Open.Paipai.Request.CreatePaiPaiAlbumDirRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.CreatePaiPaiAlbumDirResponse>("Album.CreatePaiPaiAlbumDir", request, token);
        }

        /// <summary>GetAlbumNumByPath</summary>
        public Open.Paipai.Response.GetAlbumNumByPathResponse GetAlbumNumByPath(Open.Paipai.Request.GetAlbumNumByPathRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.GetAlbumNumByPathResponse>("Album.GetAlbumNumByPath", request, token);
        }

        /// <summary>GetPaiPaiALbumInfo</summary>
        public Open.Paipai.Response.GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(Open.Paipai.Request.GetPaiPaiALbumInfoRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.GetPaiPaiALbumInfoResponse>("Album.GetPaiPaiALbumInfo", request, token);
        }
    }

    /// <summary>Appstore</summary>
    public class Appstore
    {
        /// <summary>GetSubscribeList</summary>
        public Open.Paipai.Response.GetSubscribeListResponse GetSubscribeList(Open.Paipai.Request.GetSubscribeListRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.GetSubscribeListResponse>("Appstore.GetSubscribeList", request, token);
        }
    }

    /// <summary>Evaluation</summary>
    public class Evaluation
    {
        /// <summary>GetDealDetail</summary>
        public Open.Paipai.Response.EvaluateDealResponse GetDealDetail(Open.Paipai.Request.EvaluateDealRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.EvaluateDealResponse>("Evaluation.GetDealDetail", request, token);
        }
    }

    /// <summary>Item</summary>
    public class Item
    {
        /// <summary>UploadAddItem</summary>
        public Open.Paipai.Response.UploadAddItemResponse UploadAddItem(Open.Paipai.Request.UploadAddItemRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.UploadAddItemResponse>("Item.UploadAddItem", request, token);
        }
        
        /// <summary>UploadEditItem</summary>
        public Open.Paipai.Response.UploadEditItemResponse UploadEditItem(Open.Paipai.Request.UploadEditItemRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.UploadEditItemResponse>("Item.UploadEditItem", request, token);
        }
        
        /// <summary>UploadEditItemStock</summary>
        public Open.Paipai.Response.UploadEditItemStockResponse UploadEditItemStock(Open.Paipai.Request.UploadEditItemStockRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.UploadEditItemStockResponse>("Item.UploadEditItemStock", request, token);
        }
        
        /// <summary>UploadEditItemContent</summary>
        public Open.Paipai.Response.UploadEditItemContentResponse UploadEditItemContent(Open.Paipai.Request.UploadEditItemContentRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.UploadEditItemContentResponse>("Item.UploadEditItemContent", request, token);
        }
        
        /// <summary>UploadEditItemPic</summary>
        public Open.Paipai.Response.UploadEditItemPicResponse UploadEditItemPic(Open.Paipai.Request.UploadEditItemPicRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.UploadEditItemPicResponse>("Item.UploadEditItemPic", request, token);
        }
        
        /// <summary>UploadEditItemState</summary>
        public Open.Paipai.Response.UploadEditItemStateResponse UploadEditItemState(Open.Paipai.Request.UploadEditItemStateRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.UploadEditItemStateResponse>("Item.UploadEditItemState", request, token);
        }
        
        /// <summary>GetSellerSearchItemList</summary>
        public Open.Paipai.Response.SellerSearchItemListResponse GetSellerSearchItemList(Open.Paipai.Request.SellerSearchItemListRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.SellerSearchItemListResponse>("Item.GetSellerSearchItemList", request, token);
        }
        
        /// <summary>GetItem</summary>
        public Open.Paipai.Response.GetItemResponse GetItem(Open.Paipai.Request.GetItemRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.GetItemResponse>("Item.GetItem", request, token);
        }
        
        /// <summary>GetBuyerSearchItemListResponse</summary>
        public Open.Paipai.Response.BuyerSearchItemListResponse GetBuyerSearchItemListResponse(Open.Paipai.Request.BuyerSearchItemListRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.BuyerSearchItemListResponse>("Item.GetBuyerSearchItemListResponse", request, token);
        }
        
        /// <summary>UploadItemStockImage</summary>
        public Open.Paipai.Response.UploadItemStockImageResponse UploadItemStockImage(Open.Paipai.Request.UploadItemStockImageRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.UploadItemStockImageResponse>("Item.UploadItemStockImage", request, token);
        }
    }

    /// <summary>Shop</summary>
    public class Shop
    {
        /// <summary>GetShopCategoryList</summary>
        public Open.Paipai.Response.ShopCategoryListResponse GetShopCategoryList(Open.Paipai.Request.ShopCategoryListRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.ShopCategoryListResponse>("Shop.GetShopCategoryList", request, token);
        }
        
        /// <summary>GetFreightList</summary>
        public Open.Paipai.Response.FreightListResponse GetFreightList(Open.Paipai.Request.FreightListRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.FreightListResponse>("Shop.GetFreightList", request, token);
        }
        
        /// <summary>GetShopInfo</summary>
        public Open.Paipai.Response.GetShopInfoResponse GetShopInfo(Open.Paipai.Request.GetShopInfoRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.GetShopInfoResponse>("Shop.GetShopInfo", request, token);
        }
    }

    /// <summary>Spu</summary>
    public class Spu
    {
        /// <summary>GetSpu</summary>
        public Open.Paipai.Response.GetSpuResponse GetSpu(Open.Paipai.Request.GetSpuRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.GetSpuResponse>("Spu.GetSpu", request, token);
        }
        
        /// <summary>FindSpuListBySpuInfo</summary>
        public Open.Paipai.Response.FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(Open.Paipai.Request.FindSpuListBySpuInfoRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.FindSpuListBySpuInfoResponse>("Spu.FindSpuListBySpuInfo", request, token);
        }
    }

    /// <summary>User</summary>
    public class User
    {
        /// <summary>GetReceiverAddressList</summary>
        public Open.Paipai.Response.ReceiverAddressListResponse GetReceiverAddressList(Open.Paipai.Request.ReceiverAddressListRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.ReceiverAddressListResponse>("User.GetReceiverAddressList", request, token);
        }
        
        /// <summary>GetUserDetailInfo</summary>
        public Open.Paipai.Response.GetUserDetailInfoResponse GetUserDetailInfo(Open.Paipai.Request.GetUserDetailInfoRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.GetUserDetailInfoResponse>("User.GetUserDetailInfo", request, token);
        }
    }

    /// <summary>Wuliu</summary>
    public class Wuliu
    {
        /// <summary>GetWuliuAddressList</summary>
        public Open.Paipai.Response.GetWuliuAddressResponse GetWuliuAddressList(Open.Paipai.Request.GetWuliuAddressRequest request, Open.Paipai.Request.PaiPaiToken token)
        {
            return PaipaiSender.Send<Open.Paipai.Response.GetWuliuAddressResponse>("Wuliu.GetWuliuAddressList", request, token);
        }
    }
}
