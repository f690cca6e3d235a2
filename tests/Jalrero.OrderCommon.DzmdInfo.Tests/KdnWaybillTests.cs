using System.Collections.Generic;
using System.IO;
using Jalrero.OrderCommon.Common;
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
    /// E-waybill numbers of kdniao for the orders of platform 1 (ORDERPRINT), through KdnWaybillCodeGetPresenter and PrintCommonPresenter
    /// as the order tools call them, from the marketplace stand-in.
    /// </summary>
    public class KdnWaybillTests
    {
        private const int SysId = 1;

        public KdnWaybillTests()
        {
            DzmdSite.Start();
            string data = DzmdSite.MarketData();
            Directory.CreateDirectory(Path.Combine(data, "kdniao"));
            File.WriteAllText(Path.Combine(data, "kdniao", "members.json"), "[{\"MemberCode\":\"waybill-test\",\"EBusinessID\":\"1200001\",\"AppKey\":\"k-1200001\"}]");
            File.WriteAllText(Path.Combine(data, "kdniao", "accounts.json"), "[{\"ShipperCode\":\"ZTO\",\"CustomerName\":\"zt-kdn\",\"CustomerPwd\":\"zt-pwd\",\"Balance\":2}]");
            File.Delete(Path.Combine(data, "kdniao", "waybills.json"));
            // the member's keys as 快递鸟注册 keeps them, and the ZTO account (first slot) as 快递账号 keeps it
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "1200001");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "AppKey", "k-1200001");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "1");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ztAccount", "zt-kdn");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ztPassword", "zt-pwd");
        }

        /// <summary>Fetches a number for each order as the print button does (one print number per order), and reads the orders back.</summary>
        private static List<Bill_orders> Fetch(Session db, params string[] orderCodes)
        {
            var dic = new Dictionary<string, IList<Bill_orders>>();
            foreach (string code in orderCodes)
            {
                dic[code] = new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", code) };
            }
            ObjectGetter.GetPresenter<IKdnWaybillCodeGetPresenter>().LogisticsPrintKdn(false, false, dic, SysId, false, false, null);
            var orders = new List<Bill_orders>();
            foreach (string code in orderCodes)
            {
                Bill_orders stored = db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", code);
                stored.ErrorMsg = dic[code][0].ErrorMsg;
                orders.Add(stored);
            }
            return orders;
        }

        [Fact]
        public void EachOrderGetsTheCouriersNextNumberStoredWithItUntilTheAccountsBalanceIsUsedUp()
        {
            Session db = DzmdSite.NewOrderDb();
            db.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, province, city, district, streetaddress, mobile) values (3, '王发货', '上海', '上海市', '青浦区', '华新镇1号', '13900000000')");
            foreach (string code in new[] { "K1001", "K1002", "K1003" })
            {
                db.ExecuteNonQuery("insert into bill_order (ordercode, shopid, logisticscompanyid, logisticsprinttmpname, receivername, receivermobile, receiverdistrict, receiverstreetaddress, deliveryaddressid)"
                    + " values ('" + code + "', 3, 4, '中通快递', '李收', '13700000000', '浙江省 杭州市 西湖区', '文三路9号', 1)");
            }

            List<Bill_orders> first = Fetch(db, "K1001");
            Assert.Equal("100000000001", first[0].Logisticsno);
            Assert.Equal("杭州市西湖区", first[0].ShortAddress);
            Assert.Equal(1, first[0].Islogisticsprinted);
            // the stand-in keeps the number with the order it was given for
            JObject kept = (JObject)JObject.Parse(File.ReadAllText(Path.Combine(DzmdSite.MarketData(), "kdniao", "waybills.json")))["numbers"][0];
            Assert.Equal("K1001", (string)kept["OrderCode"]);

            // the next order gets the next number; the account's balance (2) is then used up, which the order reports
            List<Bill_orders> next = Fetch(db, "K1002", "K1003");
            Assert.Equal("100000000002", next[0].Logisticsno);
            Assert.Equal("", next[1].Logisticsno);
            Assert.Equal("订单编号为：K1003的订单获取快递鸟电子面单失败，原因：the balance of ZTO account 'zt-kdn' is used up", next[1].ErrorMsg);
        }
    }
}
