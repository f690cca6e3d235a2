using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.OrderPrint.Tests
{
    public class DeliveryAndLogisticsPrintTests
    {
        /// <summary>
        /// 套打 (the single-printer window the list's item opens) → 切换到多台打印机模式: the window closes, 打印设置 opens, and with several
        /// printers set there the several-printers 套打 window opens on the same orders (not the express-slip one).
        /// </summary>
        [Fact]
        public void SwitchingToSeveralPrinters_OpensThePrintSettings_ThenTheSeveralPrintersDeliveryAndExpressWindow()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
                // The order-common database (templates) as the tool's start opens it (see PrintTests).
                string common = "Data source=" + Path.Combine(Path.GetTempPath(), "ordercommon-" + Guid.NewGuid().ToString("N") + ".sdf");
                Session.CreateDbIfNotExists(DbTypeEnum.Sqlite, common, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "logisticstmp.sql"));
                typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ORDERCOMMON");
                ToolServer.SetDdConnString("ORDERCOMMON", common);
                Bill_order order = site.Order(site.AddOrder("3001", "韩梅梅", 30m, "帽子", 30m, 1));
                ObjectGetter.GetService<IPrintSetService>().SavePrintSet(new Bill_printSet { Usemultiprinter = true, Logisticsprinters = "打印机1;打印机2", Modifytime = DateTime.Now });
                List<string> shown = new List<string>();
                IList<Bill_order> listed = null;
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        string name = form.GetType().Name;
                        if (form is DeliveryAndLogisticsSinglePrintView)
                        {
                            if (!shown.Contains(name))
                            {
                                shown.Add(name);
                                // the link is clicked from the message loop, not within this tick
                                form.BeginInvoke((Action)(() => typeof(DeliveryAndLogisticsSinglePrintView).GetMethod("linkLabel1_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null })));
                            }
                            continue;
                        }
                        // the print settings' own question as they close (a MessageBoxForm) is closed as it comes
                        if (name != "MessageBoxForm" && !shown.Contains(name))
                        {
                            shown.Add(name);
                        }
                        if (form is DeliveryAndLogisticsPluralityPrintView)
                        {
                            listed = (IList<Bill_order>)typeof(DeliveryAndLogisticsPluralityPrintView).GetField("_billOrderList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        }
                        form.Close();
                    }
                };
                user.Start();
                try
                {
                    ObjectGetter.GetPresenter<IOrdersPrintPresenter>().StartDeliveryAndLogisticsSingleView(new List<Bill_order> { order });
                }
                finally
                {
                    user.Stop();
                }

                Assert.Equal(new[] { "DeliveryAndLogisticsSinglePrintView", "PrintSetView", "DeliveryAndLogisticsPluralityPrintView" }, shown.ToArray());
                Assert.Equal("3001", listed.Single().Ordercode);
            }
        }
    }
}
