// Shell class missing from the first commit (called by ProductDataService to fetch a category's property page): downloads a URL to a local file.
using System;
using System.IO;
using System.Net;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// 下载文件：先写入临时文件，成功后再换到目标位置；失败时只记日志，目标文件不变
    /// </summary>
    static class HttpFileDownloader
    {
        /// <summary>
        /// 把 url 的内容下载到 fileName（目录不存在时创建）
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="fileName">保存的文件</param>
        public static void DownloadFile(string url, string fileName)
        {
            string tempFile = fileName + ".tmp";
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, tempFile);
                }
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                File.Move(tempFile, fileName);
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载文件失败：" + url, ex);
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
            }
        }
    }
}
