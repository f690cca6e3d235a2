using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.Business.IService.ToolServer.Paipai
{
    /// <summary>
    /// Contract for album calls: upload a picture, create an album, resolve an album number from a
    /// path, and read album info. Every call is scoped to shopId. Per its own doc comment, album
    /// info lookups answering ret=1156 are to be called again.
    /// </summary>
    interface IAPIPaipaiPictureService: IServiceBase
    {
        #region 拍拍相册相关

        /// <summary>
        /// 拍拍上传图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        Open.Paipai.Response.UploadPaiPaiAlbumImageResponse UploadPicture(Open.Paipai.Request.UploadPaiPaiAlbumImageRequest request, int shopId);

        /// <summary>
        /// 拍拍创建相册
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        Open.Paipai.Response.CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(Open.Paipai.Request.CreatePaiPaiAlbumDirRequest request, int shopId);

        /// <summary>
        /// 拍拍通过路径获取相册编号
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Open.Paipai.Response.GetAlbumNumByPathResponse GetAlbumNumByPath(Open.Paipai.Request.GetAlbumNumByPathRequest request, int shopId);

        /// <summary>
        /// 拍拍查询相册信息,如果返回的是ret=1156，重新调用该接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Open.Paipai.Response.GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(Open.Paipai.Request.GetPaiPaiALbumInfoRequest request, int shopId);

        #endregion

    }
}
