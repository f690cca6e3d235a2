/*
 * Forwards image-space requests for one shop to a client from DefaultJdClientFactory. These cover
 * picture categories (add, update, query), pictures (upload, delete, update, replace, query,
 * reference check) and user info. Every method tries up to three clients in turn:
 * GetClient(shopId, true, false), then GetClient(shopId, true, true), then the one-argument
 * GetClient(shopId). It moves on only while the response is null or has IsError set. No state is
 * kept between calls, so each call asks the factory afresh. The third response is returned without
 * any check, so callers must test it for null and IsError themselves.
 */
using Renrafen.ToolBox.IService.ToolServer.Jd;
using Renrafen.ToolBox.Service.ToolServer.Jd;
using Renrafen.ToolBox.Common;
using BeltaRel.Request.Imgzone;
using Renrafen.ToolBox.Unity;
using BeltaRel.Response.Imgzone;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Jd
{
    /// <summary>
    /// Holds no state and implements IAPIJdPictureService. Its ten methods differ only in their
    /// request and response types, so any change to the fallback order has to be made in each of
    /// them.
    /// </summary>
    class APIJdPictureService : IAPIJdPictureService
    {
        public ImgzoneCategoryAddResponse ImgzoneCategoryAdd(ImgzoneCategoryAddRequest request, int shopId)
        {
            // The first attempt uses the flags true, false. A non-null response without IsError is
            // returned at once, and the later clients are never requested.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            // A null response and an error response are treated alike: either one sends the call
            // on to the next client.
            if (_rev == null || _rev.IsError)
            {
                // The second attempt changes only the last flag to true and passes the same
                // request instance again.
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    // The last resort uses the factory's one-argument overload. Its response,
                    // whether null, an error or a success, goes straight back to the caller.
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
            }
            // This is reached only with a usable response from the first or the second client.
            return _rev;
        }

        public ImgzoneCategoryUpdateResponse ImgzoneCategoryUpdate(ImgzoneCategoryUpdateRequest request, int shopId)
        {
            // Worked case: the first response has IsError set and the second succeeds, so the
            // factory is called twice and the second response is returned.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
            }
            return _rev;
        }

        public ImgzoneCategoryQueryResponse ImgzoneCategoryQuery(ImgzoneCategoryQueryRequest request, int shopId)
        {
            // A query can end with three factory calls and three executions of the same request
            // when the first two responses are both null or errors.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
               
            }
            return _rev;
        }

        public ImgzonePictureUploadResponse ImgzonePictureUpload(ImgzonePictureUploadRequest request, int shopId)
        {
            // The same upload request instance, with whatever content it carries, is executed
            // again on each fallback attempt.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
            }
            return _rev;
        }

        public ImgzonePictureDeleteResponse ImgzonePictureDelete(ImgzonePictureDeleteRequest request, int shopId)
        {
            // A delete follows the same cascade. A failure at every stage returns the third
            // client's error response rather than throwing here.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
            }

            return _rev;
        }

        public ImgzonePictureUpdateResponse ImgzonePictureUpdate(ImgzonePictureUpdateRequest request, int shopId)
        {
            // This uses the same three-client order as the other methods, with the same null and
            // IsError test between steps.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
            }
            return _rev;
        }

        public ImgzonePictureReplaceResponse ImgzonePictureReplace(ImgzonePictureReplaceRequest request, int shopId)
        {
            // A replace that fails on the first client is re-sent unchanged to the second and then
            // the third.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
            }
            return _rev;
        }

        public ImgzonePictureQueryResponse ImgzonePictureQuery(ImgzonePictureQueryRequest request, int shopId)
        {
            // The picture query uses the same cascade. The caller sees only the response that
            // ended it, not the earlier failed ones.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
            }
            
            return _rev;
        }

        public ImgzonePictureIsreferencedResponse ImgzonePictureIsreferenced(ImgzonePictureIsreferencedRequest request, int shopId)
        {
            // The reference check falls back through the same three clients when a response is
            // null or has IsError set.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
                
            }
            return _rev;
        }

        public ImgzoneUserinfoQueryResponse ImgzoneUserinfoQuery(ImgzoneUserinfoQueryRequest request, int shopId)
        {
            // The user info query repeats the cascade. A success from any of the first two clients
            // returns immediately.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
                
            }
            // At this point the response came from the first or second client and has already
            // passed the null and IsError test.
            return _rev;
        }
    }
}
