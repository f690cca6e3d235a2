// Renrafen.ApiClient.Photo.AddPictureResponse: the answer of a local picture upload (written from its one caller, the upload module's UploadPictureDao, which reads no member of it).
namespace Renrafen.ApiClient.Photo
{
    /// <summary>
    /// 图片上传结果
    /// </summary>
    public class AddPictureResponse
    {
    }
}
