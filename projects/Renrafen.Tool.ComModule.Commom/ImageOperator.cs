// Renrafen.Tool.ComModule.Commom.ImageOperator: written from its callers (a picture chosen for an item is copied into the tool's picture folder, and the item keeps the copy's path).
using System;
using System.IO;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 图片操作：把商品图片复制到工具的图片目录
    /// </summary>
    public partial class ImageOperator
    {
        /// <summary>
        /// 把图片复制到 Pictures\工具编码\(商品在线编号或local)\ 下，返回相对程序目录的路径；图片已在该目录下时原样返回
        /// </summary>
        /// <param name="sourcePath">图片文件（完整路径或相对程序目录的路径）或图片地址（先下载）</param>
        /// <param name="toolCode">工具编码</param>
        /// <param name="onlineKey">商品在线编号</param>
        /// <param name="type">图片用途</param>
        /// <param name="isRemapFilePath">是否按商品在线编号归入其目录</param>
        public string TransPicture(string sourcePath, string toolCode, string onlineKey, TransPictureType type, bool isRemapFilePath = false)
        {
            string baseDir = AppConfig.CurrentDomainDirectory;
            if (sourcePath.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || sourcePath.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                sourcePath = DownLoadPicture(sourcePath, null, 30000, 30000);
            }
            string fullSource = Path.IsPathRooted(sourcePath) ? sourcePath : Path.Combine(baseDir, sourcePath);
            string folder = Path.Combine("Pictures", toolCode, isRemapFilePath && !string.IsNullOrEmpty(onlineKey) ? onlineKey : "local");
            string fullFolder = Path.GetFullPath(Path.Combine(baseDir, folder));
            if (Path.GetFullPath(fullSource).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase))
            {
                return Path.GetFullPath(fullSource).Substring(Path.GetFullPath(baseDir).Length).TrimStart(Path.DirectorySeparatorChar);
            }
            Directory.CreateDirectory(fullFolder);
            string fileName = type + "_" + Guid.NewGuid().ToString("N") + Path.GetExtension(fullSource);
            File.Copy(fullSource, Path.Combine(fullFolder, fileName));
            if (type == TransPictureType.MovePicture)
            {
                File.Delete(fullSource);
            }
            return Path.Combine(folder, fileName);
        }
    }
}
