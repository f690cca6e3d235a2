// eJalreroSystem/EShopType/SendMsgType: no part of this tool holds it; this tool's copy of the Amazon tool's eJalreroSystem/EShopType/SendMsgType (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// eJalreroSystem / EShopType / SendMsgType: the platform and template numbers that the print presenter (the Jingdong e-waybill shop, the
// shop system id 9 of sys_sysInfo) and the order list (the SMS template kinds; BatchSendItemPresenter sends kind 2 after shipping) read by
// name; no part of this tool holds them.
namespace jalrero.TalvoVia.DbEntity
{
    public enum eJalreroSystem
    {
        京东SingleWork = 9
    }

    public enum EShopType
    {
        JDNewShop = 9
    }

    public enum SendMsgType
    {
        SendItem = 2,
        TradeRate = 3
    }
}
