/*
 * Passes Paipai SPU lookups to a new Spu object on each call, either for a single SPU or as a
 * keyword search. Both use the token made without shop authorization. The request goes out as the
 * caller built it, and the response is returned unchanged.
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
    /// 拍拍SPU
    /// </summary>
    internal class APIPaipaiSpuService : IAPIPaipaiSpuService, IServiceBase
    {
        private IShopDataDao _shopDataDao = null;

        public APIPaipaiSpuService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }

        #region spu接口
        /// <summary>
        /// 获取单个spu的具体信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetSpuResponse GetSpu(GetSpuRequest request)
        {
            Spu spu = new Spu(); 
            // A new Spu is created for each call, so nothing is shared between calls.
            return spu.GetSpu(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }

        /// <summary>
        /// 通过spu的关键词，获取spu列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(FindSpuListBySpuInfoRequest request)
        {
            Spu spu = new Spu( );
            return spu.FindSpuListBySpuInfo(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());
        }
        #endregion
    }
}
