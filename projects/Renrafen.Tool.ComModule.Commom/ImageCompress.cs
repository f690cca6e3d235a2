// Renrafen.Tool.ComModule.Commom.ImageCompress: making a picture small enough for a platform's size limit or picture space, written from its callers.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Renrafen.Tool.ComModule.Commom
{
    public static partial class ImageCompress
    {
        /// <summary>
        /// 把图片压缩到不大于maxLength字节并保存到targetPath（可与源文件相同），成功返回true
        /// </summary>
        public static bool ChangeImage(string sourcePath, long maxLength, string targetPath)
        {
            byte[] data = CompressImageByData(File.ReadAllBytes(sourcePath), maxLength, sourcePath);
            if (data == null || data.Length > maxLength)
            {
                return false;
            }
            File.WriteAllBytes(targetPath, data);
            return true;
        }

        /// <summary>
        /// 图片大于maxSize字节时，按JPEG逐步降低质量、再缩小尺寸，直到不大于maxSize；读不了的图片原样返回
        /// </summary>
        public static byte[] CompressImageByData(byte[] data, long maxSize, string url)
        {
            if (data == null || data.Length <= maxSize)
            {
                return data;
            }
            try
            {
                using (MemoryStream input = new MemoryStream(data))
                using (Image source = Image.FromStream(input))
                {
                    ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                    double scale = 1.0;
                    long quality = 90;
                    while (true)
                    {
                        int width = Math.Max(1, (int)(source.Width * scale));
                        int height = Math.Max(1, (int)(source.Height * scale));
                        using (Bitmap bitmap = new Bitmap(source, width, height))
                        using (MemoryStream output = new MemoryStream())
                        {
                            EncoderParameters parameters = new EncoderParameters(1);
                            parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                            bitmap.Save(output, jpeg, parameters);
                            if (output.Length <= maxSize || (width == 1 && height == 1))
                            {
                                return output.ToArray();
                            }
                        }
                        if (quality > 50)
                        {
                            quality -= 20;
                        }
                        else
                        {
                            scale *= 0.8;
                        }
                    }
                }
            }
            catch (ArgumentException)
            {
                return data;
            }
        }
    }
}
