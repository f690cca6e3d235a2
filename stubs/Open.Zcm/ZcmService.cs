// Stand-in for the 招财猫 picture-space client SDK (Open.Zcm): its folder list needs the vendor's own sign-in, which is not rebuilt, so no user is ever signed in and there are no folders.
using System.Collections.Generic;

namespace Open.Zcm
{
    /// <summary>
    /// 图片空间的目录
    /// </summary>
    public class Dir
    {
        /// <summary>显示名称</summary>
        public string ShowText { get; set; }

        /// <summary>完整路径</summary>
        public string FullPath { get; set; }
    }

    /// <summary>
    /// 招财猫图片空间
    /// </summary>
    public static class ZcmService
    {
        /// <summary>
        /// 已登录用户的图片目录；没有登录的用户时为 null
        /// </summary>
        public static IList<Dir> GetPicDirs()
        {
            return null;
        }
    }
}
