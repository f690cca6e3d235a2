// Client of the vendor's upgrade server: the users a published tool is limited to, as the shell keeps them; written from the shell's callers.
namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 限定使用范围的工具可以使用的用户
    /// </summary>
    public class Tool_pubScopUser
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        public string Toolcode { get; set; }

        /// <summary>
        /// 可以使用的用户
        /// </summary>
        public string AllowUserName { get; set; }
    }
}
