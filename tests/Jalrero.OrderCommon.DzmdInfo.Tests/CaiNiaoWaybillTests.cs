using System;
using System.Collections.Generic;
using System.IO;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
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
    /// Cainiao e-waybill numbers of a Taobao shop for the orders of platform 1 (ORDERPRINT), through OrderPrintByCaiNiaoPresenter as the
    /// tool's 打印快递单 calls it (the shop's cainiao state, then the numbers), from the marketplace stand-in.
    /// </summary>
    public class CaiNiaoWaybillTests
    {
        [Fact]
        public void AnOpenShopsOrdersGetTheNextNumbersOfItsSubscription()
        {
            DzmdSite.Start();
            string data = Path.Combine(DzmdSite.MarketData(), "taobao");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "shops.json"), "[{\"user_id\":8801,\"nick\":\"cn-seller\",\"session\":\"TOKEN-8801\"}]");
            File.WriteAllText(Path.Combine(data, "accounts.json"), "[{\"ShipperCode\":\"YTO\",\"CustomerName\":\"cn-seller\",\"CpType\":2,\"BranchCode\":\"B01\",\"Balance\":5,"
                + "\"Address\":{\"province\":\"上海\",\"city\":\"上海市\",\"district\":\"青浦区\",\"detail\":\"华新镇1号\"}}]");
            File.Delete(Path.Combine(data, "waybills.json"));
            Sys_shop shop = new Sys_shop { Sysid = 1, Name = "菜鸟店 " + Guid.NewGuid().ToString("N").Substring(0, 6), Username = "cn-seller", Remark = "cn-seller",
                Authcode = RijndaelCrypt.EncryptTo("TOKEN-8801"), R2_expires_in = DateTime.Now.AddDays(30), W2_expires_in = DateTime.Now.AddDays(30) };
            int shopId = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress", shopId + "SaveSendGoodsAddress", "上海上海市青浦区华新镇1号");
            Session db = DzmdSite.NewOrderDb();
            // the express templates' table of the order database (LogisticsTmp's script), where the template's cainiao settings are read
            new Session(DbTypeEnum.Sqlite, Jalrero.OrderCommon.Common.CommonData.CommonConnString).ExecuteNonQuery("create table if not exists sys_shipTemplate (id integer primary key autoincrement,"
                + " shipTemplateName nvarchar(200), isBase bit default 0, leftOffSet float, topOffSet float, CNPrintEncryptionString ntext, CNPrintPrdInfo nvarchar(1000))");
            db.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, province, city, district, streetaddress, mobile) values (" + shopId + ", '王发货', '上海', '上海市', '青浦区', '华新镇1号', '13900000000')");
            db.ExecuteNonQuery("insert into bill_order (ordercode, shopid, logisticscompanyid, logisticsprinttmpname, receivername, receivermobile, receiverdistrict, receiverstreetaddress, deliveryaddressid, productname, payment)"
                + " values ('C3001', " + shopId + ", 3, '圆通电子面单', '李收', '13700000000', '浙江省 杭州市 西湖区', '文三路9号', 1, '红色T恤', 20)");
            IOrderPrintByCaiNiaoPresenter presenter = ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>();

            CaiNiaoEntity state = presenter.CheckCaiNiaoState(new List<Sys_shop> { ToolServer.ShopData.GetShopById(shopId) }, 3);
            Assert.True(state.IsOpen);
            var dic = new Dictionary<string, IList<Bill_orders>> { { "1", new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "C3001") } } };
            presenter.GetInfoFromAPIDZMD(dic, state.SearchList, false, state.Branch, state.shopID, state.IsFenxiao, true, 1, state.SendAddress, state.dicSearchList, state.dicBranchList);

            Assert.Equal("", dic["1"][0].ErrorMsg);
            Assert.Equal("100000000001", db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "C3001").Logisticsno);
            JObject kept = (JObject)JObject.Parse(File.ReadAllText(Path.Combine(data, "waybills.json")))["numbers"][0];
            Assert.Equal(new[] { "C3001", "李收" }, new[] { (string)kept["OrderCode"], (string)kept["Receiver"]["name"] });
        }

        /// <summary>
        /// The check of a seller's Taobao shops where the first shop's branch (its send address's) has no numbers left: the next shop, whose
        /// saved send address is none of its branches', opens on its branch that still has numbers.
        /// </summary>
        [Fact]
        public void TheNextShopOpensWhenTheFirstShopsBranchHasNoNumbersLeft()
        {
            DzmdSite.Start();
            string data = Path.Combine(DzmdSite.MarketData(), "taobao");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "shops.json"), "[{\"user_id\":8811,\"nick\":\"cn-a\",\"session\":\"TOKEN-8811\"},{\"user_id\":8812,\"nick\":\"cn-b\",\"session\":\"TOKEN-8812\"}]");
            File.WriteAllText(Path.Combine(data, "accounts.json"), "[{\"ShipperCode\":\"ZTO\",\"CustomerName\":\"cn-a\",\"CpType\":2,\"BranchCode\":\"A01\",\"Balance\":0,"
                + "\"Address\":{\"province\":\"上海\",\"city\":\"上海市\",\"district\":\"青浦区\",\"detail\":\"华新镇1号\"}},"
                + "{\"ShipperCode\":\"ZTO\",\"CustomerName\":\"cn-b\",\"CpType\":2,\"BranchCode\":\"B01\",\"Balance\":5,"
                + "\"Address\":{\"province\":\"上海\",\"city\":\"上海市\",\"district\":\"嘉定区\",\"detail\":\"安亭镇8号\"}}]");
            int[] shopIds = new int[2];
            string[] sendAddresses = { "上海上海市青浦区华新镇1号", "上海上海市嘉定区安亭镇9号" };
            for (int i = 0; i < 2; i++)
            {
                string nick = i == 0 ? "cn-a" : "cn-b";
                Sys_shop shop = new Sys_shop { Sysid = 1, Name = "菜鸟店 " + Guid.NewGuid().ToString("N").Substring(0, 6), Username = nick, Remark = nick,
                    Authcode = RijndaelCrypt.EncryptTo("TOKEN-881" + (i + 1)), R2_expires_in = DateTime.Now.AddDays(30), W2_expires_in = DateTime.Now.AddDays(30) };
                shopIds[i] = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress", shopIds[i] + "SaveSendGoodsAddress", sendAddresses[i]);
            }
            IOrderPrintByCaiNiaoPresenter presenter = ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>();

            // 中通 (4)
            CaiNiaoEntity state = presenter.CheckCaiNiaoState(new List<Sys_shop> { ToolServer.ShopData.GetShopById(shopIds[0]), ToolServer.ShopData.GetShopById(shopIds[1]) }, 4);

            Assert.True(state.IsOpen);
            Assert.Equal(shopIds[1], state.shopID);
            Assert.Equal("B01", state.Branch.BranchCode);
        }
    }
}
