/*
 * Fetches Paipai evaluation data for a shop known by its local id. The shop is loaded through the
 * injected DAO, its username becomes the request's seller id, and a new Evaluation object is
 * called with a token built from that shop.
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
    /// 拍拍评价信息下载服务接口实现
    /// </summary>
    internal class APIPaipaiEvaluationService : IAPIPaipaiEvaluationService, IServiceBase
    {
        private IShopDataDao _shopDataDao = null;

        public APIPaipaiEvaluationService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }

        #region 3.	评价API

        /// <summary>
        /// 获评价信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public EvaluateDealResponse GetDealDetail(EvaluateDealRequest request, int shopId)
        {
            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // Any seller id already on the request is replaced, so results are for this shop only.
            request.SellerUin = DataConvert.ToLong(shop.Username);

            Evaluation evaluation = new Evaluation();
            return evaluation.GetDealDetail(request, PaiPaiTokenGetter.GetPaiPaiToken(shop));
        }
        #endregion
    }
}
