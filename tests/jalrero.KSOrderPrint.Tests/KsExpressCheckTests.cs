using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.KSOrderPrint.Tests
{
    public sealed partial class KsJobTests
    {
        /// <summary>
        /// 预发货检测 as the list presenter opens it (OrderListPresenter.UpdateOrderDeliveryMessage, the call of the list's ExpressCheck, starts its
        /// BillOrderExpressCheckPresenter, part 222): the check lists the order with a waybill traced at the courier stand-in (kdniao) with its courier and 可发货.
        /// </summary>
        [Fact]
        public void PreShipCheck_ThroughTheListPresenter_ListsTheOrderWithAWaybill_Shippable()
        {
            _market.Put("kdniao", "traces", "[{\"LogisticCode\":\"TT900\",\"State\":\"2\",\"Traces\":[{\"Time\":\"2026-12-01 10:00:00\",\"Context\":\"揽件\"}]}]");
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticscompany = "天天快递";
            order.Logisticscompanyid = 6;
            order.Logisticsno = "TT900";
            _db.UpdateByKey(order);
            // the SMS module's register (the check's reminder service), as the shell runs those of the tool folder
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService).Assembly).Build(ObjectGetter.Container);
            string[] row = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                View.BillOrderExpressCheckView check = Application.OpenForms.OfType<View.BillOrderExpressCheckView>().FirstOrDefault();
                if (check != null && check.dgvOrders.Rows.Count > 0 && check.Controls.Find("btnSend", true).Single().Enabled)
                {
                    row = new[] { "orderCode", "logisticsNo", "logisticsCompany", "state" }.Select(c => Convert.ToString(check.dgvOrders.Rows[0].Cells[c].Value)).ToArray();
                    timer.Stop();
                    check.Close();
                }
            };
            timer.Start();

            ObjectGetter.GetPresenter<IOrderListPresenter>().BillOrderExpressCheckPresenter.Start(new List<Bill_order> { order });

            timer.Stop();
            Assert.Equal(new[] { "5001", "TT900", "天天快递", "可发货" }, row);
        }
    }
}
