// Renrafen.Tool.ComModule.Commom.LocalFileOperater: local picture files resized for a platform (JD's 800x800, 1 MB), written from its callers.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Renrafen.Tool.ComModule.Commom
{
    public static class LocalFileOperater
    {
        /// <summary>
        /// 把图片缩放到不超过maxWidth x maxHeight(保持比例)、不大于maxLength字节, 存为同目录下的新jpg文件,
        /// 返回新文件的完整路径; 源文件不存在或读不了时返回空串
        /// </summary>
        public static string ChangePicSize(string filePath, int maxWidth, int maxHeight, long maxLength)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return string.Empty;
            }
            string newPath = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + "_" + maxWidth + "x" + maxHeight + ".jpg");
            try
            {
                using (Image source = Image.FromFile(filePath))
                {
                    double scale = Math.Min(1.0, Math.Min((double)maxWidth / source.Width, (double)maxHeight / source.Height));
                    using (Bitmap bitmap = new Bitmap(source, Math.Max(1, (int)(source.Width * scale)), Math.Max(1, (int)(source.Height * scale))))
                    {
                        bitmap.Save(newPath, ImageFormat.Jpeg);
                    }
                }
                return ImageCompress.ChangeImage(newPath, maxLength, newPath) ? newPath : string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
