/*
 * Declares image zone calls in two groups, categories that hold pictures and the pictures
 * themselves, plus a user info query. Each call runs for the shop picked by shopId.
 */
using BeltaRel.Response.Imgzone;
using BeltaRel.Request.Imgzone;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIJdPicture//图片管理
    {
        ImgzoneCategoryAddResponse ImgzoneCategoryAdd(ImgzoneCategoryAddRequest request, int shopId);

        ImgzoneCategoryUpdateResponse ImgzoneCategoryUpdate(ImgzoneCategoryUpdateRequest request, int shopId);

        ImgzoneCategoryQueryResponse ImgzoneCategoryQuery(ImgzoneCategoryQueryRequest request, int shopId);

        /// <summary>
        /// Pictures go through upload, update, replace, query and delete.
        /// ImgzonePictureIsreferenced reports on a picture's references, which is worth checking
        /// before ImgzonePictureDelete.
        /// </summary>
        ImgzonePictureUploadResponse ImgzonePictureUpload(ImgzonePictureUploadRequest request, int shopId);

        ImgzonePictureDeleteResponse ImgzonePictureDelete(ImgzonePictureDeleteRequest request, int shopId);

        ImgzonePictureUpdateResponse ImgzonePictureUpdate(ImgzonePictureUpdateRequest request, int shopId);

        ImgzonePictureReplaceResponse ImgzonePictureReplace(ImgzonePictureReplaceRequest request, int shopId);

        ImgzonePictureQueryResponse ImgzonePictureQuery(ImgzonePictureQueryRequest request, int shopId);

        ImgzonePictureIsreferencedResponse ImgzonePictureIsreferenced(ImgzonePictureIsreferencedRequest request, int shopId);

        ImgzoneUserinfoQueryResponse ImgzoneUserinfoQuery(ImgzoneUserinfoQueryRequest request, int shopId);
    }
}
