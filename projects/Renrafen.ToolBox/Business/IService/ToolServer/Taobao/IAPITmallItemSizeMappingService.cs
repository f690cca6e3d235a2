/*
 * Declares size mapping template calls on Top.Api types. Each takes a request object and an int
 * shopId and returns the matching response.
 */
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Taobao
{
    /// <summary>
    /// Extends Common.IServiceBase like the other service contracts.
    /// </summary>
    internal interface IAPITmallItemSizeMappingService : Common.IServiceBase
    {
        /// <summary>
        /// 查看商品尺码映射模板列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Top.Api.Response.TmallItemSizemappingTemplatesListResponse TmallItemSizemappingTemplatesList(Top.Api.Request.TmallItemSizemappingTemplatesListRequest request, int shopId);


        /// <summary>
        /// 查看尺码表信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Top.Api.Response.TmallItemSizemappingTemplateGetResponse TmallItemSizemappingTemplateGet(Top.Api.Request.TmallItemSizemappingTemplateGetRequest request, int shopId);

        /// <summary>
        /// Delete, update and create join the list and get calls above, giving list, read, delete,
        /// update and create operations, each with its own request and response pair.
        /// </summary>
        Top.Api.Response.TmallItemSizemappingTemplateDeleteResponse TmallItemSizemappingTemplateDelete(Top.Api.Request.TmallItemSizemappingTemplateDeleteRequest request, int shopId);

        Top.Api.Response.TmallItemSizemappingTemplateUpdateResponse TmallItemSizemappingTemplateUpdate(Top.Api.Request.TmallItemSizemappingTemplateUpdateRequest request, int shopId);

        Top.Api.Response.TmallItemSizemappingTemplateCreateResponse TmallItemSizemappingTemplateCreate(Top.Api.Request.TmallItemSizemappingTemplateCreateRequest request, int shopId);
    }
}
