// RedrawStyleTypeEnum: how UcCustomizeComboBox draws its rows (members from the combo box and the OrderPrint, JD, KS and Douyin OrderListView designers).
namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    public enum RedrawStyleTypeEnum
    {
        Normal = 0,
        WithImg = 1,
        DistrictScreeningWrokCreation = 2,
        POUP = 3,
        ComboBox = 4,
        orderState = Normal, orderAddress = DistrictScreeningWrokCreation, // the JD order list designer's names (part 105)
        CNType = Normal, CNTypeNull = DistrictScreeningWrokCreation, // the Youzan order list designer's names (part 104)
        Default = Normal, CheckBox = DistrictScreeningWrokCreation, // the 1688 C2M order list designer's names (part 246)
        NoBorderDown = 5,
        NoBorderPending = 6
    }
}
