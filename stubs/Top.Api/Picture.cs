// Stand-in for the Taobao open-platform client SDK (Top.Api): the upload file item and the picture-space picture, written from their callers (picture uploads to the shop's picture space).
using System.IO;

namespace Top.Api.Util
{
    /// <summary>
    /// 上传的文件：文件名和内容（随请求一同发送）
    /// </summary>
    public class FileItem
    {
        /// <summary>读取本地文件</summary>
        public FileItem(string filePath)
            : this(Path.GetFileName(filePath), File.ReadAllBytes(filePath))
        {
        }

        /// <summary>文件名和内容</summary>
        public FileItem(string fileName, byte[] content)
        {
            this.FileName = fileName;
            this.Content = content;
        }

        /// <summary>文件名</summary>
        public string FileName { get; private set; }

        /// <summary>文件内容</summary>
        public byte[] Content { get; private set; }
    }
}

namespace Top.Api.Domain
{
    /// <summary>
    /// 图片空间中的图片
    /// </summary>
    public class Picture
    {
        /// <summary>图片ID</summary>
        public long PictureId { get; set; }

        /// <summary>图片地址</summary>
        public string PicturePath { get; set; }
    }
}
