/*
 * Exposes Tmall size-mapping template operations (list, get, create, update, delete) as thin
 * pass-throughs to the Taobao TOP API for one shop. Each method takes a client for shopId from
 * DefaultTopClientExtendFactory and returns ExecuteWithRetry's response unchanged. Nothing here
 * inspects errors or renews tokens, so callers must check each response for errors themselves.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.Taobao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Taobao
{
    class APITmallItemSizeMappingService : IAPITmallItemSizeMappingService, IServiceBase
    {
        /// <summary>
        /// 查询码段对照列表
        /// </summary>
        public TmallItemSizemappingTemplatesListResponse TmallItemSizemappingTemplatesList(TmallItemSizemappingTemplatesListRequest request, int shopId)
        {
            // No null or error check is made here. Whatever ExecuteWithRetry returns, including an
            // error response, goes straight back to the caller.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取单条码段对照
        /// </summary>
        public TmallItemSizemappingTemplateGetResponse TmallItemSizemappingTemplateGet(TmallItemSizemappingTemplateGetRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 删除单条码段对照
        /// </summary>
        public TmallItemSizemappingTemplateDeleteResponse TmallItemSizemappingTemplateDelete(TmallItemSizemappingTemplateDeleteRequest request, int shopId)
        {
            // Any resend of the delete is decided inside ExecuteWithRetry; this method sends it
            // only once.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 修改码段对照信息
        /// </summary>
        public TmallItemSizemappingTemplateUpdateResponse TmallItemSizemappingTemplateUpdate(TmallItemSizemappingTemplateUpdateRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 新增单条码段对照
        /// </summary>
        public TmallItemSizemappingTemplateCreateResponse TmallItemSizemappingTemplateCreate(TmallItemSizemappingTemplateCreateRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }
    }
}
