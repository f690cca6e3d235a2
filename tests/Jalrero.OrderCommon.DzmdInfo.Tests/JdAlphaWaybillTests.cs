using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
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
    /// JD alpha (无界) e-waybill numbers through WjWaybillCodeGetPresenter as the order tools' e-waybill print calls it (the Kuaishou tool's
    /// OrdersPrintPresenter): the merchant's stock at the branch of the settings, the courier's next number with its routing marks onto
    /// the order, and its unbind at the stand-in.
    /// </summary>
    public class JdAlphaWaybillTests
    {
        [Fact]
        public void AJdShopsOrderGetsTheBranchsNextNumberWithItsRoutingAndItsUnbindFreesIt()
        {
            DzmdSite.Start();
            // the JD address that the shell's login reads into its cache
            typeof(Renrafen.ToolBox.Register.PresenterRegister).Assembly.GetType("Renrafen.ToolBox.Service.Cache.JDAppInfo")
                .GetProperty("RequestUrl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, AppConfig.GetConfig("AppConfig", "Jingdong", "requestUrl"), null);
            string data = Path.Combine(DzmdSite.MarketData(), "jd");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "shops.json"), "[{\"vender_id\":\"66001\",\"pin\":\"jd-pin\",\"shop_name\":\"京东店\",\"access_token\":\"JDTOKEN-1\"}]");
            File.WriteAllText(Path.Combine(data, "accounts.json"), "[{\"ShipperCode\":\"YTO\",\"CustomerName\":\"66001\",\"BranchCode\":\"B7\",\"Balance\":2}]");
            File.Delete(Path.Combine(data, "waybills.json"));
            Sys_shop shop = new Sys_shop { Sysid = 9, Name = "京东店 " + Guid.NewGuid().ToString("N").Substring(0, 6), Username = "jd-pin", UserId = 66001,
                Authcode = RijndaelCrypt.EncryptTo("JDTOKEN-1"), R2_expires_in = DateTime.Now.AddDays(30), W2_expires_in = DateTime.Now.AddDays(30) };
            int shopId = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JDAlpha", "3_PackageCode", "B7");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
            Session db = DzmdSite.NewOrderDb(9);
            db.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, province, city, district, streetaddress, mobile, isdefault) values (" + shopId + ", '王发货', '上海', '上海市', '青浦区', '华新镇1号', '13900000000', 1)");
            db.ExecuteNonQuery("insert into bill_order (ordercode, shopid, logisticscompanyid, logisticsprinttmpname, receivername, receivermobile, receiverdistrict, receiverstreetaddress, deliveryaddressid, productname, payment)"
                + " values ('J8001', " + shopId + ", 3, '圆通电子面单', '李收', '13700000000', '浙江省 杭州市 西湖区', '文三路9号', 1, '红色T恤', 20)");
            IWjWaybillCodeGetPresenter presenter = ObjectGetter.GetPresenter<IWjWaybillCodeGetPresenter>();

            presenter.JdAlphaPrint(new Dictionary<string, IList<Bill_orders>> { { "1", new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "J8001") } } }, false, false, null);

            Bill_orders order = db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "J8001");
            Assert.Equal(new[] { "100000000001", "杭州市 西湖区 001" }, new[] { order.Logisticsno, order.ShortAddress });
            JObject kept = (JObject)JObject.Parse(File.ReadAllText(Path.Combine(data, "waybills.json")))["numbers"][0];
            Assert.Equal(new[] { "J8001", "李收" }, new[] { (string)kept["OrderCode"], (string)kept["Receiver"]["contact"] });
            Assert.Equal(1, (int)JArray.Parse(File.ReadAllText(Path.Combine(data, "accounts.json")))[0]["Balance"]);

            Assert.Equal(string.Empty, presenter.JdAlphaWaybillUnbind(order));
            Assert.True((bool)JObject.Parse(File.ReadAllText(Path.Combine(data, "waybills.json")))["numbers"][0]["Cancelled"]);
        }
    }
}
