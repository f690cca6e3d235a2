// Stand-in for the Yupoo photo-album client SDK (Open.Yp): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Open.Yp.Request
{
    /// <summary>YpAlbumsCreateRequest</summary>
    public class YpAlbumsCreateRequest
    {
        /// <summary>Title</summary>
        public string Title { get; set; }
    }

    /// <summary>YpAlbumsDeleteRequest</summary>
    public class YpAlbumsDeleteRequest
    {
    }

    /// <summary>YpAlbumsGetListRequest</summary>
    public class YpAlbumsGetListRequest
    {
        /// <summary>Per_Page</summary>
        public string Per_Page { get; set; }
        
        /// <summary>User_Id</summary>
        public object User_Id { get; set; }
    }

    /// <summary>YpAuthGetFrobRequest</summary>
    public class YpAuthGetFrobRequest
    {
    }

    /// <summary>YpAuthGetTokenRequest</summary>
    public class YpAuthGetTokenRequest
    {
        /// <summary>Frob</summary>
        public object Frob { get; set; }
    }

    /// <summary>YpPeopleGetUploadStatusRequest</summary>
    public class YpPeopleGetUploadStatusRequest
    {
    }

    /// <summary>YpPhotosDeleteRequest</summary>
    public class YpPhotosDeleteRequest
    {
    }

    /// <summary>YpPhotosSearchRequest</summary>
    public class YpPhotosSearchRequest
    {
    }

    /// <summary>YpUploadRequest</summary>
    public class YpUploadRequest
    {
    }
}
