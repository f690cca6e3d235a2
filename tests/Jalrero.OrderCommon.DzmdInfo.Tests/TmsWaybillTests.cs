using System.Collections.Generic;
using System.IO;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Newtonsoft.Json.Linq;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    /// <summary>
    /// Cainiao TMS e-waybill numbers through TmsWaybillCodeGetPresenter as the order tools' 仅获取单号 calls it (the Fei Chang Cai Gou and
    /// Kuaishou tools' OrdersPrintPresenter, with the shop-less cainiao type): the branch account of the provider id, the next number of
    /// the courier onto the order, and its discard.
    /// </summary>
    public class TmsWaybillTests
    {
        /// <summary>
        /// The provider's branch account at the stand-in and one order of the order tool of platform 1, with its sender.
        /// </summary>
        private static Session ProviderAndOrder(out string data)
        {
            DzmdSite.Start();
            data = Path.Combine(DzmdSite.MarketData(), "tms");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "accounts.json"), "[{\"ShipperCode\":\"YTO\",\"CustomerName\":\"TMS-PROVIDER-1\",\"CpType\":2,\"BranchCode\":\"B9\",\"BranchName\":\"青浦网点\",\"Balance\":3,"
                + "\"Addresses\":[{\"Province\":\"上海\",\"City\":\"上海市\",\"District\":\"青浦区\",\"Detail\":\"华新镇1号\"}]}]");
            File.Delete(Path.Combine(data, "waybills.json"));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "TMSTOKEN", "TMSTOKENVALUE", "TMS-PROVIDER-1");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "TMSBranchAddress", "TMSBranchAddressValue", "");
            Session db = DzmdSite.NewOrderDb();
            db.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, province, city, district, streetaddress, mobile, isdefault) values (0, '王发货', '上海', '上海市', '青浦区', '华新镇1号', '13900000000', 1)");
            db.ExecuteNonQuery("insert into bill_order (ordercode, shopid, logisticscompanyid, logisticsprinttmpname, receivername, receivermobile, receiverdistrict, receiverstreetaddress, deliveryaddressid, productname, payment)"
                + " values ('T7001', 0, 3, '圆通电子面单', '李收', '13700000000', '浙江省 杭州市 西湖区', '文三路9号', 1, '红色T恤', 20)");
            return db;
        }

        [Fact]
        public void AProvidersOrderGetsItsBranchsNextNumberAndItsDiscardFreesIt()
        {
            string data;
            Session db = ProviderAndOrder(out data);
            ITmsWaybillCodeGetPresenter presenter = ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>();

            presenter.TMSPrint(new Dictionary<string, IList<Bill_orders>> { { "1", new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "T7001") } } }, false, 1, false, null);

            Assert.Equal("100000000001", db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "T7001").Logisticsno);
            JObject kept = (JObject)JObject.Parse(File.ReadAllText(Path.Combine(data, "waybills.json")))["numbers"][0];
            Assert.Equal(new[] { "T7001", "李收" }, new[] { (string)kept["OrderCode"], (string)kept["Receiver"]["name"] });
            Assert.Equal(string.Empty, presenter.tmsWaybillDiscard("YTO", "100000000001"));
            Assert.True((bool)JObject.Parse(File.ReadAllText(Path.Combine(data, "waybills.json")))["numbers"][0]["Cancelled"]);
            Assert.NotEqual(string.Empty, presenter.tmsWaybillDiscard("YTO", "100000000001"));
        }

        /// <summary>An order printed before as a package, last in the batch: the orders before it still get their numbers.</summary>
        [Fact]
        public void TheOrdersBeforeAPackagePrintedLastGetTheirNumbers()
        {
            string data;
            Session db = ProviderAndOrder(out data);
            db.ExecuteNonQuery("insert into bill_order (ordercode, shopid, logisticsno, logisticscompanyid, logisticsprinttmpname, receivername, receivermobile, receiverdistrict, receiverstreetaddress, deliveryaddressid, productname, payment, isPackage)"
                + " values ('T7002', 0, '100000000009', 3, '圆通电子面单', '张收', '13600000000', '浙江省 杭州市 西湖区', '文三路8号', 1, '蓝色T恤', 20, 1)");

            ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>().TMSPrint(new Dictionary<string, IList<Bill_orders>>
            {
                { "1", new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "T7001") } },
                { "2", new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "T7002") } }
            }, false, 1, false, null);

            Assert.Equal("100000000001", db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "T7001").Logisticsno);
        }

        /// <summary>
        /// 回收单号 of the e-waybill number window (CancelLogiscticsNoPresenter, opened from 电子面单数量) for a number of the shop-less
        /// cainiao type: the discard at the stand-in and the order without the number.
        /// </summary>
        [Fact]
        public void TheNumberWindowsCancelDiscardsATmsNumberAndClearsTheOrder()
        {
            string data;
            Session db = ProviderAndOrder(out data);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByAccount");
            try
            {
                ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>().TMSPrint(new Dictionary<string, IList<Bill_orders>> { { "1", new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "T7001") } } }, false, 1, false, null);
                var presenter = (Jalrero.OrderCommon.DzmdInfo.Presenter.CancelLogiscticsNoPresenter)ObjectGetter.GetPresenter<ICancelLogiscticsNoPresenter>();

                Assert.Equal(string.Empty, presenter.Cancel(presenter.GetOrder("T7001", 1), "100000000001", 1));

                Assert.True((bool)JObject.Parse(File.ReadAllText(Path.Combine(data, "waybills.json")))["numbers"][0]["Cancelled"]);
                Assert.Equal(string.Empty, db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "T7001").Logisticsno);
            }
            finally
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            }
        }
    }
}
