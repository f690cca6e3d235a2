// Renrafen.Tool.ComModule.Commom.MovePictureToTaobao.MoveToAlibb: a 1688 picture move, written from its callers (the 1688 upload services). The program's 1688 API (IAPIIxvonexItem) offers no photobank upload, so a local picture cannot be moved: it says so in errortext and the offer is not sent.
namespace Renrafen.Tool.ComModule.Commom
{
    public static partial class MovePictureToTaobao
    {
        /// <summary>
        /// 把图片移到阿里巴巴图片空间，返回它的地址；网址原样返回，移不了时返回空串并写入 errortext
        /// </summary>
        public static string MoveToAlibb(string picturePath, int shopId, ref string errortext)
        {
            if (!string.IsNullOrEmpty(picturePath) && (picturePath.StartsWith("http://") || picturePath.StartsWith("https://")))
            {
                return picturePath;
            }
            errortext = "图片无法上传到阿里巴巴图片空间：" + picturePath;
            return string.Empty;
        }
    }
}
