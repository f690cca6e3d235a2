/*
 * Manages a shop's image space: image categories (add, update, query), pictures (upload, delete,
 * update, replace, query, reference check) and the space's account information. Each method passes
 * its request and shop id straight to one injected picture service and returns the service's
 * response unchanged. The class keeps no state beyond that reference, needs no call order and adds
 * no checks or error handling of its own.
 */
using Renrafen.ToolBox.IService.ToolServer.Jd;
using Renrafen.ToolBox.Tool;
using BeltaRel.Response.Imgzone;
using BeltaRel.Request.Imgzone;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Jd
{
    /// <summary>
    /// Internal, since no access modifier is written, so other assemblies use it through
    /// IAPIJdPicture.
    /// </summary>
    class APIJdPicture : IAPIJdPicture
    {
        private IAPIJdPictureService _aPIJdPictureService = null;
        /// <summary>
        /// The service is stored without a null check, so a null argument fails only when a method
        /// first forwards to it.
        /// </summary>
        public APIJdPicture(IAPIJdPictureService aPIJdPictureService) {
            this._aPIJdPictureService = aPIJdPictureService;
        }
        #region 图片分类服务
        /// <summary>
        /// jingdong.imgzone.category.add
        /// 新建图片分类
        /// 
        /// 新建图片分类
        /// </summary>

        public ImgzoneCategoryAddResponse ImgzoneCategoryAdd(ImgzoneCategoryAddRequest request, int shopId)
        {
            // Category add, update and query are independent calls, and creating a category does
            // not make this class remember its id for later uploads.
            return _aPIJdPictureService.ImgzoneCategoryAdd(request, shopId);
        }

        /// <summary>
        /// jingdong.imgzone.category.update
        /// 修改图片分类
        /// 
        /// 修改图片分类
        /// </summary>

        public ImgzoneCategoryUpdateResponse ImgzoneCategoryUpdate(ImgzoneCategoryUpdateRequest request, int shopId)
        {
            return _aPIJdPictureService.ImgzoneCategoryUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.imgzone.category.query
        /// 查询图片分类
        /// 
        /// 查询图片分类
        /// </summary>

        public ImgzoneCategoryQueryResponse ImgzoneCategoryQuery(ImgzoneCategoryQueryRequest request, int shopId)
        {
            return _aPIJdPictureService.ImgzoneCategoryQuery(request, shopId);
        }

        /// <summary>
        /// jingdong.imgzone.picture.upload
        /// 图片上传
        /// 
        /// 图片上传
        /// </summary>

        public ImgzonePictureUploadResponse ImgzonePictureUpload(ImgzonePictureUploadRequest request, int shopId)
        {
            // Upload forwards the request exactly as the caller built it, and no size or format
            // check happens in this method.
            return _aPIJdPictureService.ImgzonePictureUpload(request, shopId);
        }

        /// <summary>
        /// jingdong.imgzone.picture.delete
        /// 图片删除
        /// 
        /// 图片删除
        /// </summary>

        public ImgzonePictureDeleteResponse ImgzonePictureDelete(ImgzonePictureDeleteRequest request, int shopId)
        {
            return _aPIJdPictureService.ImgzonePictureDelete(request, shopId);
        }

        /// <summary>
        /// jingdong.imgzone.picture.update
        /// 图片信息更新
        /// 
        /// 图片信息更新
        /// </summary>

        public ImgzonePictureUpdateResponse ImgzonePictureUpdate(ImgzonePictureUpdateRequest request, int shopId)
        {
            return _aPIJdPictureService.ImgzonePictureUpdate(request, shopId);
        }

        /// <summary>
        /// jingdong.imgzone.picture.replace
        /// 图片替换
        /// 
        /// 图片替换
        /// </summary>

        public ImgzonePictureReplaceResponse ImgzonePictureReplace(ImgzonePictureReplaceRequest request, int shopId)
        {
            // Replace and update are separate service calls, and neither reads the picture first
            // in this class.
            return _aPIJdPictureService.ImgzonePictureReplace(request, shopId);
        }

        /// <summary>
        /// jingdong.imgzone.picture.query
        /// 查询图片
        /// 
        /// 查询图片
        /// </summary>

        public ImgzonePictureQueryResponse ImgzonePictureQuery(ImgzonePictureQueryRequest request, int shopId)
        {
            return _aPIJdPictureService.ImgzonePictureQuery(request, shopId);
        }

        /// <summary>
        /// jingdong.imgzone.picture.isreferenced
        /// 校验图片服务是否被引用
        /// 
        /// 用于判断改图片服务是否被其他服务所引用
        /// </summary>

        public ImgzonePictureIsreferencedResponse ImgzonePictureIsreferenced(ImgzonePictureIsreferencedRequest request, int shopId)
        {
            // Nothing in this class calls the reference check before delete or replace, so each of
            // these three methods runs only when the caller invokes it.
            return _aPIJdPictureService.ImgzonePictureIsreferenced(request, shopId);
        }

        /// <summary>
        /// jingdong.imgzone.userinfo.query
        /// 查询图片空间信息
        /// 
        /// 查询图片空间信息
        /// </summary>

        public ImgzoneUserinfoQueryResponse ImgzoneUserinfoQuery(ImgzoneUserinfoQueryRequest request, int shopId)
        {
            // The space-info query forwards like the others, and the class caches nothing, so each
            // call reaches the service.
            return _aPIJdPictureService.ImgzoneUserinfoQuery(request, shopId);
        } 
        #endregion
    }
}
