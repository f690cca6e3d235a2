using System;
using System.Collections.Generic;
using System.IO;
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
    /// Shopee tracking numbers through XPWaybillGetPresenter as the Shopee tool's print view calls it: the carrier's shipment way with
    /// the sender's real name of the settings, the carrier's next number onto the order and the order's logistics marks.
    /// </summary>
    public class ShopeeWaybillTests
    {
        [Fact]
        public void AShopeeOrderIsArrangedWithTheCarriersNextNumberAndItsLogistics()
        {
            DzmdSite.Start();
            string data = Path.Combine(DzmdSite.MarketData(), "xp");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "shops.json"), "[{\"shopid\":\"5001\",\"shop_name\":\"虾皮一号\",\"country\":\"MY\"}]");
            File.WriteAllText(Path.Combine(data, "orders.json"), "[{\"shopid\":\"5001\",\"ordersn\":\"XP2001\",\"order_status\":\"READY_TO_SHIP\",\"shipping_carrier\":\"J&T Express\","
                + "\"tracking_no\":\"\",\"recipient_address\":{\"name\":\"Ali\",\"phone\":\"60123456789\",\"full_address\":\"No 1, Jalan 7, Shah Alam\"}}]");
            File.WriteAllText(Path.Combine(data, "accounts.json"), "[{\"ShipperCode\":\"J&T Express\",\"CustomerName\":\"5001\",\"InitParameter\":{\"dropoff\":[\"sender_real_name\"]},"
                + "\"FirstMile\":\"J&T KL\",\"LastMile\":\"J&T Shah Alam\",\"LaneCode\":\"MY-01\",\"ServiceCode\":\"STD\",\"GoodsToDeclare\":\"False\",\"WarehouseAddress\":\"Shenzhen\",\"WarehouseId\":\"W1\"}]");
            File.Delete(Path.Combine(data, "waybills.json"));
            int shopId = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(new Sys_shop { Sysid = 45, Name = "虾皮 " + Guid.NewGuid().ToString("N").Substring(0, 6),
                Appkey = "5001", R2_expires_in = DateTime.Now.AddDays(7), OrderDeadLine = DateTime.Now.AddDays(30) }).Id;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "XPPrint", "SendRealName", "Wang Fa");
            Session db = DzmdSite.NewOrderDb(45);
            db.ExecuteNonQuery("insert into bill_order (ordercode, shopid, receivername, receivermobile, receiverstreetaddress) values ('XP2001', " + shopId + ", 'A**', '601****789', 'No 1, ***')");
            IXPWaybillGetPresenter presenter = ObjectGetter.GetPresenter<IXPWaybillGetPresenter>();

            presenter.XPWaybillPrint(new Dictionary<string, IList<Bill_orders>> { { "1", new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "XP2001") } } }, false, null);

            Bill_orders order = db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "XP2001");
            Assert.Equal(new[] { "100000000001", "J&T KL", "MY-01", "P" }, new[] { order.Logisticsno, order.ShortAddress, order.KcSaleCheckCode, order.PackageCenterCode });
            Assert.Equal("100000000001", (string)JArray.Parse(File.ReadAllText(Path.Combine(data, "orders.json")))[0]["tracking_no"]);
        }
    }
}
