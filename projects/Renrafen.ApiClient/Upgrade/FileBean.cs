namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 升级文件：升级服务器文件列表中的一项
    /// </summary>
    public class FileBean
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 安装目录，相对工具起始目录（空为起始目录，"@system" 为系统目录）
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 文件内容的MD5
        /// </summary>
        public string Md5 { get; set; }

        /// <summary>
        /// 服务器上的唯一文件名，下载后以此名存放在 temp 目录
        /// </summary>
        public string UuidName { get; set; }

        /// <summary>
        /// 文件大小（字节）
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// 下载地址，相对升级域名
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 1：安装后需要注册
        /// </summary>
        public int NeedReg { get; set; }

        /// <summary>
        /// 文件版本
        /// </summary>
        public string Version { get; set; }
    }
}
