using System.Collections.Generic;
using System.Linq;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.AliC2MOrderPrint.Tests
{
    public sealed partial class C2MJobTests
    {
        /// <summary>
        /// The order modules' SMS service, keeping the codes of the orders whose reminder it is asked to send.
        /// </summary>
        private sealed class SmsLog : Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService
        {
            public readonly List<string> Sent = new List<string>();

            public string SendSmsMessage(IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> billOrderList, int templateType)
            {
                Sent.AddRange(billOrderList.Select(o => o.Ordercode));
                return string.Empty;
            }

            public bool SMSIsWork(int templateType)
            {
                return true;
            }
        }

        /// <summary>
        /// 子订单批量发货 through its presenter: the buyer of the shipped order gets the shipping reminder.
        /// </summary>
        [Fact]
        public void SplitShip_ThroughItsPresenter_SendsTheShippingReminderOfTheShippedOrder()
        {
            Assert.True(DownloadByModifyTime("waitsellersend").IsOk);
            Bill_order row = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            row.Buyercustom2 = "700101";
            row.Logisticsno = "STO-A";
            row.Logisticscompanyid = 2;
            IBatchSendSubItemServer ship = ObjectGetter.GetService<IBatchSendSubItemServer>();
            SmsLog sms = new SmsLog();
            Presenter.BatchSendSubItemPresenter presenter = new Presenter.BatchSendSubItemPresenter(ship, null, sms);
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ship.SendItemFinished += states => finished.Set();

            presenter.SendItem(new List<Bill_order> { row });

            Pump(finished);
            Assert.Equal(new[] { "7001" }, sms.Sent);
        }
    }
}
