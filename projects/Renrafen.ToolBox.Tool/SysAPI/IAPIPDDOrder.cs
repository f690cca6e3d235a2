namespace Renrafen.ToolBox.Tool.SysAPI
{
    /// <summary>
    /// 拼多多订单接口（外壳程序的 APIPDDOrder 实现它，目前没有成员；新订单接口见 IAPINewPDDOrder）
    /// </summary>
    public interface IAPIPDDOrder
    {
    }
}
