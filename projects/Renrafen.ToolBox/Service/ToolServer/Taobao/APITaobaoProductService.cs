//公用
using Renrafen.ToolBox.Common;
//实体
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.SorterModel;
using Renrafen.ToolBox.DbEntity.ToolServer;
//EF
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer.Taobao;

using Renrafen.CommonUtil;

using log4net;


namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// 淘宝产品接口（taobao.product.*）
    /// </summary>
    class APITaobaoProductService : IAPITaobaoProductService, IServiceBase
    {
        /// <summary>
        /// Each product method here uses the one-argument client and passes request and response
        /// through unchanged.
        /// </summary>
        public Top.Api.Response.ProductAddResponse ProductAdd(Top.Api.Request.ProductAddRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// Unlike the item and picture uploads, this image upload does not pass the five-argument
        /// flag set.
        /// </summary>
        public Top.Api.Response.ProductImgUploadResponse ProductImgUpload(Top.Api.Request.ProductImgUploadRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// Same one-argument client as ProductImgUpload, for property images.
        /// </summary>
        public Top.Api.Response.ProductPropimgUploadResponse ProductPropimgUpload(Top.Api.Request.ProductPropimgUploadRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }
    }
}
