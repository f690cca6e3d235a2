/*
 * Forwards Tmall size-mapping template calls (list, get, create, update, delete), each with a
 * shopId, to IAPITmallItemSizeMappingService and returns its response unchanged.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Business.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Taobao
{
    class APITmallItemSizeMapping : IAPITmallItemSizeMapping
    {
        /// <summary>
        /// Assigned once by the constructor. A null service is not caught here and fails on the
        /// first call.
        /// </summary>
        private IAPITmallItemSizeMappingService _aPITmallItemSizeMappingService = null;
        public APITmallItemSizeMapping(IAPITmallItemSizeMappingService aPITmallItemSizeMappingService)
        {
            _aPITmallItemSizeMappingService = aPITmallItemSizeMappingService;
        }
        /// <summary>
        /// Listing and the single-template get are reads. The delete, update and create methods
        /// below change templates but use the same one-line pass-through, with no confirmation or
        /// checks of their own.
        /// </summary>
        public TmallItemSizemappingTemplatesListResponse TmallItemSizemappingTemplatesList(TmallItemSizemappingTemplatesListRequest request, int shopId)
        {
            return _aPITmallItemSizeMappingService.TmallItemSizemappingTemplatesList(request,shopId);
        }

        public TmallItemSizemappingTemplateGetResponse TmallItemSizemappingTemplateGet(TmallItemSizemappingTemplateGetRequest request, int shopId)
        {
            return _aPITmallItemSizeMappingService.TmallItemSizemappingTemplateGet(request,shopId);
        }

        /// <summary>
        /// Whether the delete took effect can be read only from the returned response, which this
        /// method does not inspect.
        /// </summary>
        public TmallItemSizemappingTemplateDeleteResponse TmallItemSizemappingTemplateDelete(TmallItemSizemappingTemplateDeleteRequest request, int shopId)
        {
            return _aPITmallItemSizeMappingService.TmallItemSizemappingTemplateDelete(request,shopId);
        }

        public TmallItemSizemappingTemplateUpdateResponse TmallItemSizemappingTemplateUpdate(TmallItemSizemappingTemplateUpdateRequest request, int shopId)
        {
            return _aPITmallItemSizeMappingService.TmallItemSizemappingTemplateUpdate(request,shopId);
        }

        public TmallItemSizemappingTemplateCreateResponse TmallItemSizemappingTemplateCreate(TmallItemSizemappingTemplateCreateRequest request, int shopId)
        {
            return _aPITmallItemSizeMappingService.TmallItemSizemappingTemplateCreate(request,shopId);
        }
    }
}
