// Renrafen.Tool.ComModule.Commom.ImageCompress: written from its callers (item pictures brought under a platform's size limit before they are checked or uploaded).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 图片压缩：按JPEG质量逐步降低，仍超出时再缩小尺寸，直到不大于限定的字节数
    /// </summary>
    public static class ImageCompress
    {
        /// <summary>
        /// 把图片压缩到不大于maxLength字节并保存到targetPath（可与源文件相同），成功返回true
        /// </summary>
        public static bool ChangeImage(string sourcePath, long maxLength, string targetPath)
        {
            byte[] data;
            using (Image source = Image.FromStream(new MemoryStream(File.ReadAllBytes(sourcePath))))
            {
                data = Compress(source, maxLength);
            }
            if (data == null)
            {
                return false;
            }
            File.WriteAllBytes(targetPath, data);
            return true;
        }

        private static byte[] Compress(Image source, long maxLength)
        {
            ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            double scale = 1;
            for (int round = 0; round < 10; round++, scale *= 0.8)
            {
                int width = System.Math.Max(1, (int)(source.Width * scale));
                int height = System.Math.Max(1, (int)(source.Height * scale));
                using (Bitmap bitmap = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(Color.White);
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.DrawImage(source, 0, 0, width, height);
                    }
                    for (long quality = 90; quality >= 30; quality -= 20)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            EncoderParameters parameters = new EncoderParameters(1);
                            parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                            bitmap.Save(ms, jpeg, parameters);
                            if (ms.Length <= maxLength)
                            {
                                return ms.ToArray();
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
