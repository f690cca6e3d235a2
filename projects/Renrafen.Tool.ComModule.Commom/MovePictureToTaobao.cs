// Renrafen.Tool.ComModule.Commom.MovePictureToTaobao: written from its callers (a local picture of an item is put into the shop's Taobao picture space before the item or product is sent, and the picture's address there is used instead).
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Util;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 把图片上传到店铺的淘宝图片空间
    /// </summary>
    public static partial class MovePictureToTaobao
    {
        /// <summary>
        /// 上传图片（超过maxLength字节的先压缩），返回它在图片空间的地址；网址原样返回，上传失败时返回空串
        /// </summary>
        /// <param name="picturePath">图片文件（完整路径或相对程序目录的路径）或网址</param>
        /// <param name="maxLength">图片的最大字节数</param>
        /// <param name="shopId">店铺Id</param>
        public static string Move(string picturePath, long maxLength, int shopId)
        {
            if (string.IsNullOrEmpty(picturePath) || picturePath.StartsWith("http://") || picturePath.StartsWith("https://"))
            {
                return picturePath;
            }
            string path = Path.IsPathRooted(picturePath) ? picturePath : Path.Combine(AppConfig.CurrentDomainDirectory, picturePath);
            string upload = path;
            if (new FileInfo(path).Length > maxLength)
            {
                upload = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(path) + "_" + maxLength + ".jpg");
                ImageCompress.ChangeImage(path, maxLength, upload);
            }
            PictureUploadRequest request = new PictureUploadRequest();
            request.PictureCategoryId = 0;
            request.Img = new FileItem(Path.GetFileName(path), File.ReadAllBytes(upload));
            request.ImageInputTitle = Path.GetFileName(path);
            PictureUploadResponse response = ToolServer.Taobao.Picture.UploadPicture(request, shopId);
            if (response == null || response.IsError || response.Picture == null)
            {
                Log.WriteLog("上传图片" + picturePath + "到图片空间失败：" + (response == null ? string.Empty : response.SubErrMsg));
                return string.Empty;
            }
            return response.Picture.PicturePath;
        }
    }
}
