using BeltaRel.Request.Imgzone;
using BeltaRel.Response.Imgzone;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Jd
{
    /// <summary>
    /// Wraps the JD image zone API, with categories, pictures and space usage handled per shop.
    /// </summary>
    interface IAPIJdPictureService : IServiceBase
    {
        #region 类目管理
        /// <summary>
        /// 类目添加
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        ImgzoneCategoryAddResponse ImgzoneCategoryAdd(ImgzoneCategoryAddRequest request,int shopId);

        /// <summary>
        /// 类目修改
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        ImgzoneCategoryUpdateResponse ImgzoneCategoryUpdate(ImgzoneCategoryUpdateRequest request, int shopId);

        /// <summary>
        /// 查询类目
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        ImgzoneCategoryQueryResponse ImgzoneCategoryQuery(ImgzoneCategoryQueryRequest request, int shopId);
        #endregion

        #region 图片管理
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        ImgzonePictureUploadResponse ImgzonePictureUpload(ImgzonePictureUploadRequest request, int shopId);

        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        ImgzonePictureDeleteResponse ImgzonePictureDelete(ImgzonePictureDeleteRequest request, int shopId);

        /// <summary>
        /// 修改图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        ImgzonePictureUpdateResponse ImgzonePictureUpdate(ImgzonePictureUpdateRequest request, int shopId);

        /// <summary>
        /// 替换图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        ImgzonePictureReplaceResponse ImgzonePictureReplace(ImgzonePictureReplaceRequest request, int shopId);

        /// <summary>
        /// 查询图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        ImgzonePictureQueryResponse ImgzonePictureQuery(ImgzonePictureQueryRequest request, int shopId);

        /// <summary>
        /// 图片引用查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        ImgzonePictureIsreferencedResponse ImgzonePictureIsreferenced(ImgzonePictureIsreferencedRequest request, int shopId);
        #endregion

        #region 图片空间管理
        /// <summary>
        /// 查询用户图片空间尺寸
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        ImgzoneUserinfoQueryResponse ImgzoneUserinfoQuery(ImgzoneUserinfoQueryRequest request, int shopId);
        #endregion
    }
}
