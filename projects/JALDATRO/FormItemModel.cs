/*
 * Holds one form field for an upload: a key and value, or a file whose name and content stream go
 * with it.
 */
using System.IO;

namespace JALDATRO
{
    public class FormItemModel
    {
        /// <summary>
        /// 表单Key
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 表单Value,当表单为文件是，本属性表示文件路径(服务器路径，要有访问权限)
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 是否是文件，系统自动判断
        /// </summary>
        public bool IsFile
        {
            get
            {
                // A field counts as a file only when a stream is attached and has a length above
                // zero, so a zero-length stream is sent as a plain field.
                if (FileContent == null || FileContent.Length == 0)
                    return false;
                else return true;
            }
        }
        /// <summary>
        /// 文件名(本属性只有 IsFile=true 的时候使用)
        /// </summary>
        public string FileName { get; set; }

        public Stream FileContent { get; set; }
    }
}
