using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.JdOrderPrint.Tests
{
    /// <summary>
    /// 系统设置 → 物流批量查询, the delivery-note chooser's 打印效果设置 and the express chooser's 切换网点: each dialog opened through the presenter
    /// that the tool's registers give the list, the print chooser and the express chooser (they resolve it the same way), and used as a user would.
    /// </summary>
    public partial class JdOrderTests
    {
        /// <summary>
        /// 物流批量查询 with orders holding a waybill: 物流单号批量提交 lists each order's courier and number and the JD shops' user names;
        /// 物流单号批量查询及发货 lists them 无物流 / 不可发货 until the vendor's trace is asked, and hands back no order when closed.
        /// </summary>
        [Fact]
        public void ExpressCheckListsTheOrdersWaybillsForUploadAndQuery()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            int shopId = AddShop(_pin, "JD-TOKEN-8001");
            IList<Bill_order> orders = new[] { "9201", "9202" }.Select(code => toolDb.Insert(new Bill_order
            {
                Shopid = shopId, Ordercode = code, State = 2, Logisticscompanyid = 4, Logisticscompany = "中通快递", Logisticsno = "ZT" + code
            })).ToList();
            IZhuzhuExpresCheckPresenter presenter = ObjectGetter.GetPresenter<IZhuzhuExpresCheckPresenter>();
            string[] uploadRows = null;
            string[] users = null;
            string[] queryRows = null;
            IList<Bill_order> handedBack = orders;

            UseDialog<View.ZhuzhuExpresUpdateView>(view =>
            {
                uploadRows = Cells((DataGridView)Field(view, "dgvOrders"), "orderCode", "logisticsCompany", "logisticsNo");
                users = ((IList<Bean>)((ComboBox)Field(view, "cmbUserName")).DataSource).Select(b => b.Name).ToArray();
            }, () => presenter.Start(orders, "appid"));
            UseDialog<View.ZhuzhuExpresQureyView>(view =>
            {
                queryRows = Cells(view.Controls.Find("dgvOrders", true).OfType<DataGridView>().Single(), "orderCode", "logisticsNo", "ExpressState", "state");
            }, () => handedBack = presenter.Start(orders));

            Assert.Equal(new[] { "9201 中通快递 ZT9201", "9202 中通快递 ZT9202" }, uploadRows);
            Assert.Contains(_pin, users);
            Assert.Equal(new[] { "9201 ZT9201 无物流 不可发货", "9202 ZT9202 无物流 不可发货" }, queryRows);
            Assert.Null(handedBack);
        }

        /// <summary>
        /// 打印发货单 → 打印效果设置 (the delivery-note chooser): the settings dialog shows the kept settings and 保存 keeps a changed title where
        /// the tool's settings service reads it.
        /// </summary>
        [Fact]
        public void PrintEffectSettingKeepsTheDeliveryNoteTitle()
        {
            StartShell();
            OpenToolDb();
            string title = "出货单" + Guid.NewGuid().ToString("N").Substring(0, 4);

            UseDialog<View.DeleverBillSetCnteView>(view =>
            {
                PropertyGrid settings = view.Controls.OfType<PropertyGrid>().Single();
                ((InvoiceBillPrintSettingEntity)settings.SelectedObject).titlecCntent = title;
                view.Controls.OfType<Button>().Single(b => b.Text == "保存").PerformClick();
            }, () => ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>().ShowDeleverBillSetCntView(Path.Combine(AppConfig.CurrentDomainDirectory, "发货单.grf")));

            Assert.Equal(title, ObjectGetter.GetService<IUserConfigService>().ReadPrintCnt().titlecCntent);
        }

        /// <summary>
        /// 切换网点 (an e-waybill template chosen in the express chooser): the order module's window lists the cainiao branch addresses of the
        /// template's courier for the chosen Taobao shop, and 保存 keeps the chosen one as that shop's, where the cainiao waybill presenters read it.
        /// </summary>
        [Fact]
        public void SwitchBranchKeepsTheChosenCainiaoAddressOfTheShop()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            int template = PrintableOrders(toolDb, AddShop(_pin, "JD-TOKEN-8001"))[0].Logisticsprinttmpid;
            string nick = "tb-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":8801,\"nick\":\"" + nick + "\",\"session\":\"TB-TOKEN-8801\"}]");
                market.Put("taobao", "accounts", "[" + Branch(nick, "B01", "上海", "上海市", "青浦区", "华新镇1号") + "," + Branch(nick, "B02", "浙江省", "杭州市", "西湖区", "文三路1号") + "]");
                Session shellDb = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
                int shopId = shellDb.Insert(new Sys_shop
                {
                    Sysid = 1, Name = "淘宝 " + nick, Username = nick, Authcode = RijndaelCrypt.EncryptTo("TB-TOKEN-8801"),
                    R2_expires_in = DateTime.Now.AddDays(30), W2_expires_in = DateTime.Now.AddDays(30)
                }).Id;
                string[] listed = null;
                try
                {
                    UseDialog<Jalrero.OrderCommon.DzmdInfo.View.SendGoodsAddressView>(view =>
                    {
                        ((ComboBox)view.Controls["cmbShop"]).SelectedValue = shopId;
                        ComboBox addresses = (ComboBox)view.Controls["cmbAddress"];
                        listed = addresses.Items.Cast<Bean>().Select(b => b.Name).ToArray();
                        addresses.SelectedIndex = 1;
                        ((Button)view.Controls["btnOk"]).PerformClick();
                    }, () => ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>().SendGoodsAddressManage(template));

                    Assert.Equal(new[] { "上海上海市青浦区华新镇1号", "浙江省杭州市西湖区文三路1号" }, listed);
                    Assert.Equal("浙江省杭州市西湖区文三路1号", ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", shopId + "SaveSendGoodsAddress", ""));
                }
                finally
                {
                    // the shell's database is kept from test to test: other tests' cainiao look-ups go through every Taobao shop
                    shellDb.ExecuteNonQuery("delete from sys_shop where id = {0}", shopId);
                }
            }
        }

        /// <summary>A cainiao ZTO branch of the seller in the stand-in's accounts.</summary>
        private static string Branch(string nick, string code, string province, string city, string district, string detail)
        {
            return "{\"ShipperCode\":\"ZTO\",\"CustomerName\":\"" + nick + "\",\"CpType\":2,\"BranchCode\":\"" + code + "\",\"Balance\":5,\"Address\":{\"province\":\""
                + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"detail\":\"" + detail + "\"}}";
        }

        /// <summary>Each row's cells of the given columns, joined by a space.</summary>
        private static string[] Cells(DataGridView grid, params string[] columns)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", columns.Select(c => Convert.ToString(r.Cells[c].Value)))).ToArray();
        }
    }
}
