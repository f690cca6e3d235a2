using System;
using System.Diagnostics;
using System.IO;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 文件工具
    /// </summary>
    public static partial class FileUtil
    {
        /// <summary>
        /// 读取文件全部字节；文件不存在时返回 null
        /// </summary>
        public static byte[] GetFileToByteArray(string fileFullName)
        {
            if (string.IsNullOrEmpty(fileFullName) || !File.Exists(fileFullName))
            {
                return null;
            }
            return File.ReadAllBytes(fileFullName);
        }

        /// <summary>
        /// 按扩展名判断是否为图片文件
        /// </summary>
        public static bool IsImage(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            switch (Path.GetExtension(fileName.Trim()).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                case ".png":
                case ".gif":
                case ".bmp":
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// COM 组件注册（regsvr32）
    /// </summary>
    public static partial class RegisterCom
    {
        /// <summary>
        /// 静默注册组件文件，成功返回 true
        /// </summary>
        /// <param name="fileFullName">组件文件</param>
        /// <param name="regRootName">注册表根名称</param>
        /// <param name="productName">产品名称</param>
        /// <param name="url">厂商网址</param>
        public static bool Register(string fileFullName, string regRootName, string productName, string url)
        {
            try
            {
                if (!File.Exists(fileFullName))
                {
                    return false;
                }
                ProcessStartInfo info = new ProcessStartInfo("regsvr32.exe", "/s \"" + fileFullName + "\"");
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                using (Process process = Process.Start(info))
                {
                    process.WaitForExit(30000);
                    return process.HasExited && process.ExitCode == 0;
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("注册组件" + fileFullName + "失败（" + regRootName + "/" + productName + "）", ex);
                return false;
            }
        }
    }
}
