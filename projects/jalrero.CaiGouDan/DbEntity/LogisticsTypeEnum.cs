// LogisticsTypeEnum: the logistics types, written from LogisticsTypeGetter and its comment (0 自己联系物流, 1 无需物流, 2 在线发货, 3 限时物流); no part of this tool holds it.
namespace jalrero.CaiGouDan.DbEntity
{
    public enum LogisticsTypeEnum
    {
        SELLER_SEND = 0,
        WAP_SHIP = 1,
        ONLINE_SEND = 2,
        TIME_LIMITED_LOGISTICS = 3
    }
}
