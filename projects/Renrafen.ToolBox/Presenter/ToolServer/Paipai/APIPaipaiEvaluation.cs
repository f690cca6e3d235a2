/*
 * Adapts IAPIPaipaiEvaluationService to IAPIPaipaiEvaluation by handing each deal-evaluation
 * request and its shop id to the injected service and returning that response unchanged.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    class APIPaipaiEvaluation:IAPIPaipaiEvaluation
    {
        /// <summary>
        /// Only the constructor sets this field. No method checks it for null before calling
        /// through it.
        /// </summary>
        private IAPIPaipaiEvaluationService _service = null;
        public APIPaipaiEvaluation(IAPIPaipaiEvaluationService service)
        {
            _service = service;
        }

        public Open.Paipai.Response.EvaluateDealResponse GetDealDetail(Open.Paipai.Request.EvaluateDealRequest request, int shopId)
        {
            return _service.GetDealDetail(request, shopId);
        }
    }
}
