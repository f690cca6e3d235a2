// Renrafen.Tool.ComModule.Commom.MovePictureToTaobao: the picture moves of the upload module (a picture sized for a slot, the pictures of a wireless description), written from their callers.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    public static partial class MovePictureToTaobao
    {
        /// <summary>
        /// 把图片缩放为 width×height 后上传到图片空间，返回它在图片空间的地址；网址原样返回，失败时返回空串
        /// </summary>
        public static string Move(string picturePath, long maxLength, int shopId, int width, int height)
        {
            if (string.IsNullOrEmpty(picturePath) || picturePath.StartsWith("http://") || picturePath.StartsWith("https://"))
            {
                return picturePath;
            }
            string path = Path.IsPathRooted(picturePath) ? picturePath : Path.Combine(AppConfig.CurrentDomainDirectory, picturePath);
            if (!File.Exists(path))
            {
                return string.Empty;
            }
            string sized = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(path) + "_" + width + "x" + height + ".jpg");
            using (Image source = Image.FromFile(path))
            using (Bitmap target = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(target))
                {
                    g.Clear(Color.White);
                    g.DrawImage(source, 0, 0, width, height);
                }
                target.Save(sized, ImageFormat.Jpeg);
            }
            return Move(sized, maxLength, shopId);
        }

        /// <summary>
        /// 把手机描述里的本地图片移到图片空间，返回换成图片空间地址的描述；移不了的图片保持原样
        /// </summary>
        public static string MoveWirelessDesc(string wirelessDesc, int shopId)
        {
            if (string.IsNullOrEmpty(wirelessDesc))
            {
                return wirelessDesc;
            }
            return Regex.Replace(wirelessDesc, "(<img[^>]*?>)([^<]+)(</img>)|(src\\s*=\\s*[\"'])([^\"']+)([\"'])", m =>
            {
                int g = m.Groups[2].Success ? 2 : 5;
                string url = Move(m.Groups[g].Value.Trim(), 3 * 1024 * 1024, shopId);
                if (string.IsNullOrEmpty(url))
                {
                    return m.Value;
                }
                return g == 2 ? m.Groups[1].Value + url + m.Groups[3].Value : m.Groups[4].Value + url + m.Groups[6].Value;
            }, RegexOptions.IgnoreCase);
        }
    }
}
