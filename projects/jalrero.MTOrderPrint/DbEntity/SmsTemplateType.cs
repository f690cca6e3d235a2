// SmsTemplateType: the SMS template type that BatchSendItemPresenter sends after a ship (no part holds it): the shipping reminder is the
// SMS module's template type 2 (发货提醒), as the other order tools pass it to SendSmsMessage.
namespace jalrero.MTOrderPrint.DbEntity
{
    public enum SmsTemplateType
    {
        Sendout = 2
    }
}
