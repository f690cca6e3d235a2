// Renrafen.Tool.ComModule.Commom.ImageOperator (detail-download half): the short forms that the item modules' detail downloads call, written from their callers: a picture downloaded to a temporary file, a downloaded picture kept in the item's own folder.
namespace Renrafen.Tool.ComModule.Commom
{
    public partial class ImageOperator
    {
        /// <summary>
        /// 下载图片到临时文件夹，返回文件完整路径；失败时返回空串
        /// </summary>
        public string DownLoadPicture(string url)
        {
            return DownLoadPicture(url, null, 30000, 30000);
        }

        /// <summary>
        /// 把下载的图片存入 Pictures\工具编码\商品在线编号\ 下，返回相对程序目录的路径
        /// </summary>
        public string TransPicture(string sourcePath, string toolCode, string onlineKey)
        {
            return TransPicture(sourcePath, toolCode, onlineKey, TransPictureType.DEFAULT, true);
        }
    }
}
