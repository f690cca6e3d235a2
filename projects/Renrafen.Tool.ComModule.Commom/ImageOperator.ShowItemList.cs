// Renrafen.Tool.ComModule.Commom.ImageOperator (download half): a picture's address is downloaded to a temporary file, and a file taken into the tool's picture folder without an item key; written from its callers (the main-picture watermark of the item list, the batch edit and download services).
using System;
using System.IO;
using System.Net;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    public partial class ImageOperator
    {
        /// <summary>
        /// 下载图片到文件夹（null 时为临时文件夹），返回文件完整路径；失败时返回空串
        /// </summary>
        /// <param name="url">图片地址</param>
        /// <param name="folder">保存文件夹</param>
        /// <param name="timeout">连接超时（毫秒）</param>
        /// <param name="readWriteTimeout">读写超时（毫秒）</param>
        public string DownLoadPicture(string url, string folder, int timeout, int readWriteTimeout)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = timeout;
                request.ReadWriteTimeout = readWriteTimeout;
                string ext = Path.GetExtension(request.RequestUri.AbsolutePath);
                string path = Path.Combine(folder ?? Path.GetTempPath(), Guid.NewGuid().ToString("N") + (string.IsNullOrEmpty(ext) ? ".jpg" : ext));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (WebResponse response = request.GetResponse())
                using (Stream source = response.GetResponseStream())
                using (FileStream target = File.Create(path))
                {
                    source.CopyTo(target);
                }
                return path;
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载图片失败：" + url, ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 把图片复制到 Pictures\工具编码\local\ 下，返回相对程序目录的路径
        /// </summary>
        public string TransPicture(string sourcePath, string toolCode, TransPictureType type)
        {
            return TransPicture(sourcePath, toolCode, null, type);
        }
    }
}
