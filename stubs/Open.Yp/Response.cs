// Stand-in for the Yupoo photo-album client SDK (Open.Yp): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Open.Yp.Response
{
    /// <summary>Album</summary>
    public class Album
    {
        /// <summary>相册标识</summary>
        public string Id { get; set; }

        /// <summary>相册标题</summary>
        public string Title { get; set; }
    }

    /// <summary>相册列表结果</summary>
    public class AlbumListResult
    {
        /// <summary>相册</summary>
        public List<Album> AlbumList { get; set; }
    }

    /// <summary>授权结果</summary>
    public class YpAuthInfo
    {
        /// <summary>授权令牌</summary>
        public string Token { get; set; }

        /// <summary>授权的用户</summary>
        public YpUser User { get; set; }
    }

    /// <summary>用户</summary>
    public class YpUser
    {
        /// <summary>用户标识</summary>
        public string Id { get; set; }

        /// <summary>用户名</summary>
        public string UserName { get; set; }
    }

    /// <summary>YpAlbumsCreateResponse</summary>
    public class YpAlbumsCreateResponse : Open.Yp.Response.YpResponse
    {
    }

    /// <summary>YpAlbumsDeleteResponse</summary>
    public class YpAlbumsDeleteResponse : Open.Yp.Response.YpResponse
    {
    }

    /// <summary>YpAlbumsGetListResponse</summary>
    public class YpAlbumsGetListResponse : Open.Yp.Response.YpResponse
    {
        /// <summary>相册列表结果</summary>
        public AlbumListResult Result { get; set; }
    }

    /// <summary>YpAuthGetFrobResponse</summary>
    public class YpAuthGetFrobResponse : Open.Yp.Response.YpResponse
    {
        /// <summary>授权码</summary>
        public string Frob { get; set; }
    }

    /// <summary>YpAuthGetTokenResponse</summary>
    public class YpAuthGetTokenResponse : Open.Yp.Response.YpResponse
    {
        /// <summary>授权结果</summary>
        public YpAuthInfo Auth { get; set; }
    }

    /// <summary>YpPeopleGetUploadStatusResponse</summary>
    public class YpPeopleGetUploadStatusResponse : Open.Yp.Response.YpResponse
    {
    }

    /// <summary>YpPhotosDeleteResponse</summary>
    public class YpPhotosDeleteResponse : Open.Yp.Response.YpResponse
    {
    }

    /// <summary>YpPhotosSearchResponse</summary>
    public class YpPhotosSearchResponse : Open.Yp.Response.YpResponse
    {
    }

    /// <summary>YpUploadResponse</summary>
    public class YpUploadResponse : Open.Yp.Response.YpResponse
    {
    }
}
