/*
 * Carries out Yupoo photo and album operations. Each call first gets the shared token from
 * YupooTokenGetter, which may validate a stored token, run authorisation or load albums on first
 * use. It then hands the request and token to a new SDK business object and returns that object's
 * response unchanged.
 */
using System.Collections.Generic;
using Open.Yp.Response;
using Open.Yp.Business;
using Open.Yp.Request;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    class APIYupoo : Tool.IAPIYupoo
    {
        /// <summary>
        /// 又拍图片上传
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <returns>响应结果</returns>
        public YpUploadResponse YpUploadPhoto(YpUploadRequest request)
        {
            // Getting the token before each request means the first call in the process pays for
            // validation or authorisation, while later calls reuse the cached token.
            YpToken token = YupooTokenGetter.GetYpToken();

            YpUpload business = new YpUpload();
            return business.YpUploadPhoto(request, token);
        }

        /// <summary>
        /// 又拍图片删除
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <returns>响应结果</returns>
        public YpPhotosDeleteResponse YpPhotosDelete(YpPhotosDeleteRequest request)
        {
            YpToken token = YupooTokenGetter.GetYpToken();

            YpPhoto business = new YpPhoto();
            return business.YpPhotosDelete(request, token);
        }

        /// <summary>
        /// 图片搜索
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public YpPhotosSearchResponse YpPhotosSearch(YpPhotosSearchRequest request)
        {
            YpToken token = YupooTokenGetter.GetYpToken();

            YpPhoto business = new YpPhoto();
            return business.YpPhotosSearch(request, token);
        }

        /// <summary>
        /// 创建相册
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <returns>响应结果</returns>
        public YpAlbumsCreateResponse YpAlbumsCreate(YpAlbumsCreateRequest request)
        {
            YpToken token = YupooTokenGetter.GetYpToken();

            YpAlbums business = new YpAlbums();
            return business.YpAlbumsCreate(request, token);
        }

        /// <summary>
        /// 删除相册
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <returns>响应结果</returns>
        public YpAlbumsDeleteResponse YpAlbumsDelete(YpAlbumsDeleteRequest request)
        {
            YpToken token = YupooTokenGetter.GetYpToken();

            YpAlbums business = new YpAlbums();
            return business.YpAlbumsDelete(request, token);
        }


        /// <summary>
        /// 获取相册列表
        /// </summary>
        /// <returns>相册列表</returns>
        public List<Album> YpAlbumsGetList()
        {
            YpToken token = YupooTokenGetter.GetYpToken();
            // The token is fetched only for its side effect: the first successful fetch downloads
            // the album list, creating a default album if the server reports none, so AlbumList is
            // filled before it is returned. If no token with a value was obtained, the list stays
            // as it was, empty at start.
            return YupooTokenGetter.AlbumList;            
        }
    }
}
