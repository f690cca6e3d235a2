using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.WeldeNo.Tests
{
    /// <summary>
    /// The list's right-click and tool-bar items clicked in the started list: each reaches the job that the tool's presenter
    /// holds; the detail's 已拆单号, 作废订单's refresh and the 合并打印 question before a print.
    /// </summary>
    public partial class OrderJobTests
    {
        /// <summary>
        /// Right-click TMS设置 and 非拼多多面单设置 open the order module's e-waybill account windows.
        /// </summary>
        [Fact]
        public void TheTmsAndNotPddItemsOpenTheModulesAccountWindows()
        {
            StartShellWithTool();
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                List<string> titles = new List<string>();
                foreach (string item in new[] { "tsTMSInfoSet", "tsNotPddInfoSet" })
                {
                    titles.AddRange(Opened(shell, Item(list, item).PerformClick));
                }

                Assert.Equal(new[] { "电子面单账号设置", "电子面单账号设置" }, titles);
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// Right-click 打印底单 shows the current order's waybill number in the bottom-sheet dialog, the bottom-sheet flag set while it is open.
        /// </summary>
        [Fact]
        public void ThePrintBottomSheetItemShowsTheChosenOrdersWaybill()
        {
            StartShellWithTool();
            string code = EnterOrder("秦一", "茶壶", 1);
            new Session(DbTypeEnum.Sqlite, CommonData.ConnString).ExecuteNonQuery("update bill_order set logisticsNo = 'BS1001' where orderCode = {0}", code);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                list.dgvOrderList.CurrentCell = list.dgvOrderList.Rows.Cast<DataGridViewRow>().Single(r => (r.Tag as Bill_order)?.Ordercode == code).Cells["orderCode"];
                string shown = null, flag = null;

                Use<PrintBottomSheetView>(dialog =>
                {
                    shown = dialog.Controls.OfType<TextBox>().First().Text;
                    flag = ToolServer.ConfigData.GetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "");
                    Click(dialog, "关闭");
                }, () => Item(list, "tsPrintBottomSheet").PerformClick());

                Assert.Equal("BS1001:true", shown + ":" + flag);
                Assert.Equal("false", ToolServer.ConfigData.GetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", ""));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// Right-click 打印底单 with no current order (as in an empty list) leaves the bottom-sheet flag off for the prints after it.
        /// </summary>
        [Fact]
        public void ThePrintBottomSheetItemWithNoCurrentOrderLeavesTheFlagOff()
        {
            StartShellWithTool();
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                list.dgvOrderList.CurrentCell = null;

                Item(list, "tsPrintBottomSheet").PerformClick();

                Assert.Equal("false", ToolServer.ConfigData.GetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false"));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// Right-click 生成供应链订单 refuses an order without a waybill number and creates it for one with a number.
        /// </summary>
        [Fact]
        public void TheSupplyChainItemNeedsTheChosenOrdersWaybill()
        {
            StartShellWithTool();
            string without = EnterOrder("秦二", "茶盘", 1);
            string with = EnterOrder("秦三", "茶盘", 1);
            new Session(DbTypeEnum.Sqlite, CommonData.ConnString).ExecuteNonQuery("update bill_order set logisticsNo = 'HT2001', logisticsCompany = '汇通快递' where orderCode = {0}", with);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                List<string> told = new List<string>();
                foreach (string code in new[] { without, with })
                {
                    Choose(list, code);
                    Opened(shell, Item(list, "tsCreateGYLOrder").PerformClick, box => told.Add(BoxText(box)));
                }

                Assert.Equal(new[] { "当前订单没有运单号，无法创建百世供应链订单！", "创建百世供应链订单成功" }, told);
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// Right-click 回收拼多多单号 hands the chosen order to the order module's Pinduoduo presenter: the number is freed in the shop's account
        /// and the order keeps no number.
        /// </summary>
        [Fact]
        public void TheCancelPinduoduoItemFreesTheChosenOrdersNumber()
        {
            using (MarketSite market = new MarketSite())
            {
                StartShellWithTool();
                market.Put("pdd", "shops", "[{\"owner_id\":\"9101\",\"access_token\":\"t9101\"}]");
                market.Put("pdd", "waybills", "{\"numbers\":[{\"ShipperCode\":\"YUNDA\",\"LogisticCode\":\"YD7001\",\"CustomerName\":\"9101\",\"OrderCode\":\"P1\"}]}");
                int shopId = Shop(new Sys_shop { Sysid = 26, Appkey = "t9101", UserId = 9101, R2_expires_in = DateTime.Now.AddDays(30) });
                string code = PrintedOrder("秦四", "YD7001", shopId);
                Form shell = null;
                try
                {
                    OrderListView list = StartList(out shell);
                    Choose(list, code);
                    List<string> told = new List<string>();

                    Opened(shell, Item(list, "tsCancelPddWaybillCode").PerformClick, box => told.Add(BoxText(box)));

                    Assert.Equal(new[] { "取消电子面单号成功" }, told);
                    Assert.Equal("", ObjectGetter.GetService<IOrderListService>().GetOrderByOrderCode(code).Logisticsno);
                    Assert.Contains("\"Cancelled\": true", market.Read("pdd", "waybills"));
                }
                finally
                {
                    shell?.Close();
                    DeleteShop(shopId);
                }
            }
        }

        /// <summary>
        /// Right-click 回收抖音单号, once confirmed, hands the chosen order to the order module's Douyin presenter: the number is freed in the
        /// shop's account and the order keeps no number.
        /// </summary>
        [Fact]
        public void TheCancelDouyinItemFreesTheChosenOrdersNumber()
        {
            using (MarketSite market = new MarketSite())
            {
                StartShellWithTool();
                market.Put("douyin", "shops", "[{\"shop_id\":\"9301\",\"shop_name\":\"抖店\",\"access_token\":\"AT-9301\"}]");
                market.Put("douyin", "accounts", "[{\"ShipperCode\":\"yunda\",\"CustomerName\":\"9301\"}]");
                market.Put("douyin", "waybills", "{\"numbers\":[{\"ShipperCode\":\"yunda\",\"LogisticCode\":\"DY8001\",\"CustomerName\":\"9301\",\"OrderCode\":\"D1\"}]}");
                int shopId = Shop(new Sys_shop { Sysid = 50, Appkey = "9301", Authcode = "AT-9301" });
                string code = PrintedOrder("秦五", "DY8001", shopId);
                Form shell = null;
                try
                {
                    OrderListView list = StartList(out shell);
                    Choose(list, code);
                    List<string> told = new List<string>();

                    Opened(shell, Item(list, "tsCancelDYWaybillCode").PerformClick, box =>
                    {
                        told.Add(BoxText(box));
                        box.DialogResult = DialogResult.OK;
                    });

                    Assert.Equal("取消电子面单号成功", told.Last());
                    Assert.Equal("", ObjectGetter.GetService<IOrderListService>().GetOrderByOrderCode(code).Logisticsno);
                    Assert.Contains("\"Cancelled\": true", market.Read("douyin", "waybills"));
                }
                finally
                {
                    shell?.Close();
                    DeleteShop(shopId);
                }
            }
        }

        /// <summary>
        /// Right-click 获取新的运单号（换货单） with the 抖音 source kept by the tool's 快递单模板 window asks the order module's Douyin presenter
        /// (here: no Douyin shop to fetch with), and the list tells that no number was got.
        /// </summary>
        [Fact]
        public void TheNewWaybillItemAsksTheKeptDouyinSource()
        {
            using (new MarketSite())
            {
                StartShellWithTool();
                string code = PrintedOrder("秦六", "DY8002", 0);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByMELLEDOR");
                Form shell = null;
                try
                {
                    OrderListView list = StartList(out shell);
                    Choose(list, code);
                    List<string> asked = new List<string>();

                    Opened(shell, Item(list, "tsGetNewWaybillCode").PerformClick, box =>
                    {
                        asked.Add(BoxText(box));
                        box.DialogResult = DialogResult.OK;
                    });

                    Assert.Equal(new[] { "确定要重新获取一个新的电子面单号吗？", "查询商家和物流商的订购关系以及物流单号使用报错", "订单" + code + "获取电子面单号失败；" }, asked);
                }
                finally
                {
                    shell?.Close();
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "");
                }
            }
        }

        /// <summary>
        /// The detail's 已拆单号 shows the e-waybill numbers kept for the chosen order.
        /// </summary>
        [Fact]
        public void TheDetailShowsTheChosenOrdersSplitNumbers()
        {
            StartShellWithTool();
            string code = EnterOrder("秦七", "茶叶", 1);
            new Session(DbTypeEnum.Sqlite, CommonData.ConnString).ExecuteNonQuery("insert into bill_LogisticsNoCount (orderCode, logisticsNo) values ({0}, 'S1,S2')", code);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);

                Choose(list, code);

                Assert.Equal("S1,S2", list.Controls.Find("txtSplitCode", true).Single().Text);
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// Right-click 作废订单 on the clicked row, once confirmed, takes the chosen order out of the 待打印(快递单) list at once and marks no
        /// other row abandoned (the grid selects the next row when the chosen one leaves).
        /// </summary>
        [Fact]
        public void AnAbandonedOrderLeavesTheWaitingList()
        {
            StartShellWithTool();
            string code = EnterOrder("秦八", "茶碗", 1);
            EnterOrder("秦八", "茶盘", 1);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                list.dgvOrderList.CurrentCell = list.dgvOrderList.Rows.Cast<DataGridViewRow>().Single(r => (r.Tag as Bill_order)?.Ordercode == code)
                    .Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                Choose(list, code);

                Opened(shell, Item(list, "tsAbandonOrder").PerformClick, box => box.DialogResult = DialogResult.OK);

                Assert.DoesNotContain(code, Rows(list));
                Assert.DoesNotContain(list.dgvOrderList.Rows.Cast<DataGridViewRow>(), r => ((Bill_order)r.Tag).Isdelete == 1);
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 打印发货 of one order of a receiver listed by 仅显示可合并订单 first asks whether the receiver's other waiting order prints with it;
        /// 合并 hands both to the print dialog.
        /// </summary>
        [Fact]
        public void ThePrintAsksToUniteTheReceiversOtherOrder()
        {
            StartShellWithTool();
            // a receiver of this test alone (the tool's database is kept from run to run)
            string receiver = "秦九" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string first = EnterOrder(receiver, "茶杯", 1);
            string second = EnterOrder(receiver, "茶托", 1);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                ((ComboBox)list.Controls.Find("cmbUnite", true).Single()).SelectedValue = "1";
                Choose(list, first);
                string asked = null;
                IList<Bill_order> printing = null;

                Use<SearchMessageShow>(prompt =>
                {
                    asked = prompt.Controls.Find("lblMessage", true).Single().Text;
                    ((Button)prompt.Controls.Find("btnOK", true).Single()).PerformClick();
                }, () => Use<DeliveryPrintView>(dialog =>
                {
                    printing = (IList<Bill_order>)typeof(DeliveryPrintView).BaseType.GetField("_billOrderList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    dialog.Close();
                }, () => Item(list, "tsdPrintDelivery").PerformClick()));

                Assert.Equal("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", asked);
                Assert.Equal(new[] { first, second }, printing.Select(o => o.Ordercode).OrderBy(c => c));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 系统设置 → 打印设置 opens on the screen; 保存 keeps the chosen printer and closes the window, and a later 保存 changes the one kept row.
        /// </summary>
        [Fact]
        public void ThePrintSettingsSaveClosesTheWindowAndKeepsOneRow()
        {
            StartShellWithTool();
            Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            db.ExecuteNonQuery("delete from bill_printSet");
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                List<string> after = new List<string>();
                foreach (string printer in new[] { "打印机5", "打印机6" })
                {
                    Use<PrintSetView>(dialog =>
                    {
                        ComboBox printers = (ComboBox)dialog.Controls.Find("cmbPrinter", true).Single();
                        printers.DisplayMember = "Name";
                        printers.DataSource = new List<Bean> { new Bean { Name = printer, Value = printer } };
                        bool onScreen = Screen.PrimaryScreen.WorkingArea.Contains(dialog.Bounds);
                        // a window shown again keeps the answer of its last showing under Mono
                        dialog.DialogResult = DialogResult.None;
                        Click(dialog, "保存");
                        after.Add(onScreen + ":" + dialog.DialogResult);
                        if (dialog.DialogResult == DialogResult.None) dialog.Close();
                    }, () => Item(list, "tsPrintSetting").PerformClick());
                }

                Assert.Equal(new[] { "True:OK", "True:OK" }, after);
                Assert.Equal("打印机6", string.Join(",", db.GetDataTable("select logisticsPrinters from bill_printSet").Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 系统设置 → 京东无界电子面单配置 opens on the first courier (EMS, 1) with the settlement code kept for it.
        /// </summary>
        [Fact]
        public void TheJdAlphaItemOpensOnTheFirstCourierWithItsKeptCode()
        {
            StartShellWithTool();
            ShareToolDbWithModules();
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JDAlpha", "1_CountCode", "JS9001");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JDAlpha", "1_MonthAccount", "YJ9001");
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                string shown = null;

                Use<Jalrero.OrderCommon.DzmdInfo.View.SetAlphaInfoView>(dialog =>
                {
                    shown = dialog.Controls.Find("cmbShipCompany", true).Single().Text + ":" + dialog.Controls.Find("txtValue", true).Single().Text;
                    dialog.Close();
                }, () => ((ToolStripDropDownButton)Item(list, "tsdSysSetting")).DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "京东无界电子面单配置").PerformClick());

                Assert.Equal("EMS:JS9001", shown);
            }
            finally
            {
                shell?.Close();
                ToolServer.ConfigData.SetUserConfig("AppConfig", "JDAlpha", "1_CountCode", "");
                ToolServer.ConfigData.SetUserConfig("AppConfig", "JDAlpha", "1_MonthAccount", "");
            }
        }

        /// <summary>The text of a message box (the Mono message box keeps it in a private field).</summary>
        private static string BoxText(Form box)
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? box.Text : (string)text.GetValue(box);
        }

        /// <summary>A shop in the shell's database (kept from test to test: the test deletes it).</summary>
        private static int Shop(Sys_shop shop)
        {
            shop.Name = shop.Username = "店 " + Guid.NewGuid().ToString("N").Substring(0, 6);
            return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;
        }

        private static void DeleteShop(int shopId)
        {
            new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).ExecuteNonQuery("delete from sys_shop where id = {0}", shopId);
        }

        /// <summary>An entered order printed on a 韵达 e-waybill of the shop (its number kept).</summary>
        private static string PrintedOrder(string receiver, string number, int printedShopId)
        {
            string code = EnterOrder(receiver, "茶罐", 1);
            new Session(DbTypeEnum.Sqlite, CommonData.ConnString).ExecuteNonQuery("update bill_order set logisticsNo = {0}, logisticsCompanyId = 12, logisticsCompany = '韵达快递',"
                + " printedShopId = {1}, logisticsPrintTmpName = '系统-电子面单-韵达快递' where orderCode = {2}", number, printedShopId, code);
            return code;
        }
    }
}
