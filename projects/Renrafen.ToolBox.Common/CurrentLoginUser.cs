using System;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 当前登录用户（登录成功时由登录服务设置）
    /// </summary>
    public static class CurrentLoginUser
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public static string UserName { get; set; }

        /// <summary>
        /// 真实姓名
        /// </summary>
        public static string RealName { get; set; }

        /// <summary>
        /// 登录序列号
        /// </summary>
        public static string Sequence { get; set; }

        /// <summary>
        /// 登录时间
        /// </summary>
        public static DateTime LoginTime { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public static DateTime UsefulLife { get; set; }

        /// <summary>
        /// 用户级别
        /// </summary>
        public static int UserLevel { get; set; }
    }
}
