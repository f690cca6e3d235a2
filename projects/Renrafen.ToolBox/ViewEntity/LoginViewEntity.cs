namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 登录视图实体
    /// </summary>
    class LoginViewEntity :  Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 记录密码
        /// </summary>
        public bool RememberPwd { get; set; }
        /// <summary>
        /// 自动登录
        /// </summary>
        public bool AutoLogin { get; set; }
        /// <summary>
        /// 登录账号系统
        /// </summary>
        public int LoginAccountSys { get; set; }
        /// <summary>
        /// 登录账号
        /// </summary>
        public string LoginAccount { get; set; }
        /// <summary>
        /// 实际登录账号
        /// </summary>
        public string ActualLoginAccount { get; set; }

    }
}
