using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.AliC2MOrderPrint.Tests
{
    public sealed partial class C2MJobTests
    {
        /// <summary>
        /// 虚假发货预防 → 预发货检测 in the opened list: the chosen waiting order with a waybill traced at the courier stand-in (kdniao) is
        /// listed in the check (BillOrderExpressCheckPresenter, as the list presenter resolves it) with its courier and 可发货.
        /// </summary>
        [Fact]
        public void PreShipCheck_FromTheListsItem_ListsTheWaitingOrderWithAWaybill_Shippable()
        {
            Assert.True(DownloadByModifyTime("waitsellersend").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticscompanyid = 10;
            order.Logisticscompany = "顺丰速运";
            order.Logisticsno = "SF100200300";
            _db.UpdateByKey(order);
            _market.Put("kdniao", "traces", "[{\"LogisticCode\":\"SF100200300\",\"State\":\"2\",\"Traces\":[{\"Time\":\"2025-12-06 09:00:00\",\"Context\":\"快件已揽收\"}]}]");
            // the SMS module's register (the check's reminder service), as the shell runs those of the tool folder
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService).Assembly).Build(ObjectGetter.Container);
            C2MToolView toolView = (C2MToolView)CommonData.ToolView;
            new View.ToolView().OpenTool();
            View.OrderListView list = toolView.GetCurrentDisplayView().Controls.OfType<View.OrderListView>().Single();
            ((Timer)typeof(View.OrderListView).GetField("_timerStartPreferential", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Stop();
            list.dgvOrderList.SelectAll();
            string[] row = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (form is View.OnStartButtonView)
                    {
                        // 预发货检测 (the first choice), 确定
                        typeof(View.OnStartButtonView).GetMethod("btnCheckExpress_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    }
                    View.BillOrderExpressCheckView check = form as View.BillOrderExpressCheckView;
                    if (check != null && check.dgvOrders.Rows.Count > 0 && check.Controls.Find("btnSend", true).Single().Enabled)
                    {
                        row = new[] { "orderCode", "logisticsNo", "logisticsCompany", "state" }.Select(c => Convert.ToString(check.dgvOrders.Rows[0].Cells[c].Value)).ToArray();
                        timer.Stop();
                        check.Close();
                    }
                }
            };
            timer.Start();

            typeof(View.OrderListView).GetMethod("tsSearchExpress_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, EventArgs.Empty });

            timer.Stop();
            Assert.Equal(new[] { "7001", "SF100200300", "顺丰速运", "可发货" }, row);
        }
    }
}
