/*
 * Passes Paipai shop queries to a new Open.Paipai.Business.Shop object on each call: the category
 * list, freight templates and shop info. Every call uses the token made without shop
 * authorization. No method here reads the DAO, so requests go out exactly as the caller built
 * them, including whatever seller id they carry.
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
    /// 拍拍店铺服务接口实现
    /// </summary>
    internal class APIPaipaiShopService : IAPIPaipaiShopService, IServiceBase
    {
        private IShopDataDao _shopDataDao = null;

        public APIPaipaiShopService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }

        #region 2.	店铺节点接口
        /// <summary>
        /// 2.1	店铺节点查询接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ShopCategoryListResponse GetShopCategoryList(ShopCategoryListRequest request)
        { 
            Open.Paipai.Business.Shop shop = new Open.Paipai.Business.Shop();
            // PaipaiBaseDataService builds this same request from the shop's username converted to
            // a number. It then calls the business Shop directly with the same token.
            return shop.GetShopCategoryList(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }

        /// <summary>
        /// 2.1.1	获取全量运费模板接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public FreightListResponse GetFreightList(FreightListRequest request)
        { 
            Open.Paipai.Business.Shop shop = new Open.Paipai.Business.Shop();
            // Freight templates are fetched with the unauthorized token as well, so the seller id
            // must come from the request.
            return shop.GetFreightList(request,PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }
         

        /// <summary>
        /// 2.1.6	拉取店铺信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetShopInfoResponse GetShopInfo(GetShopInfoRequest request)
        { 
            Open.Paipai.Business.Shop shop = new Open.Paipai.Business.Shop();
            // Shop info is likewise requested without loading a local shop record.
            return shop.GetShopInfo(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }
        #endregion
    }
}
