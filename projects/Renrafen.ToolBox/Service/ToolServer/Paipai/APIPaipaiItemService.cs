/*
 * Passes Paipai item calls through to a new Item business object on each call. Shop-bound methods
 * load the shop by id, write its username into the seller id on the request's DTO, and call with a
 * token built from that shop. The item detail and buyer item search need no shop and use the token
 * made without shop authorization. UploadItemStockImage loads the shop only for its token and
 * leaves the request as the caller built it. Every response is returned unchanged.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Open.Paipai.Business;
using Item = Open.Paipai.Business.Item;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍上传服务接口实现
    /// </summary>
    internal class ApiPaipaiItemService : IApiPaipaiItemService, IServiceBase
    {
        /// <summary>
        /// DAO used only to load the shop record that supplies the seller id and the token.
        /// </summary>
        private IShopDataDao _shopDataDao = null;


        public ApiPaipaiItemService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }

        #region 2.2.4	商品API
        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadAddItemResponse UploadAddItem(UploadAddItemRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // Here the seller id lives on request.DTO, not on the request itself. A request whose
            // DTO is null fails on this line before any remote call is made.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);

            Item item = new Item();
            // Item refers to Open.Paipai.Business.Item through the alias in the using list.
            return item.UploadAddItem(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 编辑商品拓展属性
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadEditItemResponse UploadEditItem(UploadEditItemRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // Edit requests are stamped the same way, so the edit is sent under the shop's own
            // seller id.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);

            Item item = new Item();
            return item.UploadEditItem(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 修改商品库存
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadEditItemStockResponse UploadEditItemStock(UploadEditItemStockRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // The stock change gets the same seller stamping on the DTO as the other upload
            // methods.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);

            Item item = new Item();
            return item.UploadEditItemStock(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));              
        }

        /// <summary>
        /// 修改商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadEditItemContentResponse UploadEditItemContent(UploadEditItemContentRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // The content edit is stamped the same way and sent with the shop's token.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);

            Item item = new Item();
            return item.UploadEditItemContent(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 修改商品图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadEditItemPicResponse UploadEditItemPic(UploadEditItemPicRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // The picture edit is stamped the same way and sent with the shop's token.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);

            Item item = new Item();
            return item.UploadEditItemPic(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 修改商品状态
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadEditItemStateResponse UploadEditItemState(UploadEditItemStateRequest request, int shopId)
        {
            Sys_shop shop =_shopDataDao.GetShopById(shopId);
            // The state change is stamped the same way and sent with the shop's token.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);

            Item item = new Item();
            return item.UploadEditItemState(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 2.2.4.1.1	拉取卖家商品列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SellerSearchItemListResponse GetSellerSearchItemList(SellerSearchItemListRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // The list request is stamped with the shop's seller id, so the list asked for is the
            // shop's own items.
            request.DTO.SellerUin = DataConvert.ToLong(shop.Username);

            Item item = new Item();
            return item.GetSellerSearchItemList(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 2.2.4.2.1	获取商品详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetItemResponse GetItem(GetItemRequest request)
        {
            Item item = new Item();
            // No shop is loaded here; item details are requested with the token that carries no
            // shop authorization.
            return item.GetItem(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }

        /// <summary>
        /// 2.2.4.2.1	拉取买家商品列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BuyerSearchItemListResponse GetBuyerSearchItemList(BuyerSearchItemListRequest request)
        {
            Item item = new Item();
            // The buyer search is also made without a shop. The Item method it calls is named
            // GetBuyerSearchItemListResponse.
            return item.GetBuyerSearchItemListResponse(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }

        /// <summary>
        /// 2.2.4	批量挂子SKU图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public UploadItemStockImageResponse UploadItemStockImage(UploadItemStockImageRequest request, int shopId)
        {
            // The shop is needed only for the token. No seller id is written, so any ids on the
            // request are sent exactly as the caller set them.
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            Item item = new Item();
            return item.UploadItemStockImage(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }
        #endregion
    }
}
