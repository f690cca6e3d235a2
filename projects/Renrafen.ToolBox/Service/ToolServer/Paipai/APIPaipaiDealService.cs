/*
 * Passes Paipai trade and logistics calls through for a shop known only by its local id. Each
 * method loads the shop record with the injected DAO and writes the shop's username into the
 * request as the seller or user id. It then hands the request, with a token built from that same
 * shop, to a new Deal or Wuliu object and returns the response unchanged. Nothing is cached
 * between calls, so every call reads the shop again.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Business;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍平台下载服务接口实现
    /// </summary>
    internal class APIPaipaiDealService : IAPIPaipaiDealService, IServiceBase
    {
        /// <summary>
        /// Shop lookup used by every method; it is set once in the constructor and never replaced.
        /// </summary>
        private IShopDataDao _shopDataDao = null;

        public APIPaipaiDealService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }
         

        # region 2.交易API

        /// <summary>
        /// 3.2.1获取拍拍订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DealDetailResponse GetDealDetail(DealDetailRequest request, int shopId)
        { 
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // Overwrites any seller id the caller put in the request, so the call always acts for
            // the shop's own account. The token in the next step comes from the same shop record,
            // which keeps the id and the token matched.
            request.SellerUin = DataConvert.ToLong( shop.Username);

            Deal deal = new Deal();
            // A new Deal is made for each call; no client object is shared between calls or
            // threads.
            return deal.GetDealDetail(request, PaiPaiTokenGetter.GetPaiPaiToken(shop)); 
        }


        /// <summary>
        /// 3.1.1搜索订单列表(新接口，强烈建议使用)
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SellerSearchDealListResponse SellerSearchDealList(SellerSearchDealListRequest request, int shopId)
        { 
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // Same stamping as in GetDealDetail, so the search is always made under the shop's own
            // seller id.
            request.SellerUin = DataConvert.ToLong(shop.Username);

            Deal deal = new Deal();
            return deal.SellerSearchDealList(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 3.2.2订单留言信息查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(SellerGetLeaveWordFromDealRequest request, int shopId)
        { 
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            request.SellerUin = DataConvert.ToLong(shop.Username);

            Deal deal = new Deal();
            return deal.SellerGetLeaveWordFromDeal(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 3.1.1订单退款详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(GetDealRefundDetailInfoRequest request, int shopId)
        { 
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // The refund query takes the shop's id in UserUin rather than SellerUin, unlike the
            // other trade requests in this class.
            request.UserUin = DataConvert.ToLong(shop.Username);

            Deal deal = new Deal();
            return deal.GetDealRefundDetailInfo(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 3.2.1更新订单发货状态
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SellerConsignDealItemResponse GetSellerConsignDealItemResponse(SellerConsignDealItemRequest request, int shopId)
        { 
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // The consign request carries the shop's seller id, so the shipping update is sent
            // under that account.
            request.SellerUin = DataConvert.ToLong(shop.Username);

            Deal deal = new Deal();
            return deal.GetSellerConsignDealItemResponse(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        /// <summary>
        /// 3.1.1修改订单备注
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ModifySellerNoteResponse ModifySellerNote(ModifySellerNoteRequest request, int shopId)
        { 
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // The seller id is stamped here too, and the note change is sent with the shop's own
            // token.
            request.SellerUin = DataConvert.ToLong(shop.Username);

            Deal deal = new Deal();
            return deal.ModifySellerNote(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }

        #endregion

        #region 8.2	物流接口
        /// <summary>
        /// GetWuliuAddress请求，每次都向服务器发送物流地址请求，
        /// 不使用本地缓存，以便拍拍后台修改了商家的地址后能使用最新的地址。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public GetWuliuAddressResponse GetWuliuAddress(GetWuliuAddressRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // Unlike the trade methods, UserUin here takes the username string as it is, with no
            // conversion to a number.
            request.UserUin = shop.Username;

            Wuliu wuliu = new Wuliu();
            // The Wuliu method called is GetWuliuAddressList, although this service exposes it as
            // GetWuliuAddress.
            return wuliu.GetWuliuAddressList(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }
        #endregion
    }
}
