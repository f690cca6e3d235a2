namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 网店订购状态（Sys_shop.OrderState）：0 已到期，1 正常使用，2 即将到期
    /// </summary>
    internal enum OrderState
    {
        Expired = 0,
        Normal = 1,
        WillDue = 2
    }
}
