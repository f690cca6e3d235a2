// The enums and getters of this tool's order list (search conditions, grid columns, notices), written from their callers (OrderListPresenter,
// OrderListView, DistributeOrderView, the daos, ExportOrderDao); no part of any tool holds these members. Values are the ones the callers store or compare:
// print state -1/0/1 as the Dao's condition, unite -1 (the list's "not filtered") / 0 / 1, the SMS module's template types 2 and 3,
// Douyin's pay_type 0 (货到付款), the order states of OrderStateEnum that the list's EnumOrderState names stand for.
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.DbEntity.Enum
{





    public enum OrderShippingTypeEnum
    {
        NotConveyance = ShippingTypeEnum.DoNotTransport,
        Post = ShippingTypeEnum.SellerBear,
        EmbedConvenyance = ShippingTypeEnum.Surface,
        OrdinaryExpress = ShippingTypeEnum.Express,
        EmsPost = ShippingTypeEnum.EMS
    }

    public enum UniteEnum
    {
        全部 = -1,
        无 = 0,
        合并 = 1
    }

    public enum SmsTemplateTypeEnum
    {
        发货提醒 = 2,
        好评提醒 = 3
    }

    public enum ShowTimeEnum
    {
        十 = 10
    }

    public enum RollingMsgEnum
    {
        订单列表 = 1
    }

    public enum EnumOrderState
    {
        WaitingForSendGoods = OrderStateEnum.等待发货,
        PayOrderNoSendGoods = OrderStateEnum.部分发货,
        DuYunAudit = OrderStateEnum.部分发货,
        WaitingForAudit = OrderStateEnum.厂家待发货
    }

    public enum EnumLogisticsType
    {
        ZhiDingWuLiu = 0,
        WuXuWangDan = 1
    }

    public enum DistrStateEnum
    {
        None = 0,
        Success = 1
    }






    public class DistrStateGetter
    {
        public static string GetDistrStateByState(int distrState)
        {
            return distrState == (int)DistrStateEnum.Success ? "已分配" : "待分配";
        }
    }
}
