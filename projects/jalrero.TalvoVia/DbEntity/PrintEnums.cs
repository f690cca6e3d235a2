// SendMsgType: the SMS template kinds that the order list reads by name (BatchSendItemPresenter sends kind 2 after shipping); no part of this
// tool holds it. This tool's copy of the Amazon tool's (projects/jalrero.AmazonOrderPrint).
namespace jalrero.TalvoVia.DbEntity
{
    public enum SendMsgType
    {
        SendItem = 2,
        TradeRate = 3
    }
}
