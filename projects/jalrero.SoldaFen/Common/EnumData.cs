// Renrafen.ToolBox.EnumData: the two enums that the order download dao names there (no part holds them); only the members it uses.
namespace Renrafen.ToolBox.EnumData
{
    /// <summary>
    /// 单据类型：普通订单为0，与其他订单工具下载时写入的Billtype相同
    /// </summary>
    public enum OrderTypeEnum
    {
        Common = 0
    }

    /// <summary>
    /// 物流公司对照所用的平台：非常采购接口（Renrafen.ToolBox.Tool.SysEnum.FCC）
    /// </summary>
    public enum SysBusinessLocalEnum
    {
        APIExchange = 31
    }
}
