namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// 淘宝网店的授权：应用、授权码（SessionKey）、签名、卖家
    /// A Taobao shop's authorization as TopContexGetter builds it.
    /// </summary>
    public class TopContext
    {
        public string AppKey { get; set; }

        /// <summary>
        /// 授权码
        /// </summary>
        public string SessionKey { get; set; }

        public string Signature { get; set; }

        public long UserId { get; set; }

        public string UserNick { get; set; }
    }
}
