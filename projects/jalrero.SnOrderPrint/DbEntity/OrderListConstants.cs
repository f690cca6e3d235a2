// The values of the order list's filter boxes that OrderListDao switches on and the view tests (no part holds them), written from those
// callers: the values are the ones the boxes hand over (OrderListPresenter.GetOrderStates/GetPrintState/GetAllOrderDayList, the view's
// sorting and unite boxes), so each case of the Dao meets the box entry of the same name.
namespace jalrero.SnOrderPrint.DbEntity
{
    /// <summary>订单状态框（-1 所有订单 .. 7 已作废）</summary>
    public static class EnumOrderState
    {
        public const int 全部 = -1;
        public const int 待付款 = 0;
        public const int 待发货 = 1;
        public const int 已发货 = 2;
        public const int 结束 = 3;
        public const int 作废 = 4;
        public const int 未付款 = 5;
        public const int 已签收 = 6;
        public const int 回收站 = 7;
    }

    /// <summary>打印状态框</summary>
    public static class EnumPrintState
    {
        public const int 全部 = -1;
        public const int 未打印 = 0;
        public const int 已打印物流 = 1;
        public const int 已打印发货 = 2;
        public const int 已打印物流和发货单 = 3;
    }

    /// <summary>下单/付款时间框（天数；付款时间取两倍的值以区分）</summary>
    public static class EnumOrderTimeFilter
    {
        public const int 全部 = -1;
        public const int 一天 = 1;
        public const int 三天 = 3;
        public const int 一周 = 7;
        public const int 半月 = 15;
        public const int 一天PayTime = 2;
        public const int 三天PayTime = 6;
        public const int 一周PayTime = 14;
        public const int 半月PayTime = 30;
        public const int 自动发货PlaceOrderTime = 100;
        public const int 自动发货PayTime = 101;
        public const int 自动发货WangwangTime = 102;
    }

    /// <summary>排列方式框</summary>
    public static class EnumOrderUniteState
    {
        public const int 收件人 = 1;
        public const int 商品 = 2;
        public const int 自定义排序 = 3;
    }

    /// <summary>排序框（按列表顺序 0..7）</summary>
    public static class EnumSortingMode
    {
        public const int 下单时间 = 0;
        public const int 付款时间 = 1;
        public const int 工具 = 2;
        public const int 地区 = 3;
        public const int 物流 = 4;
        public const int 物流状态 = 5;
        public const int 发货单状态 = 6;
        public const int 发票名称 = 7;
    }

    /// <summary>订单筛选框</summary>
    public static class EnumOrderListItemState
    {
        public const int 唯一订单 = 2;
        public const int 买家留言 = 3;
        public const int 无买家留言 = 4;
        public const int 多品订单 = 5;
        public const int 单品订单 = 6;
    }

    /// <summary>平台（系统编号）</summary>
    public enum EnumPlatform
    {
        PlatformTaoBao = 1,
        PlatformQQWang = 2,
        PlatformWeiMaiWang = 3,
        PlatformShangdianwang = 4
    }

    /// <summary>平台图片的种类</summary>
    public enum EnumProduceType
    {
        TaoBaoPhoto = 1
    }

    /// <summary>费用种类（发货排序按平台）</summary>
    public enum EnumFeeType
    {
        FeeShip = 12
    }

    /// <summary>平台（系统编号，sys_sysInfo.id）</summary>
    public enum Sys_sysEnum
    {
        苏宁平台 = 12
    }
}
