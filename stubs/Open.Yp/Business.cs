// Stand-in for the Yupoo photo-album client SDK (Open.Yp): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Open.Yp.Business
{
    /// <summary>YpAlbums</summary>
    public class YpAlbums
    {
        /// <summary>YpAlbumsCreate</summary>
        public Open.Yp.Response.YpAlbumsCreateResponse YpAlbumsCreate(Open.Yp.Request.YpAlbumsCreateRequest request, YpToken token)
        {
            return YpSender.Send<Open.Yp.Response.YpAlbumsCreateResponse>("YpAlbumsCreate", request, token);
        }
        
        /// <summary>YpAlbumsDelete</summary>
        public Open.Yp.Response.YpAlbumsDeleteResponse YpAlbumsDelete(Open.Yp.Request.YpAlbumsDeleteRequest request, YpToken token)
        {
            return YpSender.Send<Open.Yp.Response.YpAlbumsDeleteResponse>("YpAlbumsDelete", request, token);
        }
        
        /// <summary>YpAlbumsGetList</summary>
        public Open.Yp.Response.YpAlbumsGetListResponse YpAlbumsGetList(Open.Yp.Request.YpAlbumsGetListRequest request, YpToken token)
        {
            return YpSender.Send<Open.Yp.Response.YpAlbumsGetListResponse>("YpAlbumsGetList", request, token);
        }
    }

    /// <summary>YpAuth</summary>
    public class YpAuth
    {
        /// <summary>YpAuthGetFrob</summary>
        public Open.Yp.Response.YpAuthGetFrobResponse YpAuthGetFrob(Open.Yp.Request.YpAuthGetFrobRequest request, YpToken token)
        {
            return YpSender.Send<Open.Yp.Response.YpAuthGetFrobResponse>("YpAuthGetFrob", request, token);
        }

        /// <summary>YpAuthGetToken</summary>
        public Open.Yp.Response.YpAuthGetTokenResponse YpAuthGetToken(Open.Yp.Request.YpAuthGetTokenRequest request, YpToken token)
        {
            return YpSender.Send<Open.Yp.Response.YpAuthGetTokenResponse>("YpAuthGetToken", request, token);
        }
    }

    /// <summary>YpPeople</summary>
    public class YpPeople
    {
        /// <summary>YpPeopleGetUploadStatus</summary>
        public Open.Yp.Response.YpPeopleGetUploadStatusResponse YpPeopleGetUploadStatus(Open.Yp.Request.YpPeopleGetUploadStatusRequest request, YpToken token)
        {
            return YpSender.Send<Open.Yp.Response.YpPeopleGetUploadStatusResponse>("YpPeopleGetUploadStatus", request, token);
        }
    }

    /// <summary>YpPhoto</summary>
    public class YpPhoto
    {
        /// <summary>YpPhotosDelete</summary>
        public Open.Yp.Response.YpPhotosDeleteResponse YpPhotosDelete(Open.Yp.Request.YpPhotosDeleteRequest request, YpToken token)
        {
            return YpSender.Send<Open.Yp.Response.YpPhotosDeleteResponse>("YpPhotosDelete", request, token);
        }
        
        /// <summary>YpPhotosSearch</summary>
        public Open.Yp.Response.YpPhotosSearchResponse YpPhotosSearch(Open.Yp.Request.YpPhotosSearchRequest request, YpToken token)
        {
            return YpSender.Send<Open.Yp.Response.YpPhotosSearchResponse>("YpPhotosSearch", request, token);
        }
    }

    /// <summary>YpToken</summary>
    public class YpToken
    {
        /// <summary>应用键</summary>
        public string AppKey { get; set; }
        
        /// <summary>应用密钥</summary>
        public string AppSecret { get; set; }
        
        /// <summary>授权令牌</summary>
        public string Token { get; set; }
        
        /// <summary>用户标识</summary>
        public string UserId { get; set; }
    }

    /// <summary>YpUpload</summary>
    public class YpUpload
    {
        /// <summary>YpUploadPhoto</summary>
        public Open.Yp.Response.YpUploadResponse YpUploadPhoto(Open.Yp.Request.YpUploadRequest request, YpToken token)
        {
            return YpSender.Send<Open.Yp.Response.YpUploadResponse>("YpUploadPhoto", request, token);
        }
    }
}
