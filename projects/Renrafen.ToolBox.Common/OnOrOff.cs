// Shop order state that the first commit's shop presenters save ((int)Common.Enums.OnOrOff.ON):
// 1 is a usable subscription, 0 a closed one, as the order-state checks beside them use it.
namespace Renrafen.ToolBox.Common.Enums
{
    /// <summary>
    /// 开关状态（订购状态 OrderState：1 正常，0 禁用）
    /// </summary>
    public enum OnOrOff
    {
        OFF = 0,
        ON = 1
    }
}
