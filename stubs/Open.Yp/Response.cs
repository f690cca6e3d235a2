// Stand-in for the Yupoo photo-album client SDK (Open.Yp): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Open.Yp.Response
{
    /// <summary>Album</summary>
    public class Album
    {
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
    }

    /// <summary>YpAuthGetFrobResponse</summary>
    public class YpAuthGetFrobResponse : Open.Yp.Response.YpResponse
    {
    }

    /// <summary>YpAuthGetTokenResponse</summary>
    public class YpAuthGetTokenResponse : Open.Yp.Response.YpResponse
    {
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
