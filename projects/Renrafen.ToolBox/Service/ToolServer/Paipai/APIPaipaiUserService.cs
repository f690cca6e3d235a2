/*
 * Passes Paipai user queries to a new User object on each call: the receiver address list and user
 * detail. Each method loads the shop by id through the injected DAO only to build the token.
 * Unlike the trade and item services, it writes no seller id into the request, so the request is
 * sent as the caller built it.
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
    /// 拍拍用户类
    /// </summary>
    internal class APIPaipaiUserService : IAPIPaipaiUserService, IServiceBase
    {
        private IShopDataDao _shopDataDao = null;

        public APIPaipaiUserService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }

        #region 4.用户API

        /// <summary>
        /// 拉取收货地址
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ReceiverAddressListResponse GetReceiverAddressList(ReceiverAddressListRequest request, int shopId)
        { 
            Sys_shop shop = _shopDataDao.GetShopById(shopId);

            User user = new User();
            // The response is returned as received, so the caller must check it for platform
            // errors.
            return user.GetReceiverAddressList(request, PaiPaiTokenGetter.GetPaiPaiToken(shop)); 
        }


        /// <summary>
        /// 获取用户详细资料。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public GetUserDetailInfoResponse GetUserDetailInfo(GetUserDetailInfoRequest request, int shopId)
        { 
            Sys_shop shop = _shopDataDao.GetShopById(shopId); 

            User user = new User();
            // Same pattern as above: the shop record serves only to build the token.
            return user.GetUserDetailInfo(request, PaiPaiTokenGetter.GetPaiPaiToken(shop)); 
        }
        #endregion
         
    }
}
