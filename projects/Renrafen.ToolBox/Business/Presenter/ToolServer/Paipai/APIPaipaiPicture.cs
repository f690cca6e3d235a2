/*
 * Passes Paipai picture requests for a shop to the injected picture service and returns its
 * responses unchanged. These cover image upload, album folder creation and album queries. No
 * checks are made in this class.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍图片实现
    /// </summary>
    internal class APIPaipaiPicture : Tool.IAPIPaipaiPicture
    {
       /// <summary>
       /// Set once by the constructor and used by every method; nothing here replaces it.
       /// </summary>
       private  IService.ToolServer.Paipai.IAPIPaipaiPictureService _aPIPaipaiPictureService = null;

       public APIPaipaiPicture(IService.ToolServer.Paipai.IAPIPaipaiPictureService aPIPaipaiPictureService)
       {
           _aPIPaipaiPictureService = aPIPaipaiPictureService;
       
       }
        public UploadPaiPaiAlbumImageResponse UploadPicture(UploadPaiPaiAlbumImageRequest request, int shopId)
        {
            return _aPIPaipaiPictureService.UploadPicture(request, shopId);
        }

        public CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(CreatePaiPaiAlbumDirRequest request, int shopId)
        {
            return _aPIPaipaiPictureService.CreatePaiPaiAlbumDir(request, shopId);
        }

        public GetAlbumNumByPathResponse GetAlbumNumByPath(GetAlbumNumByPathRequest request, int shopId)
        {

            return _aPIPaipaiPictureService.GetAlbumNumByPath(request, shopId);
        }


        public GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(GetPaiPaiALbumInfoRequest request, int shopId)
        {
            return _aPIPaipaiPictureService.GetPaiPaiALbumInfo(request, shopId);
        }
    }
}
