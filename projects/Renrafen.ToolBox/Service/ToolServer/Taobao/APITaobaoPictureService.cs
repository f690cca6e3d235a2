//公用
using Renrafen.ToolBox.Common;
//实体
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.SorterModel;
using Renrafen.ToolBox.DbEntity.ToolServer;
//EF
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer.Taobao;

using log4net;

using Top.Api.Response;
using Top.Api.Request;


namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// Picture calls follow the item service pattern: a client per call from
    /// DefaultTopClientExtendFactory, then ExecuteWithRetry, with exceptions left to the caller.
    /// </summary>
    class APITaobaoPictureService: IAPITaobaoPictureService, IServiceBase
    {

        /// <summary>
        /// 图片上传
        /// </summary>
        /// <param name="request"></param>
        public PictureUploadResponse UploadPicture(PictureUploadRequest request, int shopId)
        {
            // Same flag set as the item image uploads: only the fifth argument is true.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId, false, false, false, true);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 商品图片空间子目录查询
        /// </summary>
        /// <param name="request"></param>
        public PictureCategoryGetResponse GetPictureCategory(PictureCategoryGetRequest request, int shopId)
        {
            // A category query needs no flags, so the one-argument overload is used.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }

    }
}
