// RedrawStyleTypeEnum: how UcCustomizeComboBox draws its rows (members from the combo box and the OrderPrint and Douyin OrderListView designers).
namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    public enum RedrawStyleTypeEnum
    {
        Normal = 0,
        WithImg = 1,
        DistrictScreeningWrokCreation = 2,
        POUP = 3,
        NoBorderDown = 4,
        NoBorderPending = 5
    }
}
