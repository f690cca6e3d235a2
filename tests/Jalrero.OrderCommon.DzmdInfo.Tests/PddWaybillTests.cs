using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    /// <summary>
    /// Pinduoduo e-waybill numbers through PddWaybillCodeGetPresenter as the order tools call it: the factory tool's (CJDDORDER, platform 57)
    /// 打印快递单 with an e-waybill template, its 取消拼多多电子面单 and 电子面单取消回传, and the Kuaishou tool's print with a Pinduoduo account
    /// (platform 59), against the shell's Pinduoduo clients and the marketplace stand-in.
    /// </summary>
    public class PddWaybillTests
    {
        private readonly string _data;

        public PddWaybillTests()
        {
            DzmdSite.Start();
            _data = Path.Combine(DzmdSite.MarketData(), "pdd");
            Directory.CreateDirectory(_data);
            File.WriteAllText(Path.Combine(_data, "shops.json"), "[{\"owner_id\":\"9101\",\"access_token\":\"t9101\",\"mall_role\":2},{\"owner_id\":\"9201\",\"access_token\":\"t9201\"}]");
            File.WriteAllText(Path.Combine(_data, "accounts.json"), "[" + Account("9101", 5) + "," + Account("9201", 5) + "]");
            File.WriteAllText(Path.Combine(_data, "fds_orders.json"), "[{\"owner_id\":\"9101\",\"mall_mask_id\":\"m01\",\"order_mask_sn\":\"FD1\",\"status\":1,\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\"}]");
            File.WriteAllText(Path.Combine(_data, "stdtemplates.json"), "[{\"wp_code\":\"YUNDA\",\"standard_templates\":[{\"standard_template_url\":\"https://t.example/yd-1\",\"standard_waybill_type\":\"1\"}]}]");
            File.Delete(Path.Combine(_data, "waybills.json"));
            // the e-waybill template in the express templates' table of the order-common database, where the orders' paper setting is read
            Session common = new Session(DbTypeEnum.Sqlite, Jalrero.OrderCommon.Common.CommonData.CommonConnString);
            common.ExecuteNonQuery("create table if not exists sys_shipTemplate (id integer primary key autoincrement,"
                + " shipTemplateName nvarchar(200), isBase bit default 0, leftOffSet float, topOffSet float, CNPrintEncryptionString ntext, CNPrintPrdInfo nvarchar(1000))");
            common.ExecuteNonQuery("insert into sys_shipTemplate (shipTemplateName) select '系统-电子面单-韵达快递' where not exists (select 1 from sys_shipTemplate where shipTemplateName = '系统-电子面单-韵达快递')");
        }

        private static string Account(string owner, int balance)
        {
            return "{\"ShipperCode\":\"YUNDA\",\"CustomerName\":\"" + owner + "\",\"WpType\":1,\"BranchCode\":\"Y01\",\"Balance\":" + balance
                + ",\"Address\":{\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"余杭区\",\"detail\":\"文一西路2号\"}}";
        }

        private static int Shop(int sysId, string token, long userId)
        {
            Sys_shop shop = new Sys_shop { Sysid = sysId, Name = "pdd " + Guid.NewGuid().ToString("N").Substring(0, 6), Appkey = token, UserId = userId, R2_expires_in = DateTime.Now.AddDays(30) };
            return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;
        }

        private static Bill_orders Order(Session db, int shopId, string orderCode)
        {
            db.ExecuteNonQuery("insert into bill_order (ordercode, shopid, buyercustom1, logisticscompanyid, logisticscompany, logisticsprinttmpname, receivername, receivermobile, receiverdistrict, receiverstreetaddress, productname, payment)"
                + " values ('" + orderCode + "', " + shopId + ", 'm01', 12, '韵达快递', '系统-电子面单-韵达快递', '李收', '13700000000', '浙江省 杭州市 西湖区', '文三路9号', '杯子', 10)");
            return db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", orderCode);
        }

        private JObject[] Numbers()
        {
            return ((JArray)JObject.Parse(File.ReadAllText(Path.Combine(_data, "waybills.json")))["numbers"]).OfType<JObject>().ToArray();
        }

        /// <summary>A factory order printed with an e-waybill template: its number, kept with the order.</summary>
        private Bill_orders PrintFactoryOrder(Session db, int shopId)
        {
            Bill_orders order = Order(db, shopId, "FD1");
            ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>().PddCJDDWaybillPrint(
                new Dictionary<string, IList<Bill_orders>> { { "1", new List<Bill_orders> { order } } }, false, 57, false, null);
            return db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "FD1");
        }

        [Fact]
        public void AFactoryOrderGetsTheNextNumberOfTheFactorysSubscription()
        {
            Bill_orders printed = PrintFactoryOrder(DzmdSite.NewOrderDb(57), Shop(57, "t9101", 9101));

            Assert.Equal("100000000001", printed.Logisticsno);
            JObject kept = Numbers().Single();
            Assert.Equal(new[] { "YUNDA", "FD1", "9101", "False" }, new[] { (string)kept["ShipperCode"], (string)kept["OrderCode"], (string)kept["CustomerName"], (string)kept["Cancelled"] });
            Assert.Equal(4, (int)JArray.Parse(File.ReadAllText(Path.Combine(_data, "accounts.json")))[0]["Balance"]);
        }

        /// <summary>A factory order printed before as a package, last in the batch: the order before it still gets its number.</summary>
        [Fact]
        public void TheFactoryOrderBeforeAPackagePrintedLastGetsItsNumber()
        {
            Session db = DzmdSite.NewOrderDb(57);
            int shopId = Shop(57, "t9101", 9101);
            Bill_orders order = Order(db, shopId, "FD1");
            Order(db, shopId, "FD2");
            db.ExecuteNonQuery("update bill_order set isPackage = 1, logisticsno = '100000000009' where ordercode = 'FD2'");

            ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>().PddCJDDWaybillPrint(new Dictionary<string, IList<Bill_orders>>
            {
                { "1", new List<Bill_orders> { order } }, { "2", new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "FD2") } }
            }, false, 57, false, null);

            Assert.Equal("100000000001", db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "FD1").Logisticsno);
        }

        [Fact]
        public void TheDiscardOfAFactoryNumberFreesItInTheShopsAccount()
        {
            int shopId = Shop(57, "t9101", 9101);
            Bill_orders printed = PrintFactoryOrder(DzmdSite.NewOrderDb(57), shopId);

            string error = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>().PddWaybillDiscard(printed.Logisticsno, shopId, 12, shopId);

            Assert.Equal("", error);
            Assert.True((bool)Numbers().Single()["Cancelled"]);
        }

        [Fact]
        public void TheReturnCancelOfAFactoryNumberFreesItAndTheOrderWaitsAgain()
        {
            int shopId = Shop(57, "t9101", 9101);
            Bill_orders printed = PrintFactoryOrder(DzmdSite.NewOrderDb(57), shopId);
            JArray orders = JArray.Parse(File.ReadAllText(Path.Combine(_data, "fds_orders.json")));
            orders[0]["status"] = 2;
            orders[0]["waybill_code"] = printed.Logisticsno;
            File.WriteAllText(Path.Combine(_data, "fds_orders.json"), orders.ToString());

            string error = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>().PddCJDDWaybillCancel("m01", "FD1", printed.Logisticsno, 12, shopId);

            Assert.Equal("", error);
            Assert.True((bool)Numbers().Single()["Cancelled"]);
            Assert.Equal(1, (int)JArray.Parse(File.ReadAllText(Path.Combine(_data, "fds_orders.json")))[0]["status"]);
        }

        [Fact]
        public void AnotherPlatformsOrdersGetNumbersOfThePddShopThePrintSettingsChoose()
        {
            int pddShop = Shop(26, "t9201", 9201);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetPddDzmdShop", "IsSetPddDzmdShopValue", "false");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", pddShop.ToString());
            Session db = DzmdSite.NewOrderDb(59);
            Bill_orders first = Order(db, 77, "K1"), second = Order(db, 77, "K2");

            ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>().PddWaybillPrint(new Dictionary<string, IList<Bill_orders>>
            {
                { "1", new List<Bill_orders> { first } }, { "2", new List<Bill_orders> { second } }
            }, false, 59, false, null);

            Assert.Equal(new[] { "100000000001", "100000000002" }, new[] { "K1", "K2" }.Select(c => db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", c).Logisticsno).ToArray());
            Assert.Equal(new[] { "9201", "9201" }, Numbers().Select(n => (string)n["CustomerName"]).ToArray());
            Assert.Equal("https://t.example/yd-1", ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTempalteUrl", "YUNDA_secondPage_pddTempalteUrlValue", ""));
        }

        [Fact]
        public void APddShopsOrderGetsNumbersOfTheShopItsEWaybillShopWindowChooses()
        {
            int orderShop = Shop(26, "t9101", 9101), pddShop = Shop(26, "t9201", 9201);
            EventHandler choose = null;
            choose = (s, e) =>
            {
                SetShopView view = Application.OpenForms.OfType<SetShopView>().FirstOrDefault();
                if (view == null || !view.Visible || view.InvokeRequired) return;
                Application.Idle -= choose;
                ((ComboBox)view.Controls["panelShop"].Controls["cmbShop" + orderShop]).SelectedValue = pddShop;
                ((Button)view.Controls["btnConfirm"]).PerformClick();
            };
            Application.Idle += choose;
            ObjectGetter.GetPresenter<ISetShopPresenter>().ShowPddView();
            Session db = DzmdSite.NewOrderDb(26);

            ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>().PddWaybillPrint(new Dictionary<string, IList<Bill_orders>>
            {
                { "1", new List<Bill_orders> { Order(db, orderShop, "S1") } }
            }, false, 26, false, null);

            Assert.Equal("100000000001", db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "S1").Logisticsno);
            Assert.Equal("9201", (string)Numbers().Single()["CustomerName"]);
        }

        [Fact]
        public void TheAccountChecksRefuseAnUnsubscribedCourierAnEmptyBranchAndAPrintWithoutAPddShop()
        {
            int shopId = Shop(57, "t9101", 9101);
            var presenter = (Presenter.PddWaybillCodeGetPresenter)ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>();
            string error = string.Empty;
            Assert.Null(presenter.PddCJDDWaybillPrintCheck(shopId, 3, ref error));
            Assert.Equal("未开通此电子面单，请找网点开通！", error);

            File.WriteAllText(Path.Combine(_data, "accounts.json"), "[" + Account("9101", 0) + "]");
            error = string.Empty;
            presenter.PddCJDDWaybillPrintCheck(shopId, 12, ref error);
            Assert.StartsWith("可用电子面单数为0", error);

            ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetPddDzmdShop", "IsSetPddDzmdShopValue", "false");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", "");
            error = string.Empty;
            Assert.Empty(presenter.PddWaybillPrintCheck(12, 77, ref error, null));
            Assert.Equal("请先在打印设置里设置取拼多多电子面单的店铺！", error);
        }
    }
}
