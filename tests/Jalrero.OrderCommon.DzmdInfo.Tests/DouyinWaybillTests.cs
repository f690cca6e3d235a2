using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    /// <summary>
    /// Douyin e-waybill numbers through NewMELLEDORWaybillCodeGetPresenter as an order tool's 获取新单号 and 回收单号 call it (the Haoshiqi
    /// tool's OrdersPrintPresenter): the chosen Douyin shop's branch, a number for each order group from the marketplace stand-in, kept on
    /// the order; its cancel frees it there.
    /// </summary>
    public class DouyinWaybillTests
    {
        private static int DouyinShop(string data, int balance)
        {
            File.WriteAllText(Path.Combine(data, "shops.json"), "[{\"shop_id\":\"7001\",\"shop_name\":\"抖店\",\"access_token\":\"DYTOKEN-7001\"}]");
            File.WriteAllText(Path.Combine(data, "accounts.json"), "[{\"ShipperCode\":\"yuantong\",\"CustomerName\":\"7001\",\"NetsiteCode\":\"N1\",\"NetsiteName\":\"青浦网点\","
                + "\"CompanyType\":2,\"Balance\":" + balance + ",\"SenderAddress\":[{\"province_name\":\"上海\",\"city_name\":\"上海市\",\"district_name\":\"青浦区\",\"street_name\":\"华新镇\",\"detail_address\":\"华新镇1号\"}]}]");
            File.Delete(Path.Combine(data, "waybills.json"));
            Sys_shop shop = new Sys_shop { Sysid = 50, Name = "抖店 " + Guid.NewGuid().ToString("N").Substring(0, 6), Username = "dy-seller", Appkey = "7001",
                Authcode = RijndaelCrypt.EncryptTo("DYTOKEN-7001"), R2_expires_in = DateTime.Now.AddDays(30), W2_expires_in = DateTime.Now.AddDays(30) };
            int shopId = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MELLEDORChoiceShop", "MELLEDORChoiceShopid", shopId.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetMELLEDORDzmdShop", "IsSetMELLEDORDzmdShopValue", "false");
            return shopId;
        }

        /// <summary>
        /// The order tool's database with one order of a Haoshiqi shop (platform 39) to Hangzhou and the tool's default sender.
        /// </summary>
        private static Session OrderDb(string orderCode)
        {
            int orderShopId = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(new Sys_shop { Sysid = 39, Name = "好食期 " + orderCode, Username = "hsq" }).Id;
            Session db = DzmdSite.NewOrderDb();
            db.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, province, city, district, streetaddress, mobile, isdefault) values (0, '王发货', '上海', '上海市', '青浦区', '华新镇1号', '13900000000', 1)");
            db.ExecuteNonQuery("insert into bill_order (ordercode, shopid, logisticscompanyid, logisticsprinttmpname, receivername, receivermobile, receiverdistrict, receiverstreetaddress, deliveryaddressid, productname, payment)"
                + " values ('" + orderCode + "', " + orderShopId + ", 3, '圆通电子面单', '李收', '13700000000', '浙江省 杭州市 西湖区', '文三路9号', 1, '红色T恤', 20)");
            return db;
        }

        private static Dictionary<string, IList<Bill_orders>> Group(Session db, string orderCode)
        {
            return new Dictionary<string, IList<Bill_orders>> { { Guid.NewGuid().ToString(), new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", orderCode) } } };
        }

        [Fact]
        public void ANewNumberIsTheShopBranchsNextAndItsCancelFreesIt()
        {
            DzmdSite.Start();
            string data = Path.Combine(DzmdSite.MarketData(), "douyin");
            Directory.CreateDirectory(data);
            DouyinShop(data, 5);
            Session db = OrderDb("D5001");
            Sys_shipTemplate template = new Sys_shipTemplate { Id = 0, Shipcompanyid = 3, Shipcompanyname = "圆通速递", ShipTemplateName = "圆通电子面单", IsDzmd = true };
            NewMELLEDORWaybillCodeGetPresenter presenter = new NewMELLEDORWaybillCodeGetPresenter();

            presenter.MELLEDORWaybillPrint(Group(db, "D5001"), 1, DZMDEnum.单据内容, PrintToolEnum.CNZJ, template, string.Empty, 0, 0, true, true, false, true, null);

            Bill_orders order = db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "D5001");
            Assert.Equal("100000000001", order.Logisticsno);
            JObject kept = (JObject)JObject.Parse(File.ReadAllText(Path.Combine(data, "waybills.json")))["numbers"][0];
            Assert.Equal(new[] { "yuantong", "D5001", "7001", "李收" }, new[] { (string)kept["ShipperCode"], (string)kept["OrderCode"], (string)kept["CustomerName"], (string)kept["Receiver"]["contact"]["name"] });
            Assert.Equal(4, (int)JArray.Parse(File.ReadAllText(Path.Combine(data, "accounts.json")))[0]["Balance"]);

            Assert.Equal(string.Empty, presenter.CancelDYWaybill(order.Logisticsno, 3, order.Shopid, order.PrintedShopId));
            Assert.True((bool)JObject.Parse(File.ReadAllText(Path.Combine(data, "waybills.json")))["numbers"][0]["Cancelled"]);
            Assert.NotEqual(string.Empty, presenter.CancelDYWaybill(order.Logisticsno, 3, order.Shopid, order.PrintedShopId));
        }
    }
}
