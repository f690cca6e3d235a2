/*
 * Exposes Paipai album operations for a local shop: uploading an image, creating a folder,
 * querying a folder's images and looking up album info by item code. Every method follows the same
 * path. It loads the shop through the injected shop-data DAO, builds a fresh Album client and
 * obtains a token for that shop from PaiPaiTokenGetter. It then passes the caller's request and
 * the token straight through and returns the platform response unchanged.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Service.ToolServer.Paipai;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍图片管理
    /// </summary>
    class APIPaipaiPictureService : IAPIPaipaiPictureService, IServiceBase
    {
        /// <summary>
        /// Supplied by the constructor and used only to turn a shop ID into a shop record.
        /// </summary>
        IShopDataDao _shopDataDao = null;

        /// <summary>
        /// 拍拍图片管理
        /// </summary>
        public APIPaipaiPictureService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="request">上传请求实体</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        public UploadPaiPaiAlbumImageResponse UploadPicture(UploadPaiPaiAlbumImageRequest request, int shopId)
        {
            Sys_shop sysShop = _shopDataDao.GetShopById(shopId);
            Open.Paipai.Business.Album album = new Open.Paipai.Business.Album();
            // The token is requested again on every call; nothing is cached in this class.
            PaiPaiToken paiPaiToken = PaiPaiTokenGetter.GetPaiPaiToken(sysShop);
            return album.UploadPaiPaiAlbumImage(request, paiPaiToken);
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="request">创建文件夹请求实体</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        public CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(CreatePaiPaiAlbumDirRequest request, int shopId)
        {
            Sys_shop sysShop = _shopDataDao.GetShopById(shopId);
            Open.Paipai.Business.Album album = new Open.Paipai.Business.Album();
            // Same flow as UploadPicture; the request object is forwarded without changes.
            PaiPaiToken paiPaiToken = PaiPaiTokenGetter.GetPaiPaiToken(sysShop);
            return album.CreatePaiPaiAlbumDir(request, paiPaiToken);
        }

        /// <summary>
        /// 查询文件夹下的图片
        /// </summary>
        /// <param name="request">查询文件夹请求实体</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        public GetAlbumNumByPathResponse GetAlbumNumByPath(GetAlbumNumByPathRequest request, int shopId)
        {
            Sys_shop sysShop = _shopDataDao.GetShopById(shopId);
            Open.Paipai.Business.Album album = new Open.Paipai.Business.Album();
            // Folder contents come back in the platform's response type; no paging or filtering is
            // added here.
            PaiPaiToken paiPaiToken = PaiPaiTokenGetter.GetPaiPaiToken(sysShop);
            return album.GetAlbumNumByPath(request, paiPaiToken);
        }

        /// <summary>
        /// 根据商品Code查询图片
        /// </summary>
        /// <param name="request">商品code和店铺ID信息</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        public GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(GetPaiPaiALbumInfoRequest request, int shopId)
        {
            Sys_shop sysShop = _shopDataDao.GetShopById(shopId);
            Open.Paipai.Business.Album album = new Open.Paipai.Business.Album();
            PaiPaiToken paiPaiToken = PaiPaiTokenGetter.GetPaiPaiToken(sysShop);
            return album.GetPaiPaiALbumInfo(request, paiPaiToken);
        }
    }
}
