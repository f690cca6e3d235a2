using Renrafen.ApiClient.Photo;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 上传图片的接口
    /// </summary>
    public interface IUploadPictureDao : IDaoBase
    {
        /// <summary>
        /// 上传淘宝图片空间
        /// </summary>
        /// <param name="storeSort">存储类型填2</param>
        /// <param name="picturePath">图片全路径</param>
        /// <returns></returns>
        AddPictureResponse UploadLocalPicture(int storeSort, string picturePath);
    }
}
