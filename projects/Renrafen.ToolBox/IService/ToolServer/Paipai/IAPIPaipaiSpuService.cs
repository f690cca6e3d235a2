/*
 * Declares two SPU reads, one for a single SPU and one batch lookup. Both take only a request
 * object, with no shopId argument.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    interface IAPIPaipaiSpuService : IServiceBase
    {
        /// <summary>
        /// 获取SPU数据
        /// </summary>
        GetSpuResponse GetSpu(GetSpuRequest request);
        /// <summary>
        /// 批量查询SPU数据
        /// </summary>
        FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(FindSpuListBySpuInfoRequest request);
    }
}
