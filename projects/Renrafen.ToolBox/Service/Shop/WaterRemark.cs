/*
 * Draws a text watermark onto an image file and saves the result as JPEG at quality 89. The source
 * is copied into a new bitmap of the same size. The text is then measured, clamped to fit inside
 * the image, rotated about a corrected origin, and drawn with the requested style and
 * transparency. An existing output file is first moved into a bak folder beside it unless a backup
 * of that name already exists. Errors are logged together with the output path and returned
 * through errMsg with a false result.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Cryptography;
using Renrafen.CommonUtil;
namespace Renrafen.ToolBox.Service.Shop
{
    class WaterRemark
    {
        ///   <summary>  
        ///  给图片重新增加水印文字，不支持GIF图  
        ///   </summary>  
        ///   <param name= "srcImgAddr">原图片路径</param>  
        ///   <param name= "text">所要添加的文字</param>  
        ///   <param name= "bold">是否加粗</param>  
        ///   <param name= "italic">是否使用倾斜体</param>  
        ///   <param name= "underline">是否使用下划线</param>  
        ///   <param name= "shadow">是否使用阴影</param>  
        ///   <param name= "opacity">添加文字的透明度 不透明：0，全透明 ：100（添加的文字透明度 ）</param>  
        ///   <param name= "fName">字体名称</param>  
        ///   <param name= "fSize">字体大小</param>  
        ///   <param name= "fColor">字体颜色</param>  
        ///   <param name= "marleft">离左边距%--文字离图片左边的距离，用%表示</param>  
        ///   <param name= "marTop">离上边距%--文字离图片上边的距离，用%表示</param>  
        ///   <param name= "rotateAngle">文字旋转角度</param>  
        ///   <param name= "newFile">输出文件路径</param>  
        ///   <param name= "isRewrite">输出文件是已经存在，是否允许覆盖</param>  
        ///   <param name= "errMsg">出错信息</param>  
        ///   <returns></returns>  
        public static bool DrawTextWaterReMark(string srcImgAddr, string text, bool bold, bool italic, bool underline, bool shadow, float opacity, string fName,
                    float fSize, Color fColor, float marleft, float marTop, double rotateAngle, string newFile, bool isRewrite, out string errMsg)
        {
            System.Drawing.Image srcImg = null;
            Graphics g = null;
            try
            {

                using (FileStream fs = new FileStream(srcImgAddr, FileMode.Open))
                {
                    srcImg = System.Drawing.Image.FromStream(fs);
                    int srcImgWidth = srcImg.Width;
                    int srcImgHeight = srcImg.Height;
                    // Drawing onto a fresh bitmap, rather than the source, avoids
                    // Graphics.FromImage failing on indexed-pixel images and leaves the source
                    // untouched.
                    Bitmap wuTiImage = new Bitmap(srcImgWidth, srcImgHeight); 
                    g = Graphics.FromImage(wuTiImage);
                    g.DrawImage(srcImg,0,0,srcImgWidth, srcImgHeight);                   
                    FontStyle fstyle = FontStyle.Regular; //给字形设定样式
                    if (bold) fstyle = fstyle | FontStyle.Bold;
                    if (italic) fstyle = fstyle | FontStyle.Italic;
                    if (underline) fstyle = fstyle | FontStyle.Underline; 
                    // opacity is a transparency percentage. 0 gives alpha 255 and 100 gives 0,
                    // while 30 gives 255 × 70 / 100 = 178.5, which Convert.ToInt32 rounds to even,
                    // giving 178. Values outside 0–100 make Color.FromArgb throw, which ends in
                    // the catch and a false result.
                    int alpha = Convert.ToInt32(255.0f * (100.0f - opacity) / 100.0f); //设置文字透明度
                    // fSize is taken in pixels rather than points.
                    System.Drawing.Font mfont = new System.Drawing.Font(fName, fSize, fstyle, GraphicsUnit.Pixel); //设置字体
                    System.Drawing.Brush fbrush = new SolidBrush(Color .FromArgb(alpha , fColor ));
                    SizeF tSize = g.MeasureString(text, mfont); //计算要添加的文字所需占用的位置大小 
                    // The measured text size is in pixels while the margins are used as fractions
                    // of the image size, so this clamp converts the margins to pixels before comparing.
                    if (tSize.Width + srcImg.Width * marleft > srcImg.Width) marleft = (srcImg.Width - tSize.Width) / srcImg.Width;
                    // Example: a 400-pixel-high image with 50-pixel text and marTop 0.9 gives 50 +
                    // 360 > 400, so marTop becomes 350 / 400 = 0.875 and the text ends at the
                    // bottom edge.
                    if (tSize.Height + srcImg.Height * marTop > srcImg.Height) marTop = (srcImg.Height - tSize.Height) / srcImg.Height;
                    PointF pstart = new PointF(srcImgWidth * marleft, srcImgHeight * marTop);
                    // The translation below shifts the origin by half the difference between the
                    // text box and its rotated extent. With rotateAngle 0, sin is 0 and cos is 1,
                    // so both offsets are 0.
                    double theta = rotateAngle / 180 * Math.PI;
                    float width = 0;
                        width = (tSize.Width + (float)(tSize.Height * Math.Sin(theta)) - (float)(tSize.Width * Math.Cos(theta))) / 2;
                        g.TranslateTransform(width, (tSize.Height - (float)(tSize.Height * Math.Cos(theta)) - (float)(tSize.Width * Math.Sin(theta))) / 2);
                    // The rotation turns about the translated origin, so pstart is rotated with
                    // the text; ResetTransform then clears both.
                    g.RotateTransform((float)(rotateAngle));
                    g.DrawString(text, mfont, fbrush, pstart);
                    g.ResetTransform();
                    g.Dispose(); 
                    // The source stream is closed before the output path is moved or written, so a
                    // newFile equal to srcImgAddr is not held open by this handle.
                    fs.Close();
                    //保证图片不失真  
                    System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
                    EncoderParameters myEncoderParameters = new EncoderParameters();
                    EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 89L);
                    myEncoderParameters.Param[0] = myEncoderParameter;
                    //保存新的图片  
                    newFile = newFile.Replace("\\\\", "\\").Replace("//", "/");
                    if (File.Exists(newFile))
                    {
                        string filepath = Path.GetDirectoryName(newFile) + "\\bak\\";
                        string fileName = Path.GetFileName(newFile);
                        if (!Directory.Exists(filepath))
                            Directory.CreateDirectory(filepath);
                        // A backup already present in bak is never overwritten; the existing
                        // output then stays where it is.
                        if (!File.Exists(filepath + fileName))
                            File.Move(newFile, filepath + fileName);
                    }
                    srcImg.Dispose();
                    // GetCodecInfo returns null when no JPEG encoder is registered; the output is
                    // JPEG whatever extension newFile has.
                    wuTiImage.Save(newFile, GetCodecInfo("image/jpeg"), myEncoderParameters);
                    wuTiImage.Dispose();
                    errMsg = "";
                    return true;
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex+"文件名："+newFile);
                errMsg = ex.ToString();
                return false;
            }
            finally
            {
                // These cover exception paths, where the Dispose calls in the try block were not
                // reached.
                if (srcImg != null) srcImg.Dispose();
                if (g != null) g.Dispose();
            }
        }
        /// <summary>
        /// Searches the installed encoders one by one for an exact MIME-type match and returns null
        /// when none matches.
        /// </summary>
        private static ImageCodecInfo GetCodecInfo(string mimeType)
        {
            ImageCodecInfo[] CodecInfo = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo ici in CodecInfo)
            {
                if (ici.MimeType == mimeType) return ici;
            }
            return null;
        }
    }
}
