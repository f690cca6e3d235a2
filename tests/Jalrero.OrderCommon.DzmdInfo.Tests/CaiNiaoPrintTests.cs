using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    /// <summary>
    /// The cainiao e-waybill print of orders that have their numbers, through ICaiNiaoPrintSetService as the express-slip printing
    /// (LogisticsSplitSinglePrintService) calls it, onto the print component (its stand-in writes each job to Print/).
    /// </summary>
    public class CaiNiaoPrintTests
    {
        public CaiNiaoPrintTests()
        {
            DzmdSite.Start();
        }

        [Fact]
        public void EachOrderIsAPageWithItsNumberReceiverAndSenderAndItsPageIndexIsKept()
        {
            // the order database of platform 59 (KSORDER), an SQLite one as the code knows it
            Session db = DzmdSite.NewOrderDb(59);
            db.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, province, city, district, streetaddress, mobile) values (3, '王发货', '上海', '上海市', '青浦区', '华新镇1号', '13900000000')");
            db.ExecuteNonQuery("insert into bill_order (ordercode, shopid, logisticsno, logisticscompanyid, logisticsprinttmpname, receivername, receivermobile, receiverdistrict, receiverstreetaddress, deliveryaddressid, printConfig, printCount, CNShopID)"
                + " values ('C2001', 3, '100000000021', 4, '中通电子面单', '李收', '13700000000', '浙江省 杭州市 西湖区', '文三路9号', 1, 'cfg', 0, 3)");
            Session common = new Session(DbTypeEnum.Sqlite, CommonData.CommonConnString);
            common.ExecuteNonQuery("create table if not exists sys_shipTemplate (id integer primary key autoincrement, shipTemplateName nvarchar(200), isBase bit default 0, leftOffSet float, topOffSet float,"
                + " CNPrintEncryptionString ntext, CNPrintPrdInfo nvarchar(1000))");
            common.ExecuteNonQuery("delete from sys_shipTemplate");
            common.ExecuteNonQuery("insert into sys_shipTemplate (shipTemplateName, isBase, leftOffSet, topOffSet, CNPrintEncryptionString) values ('中通电子面单', 0, 0, 5, 'encrypted-template')");
            // the seller id of shop 3 (the cainiao shop of the order), as the code keeps it after asking the marketplace once
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_3", "880001");
            string printFolder = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(printFolder);
            var before = new HashSet<string>(Directory.GetFiles(printFolder));

            var dic = new Dictionary<string, IList<Bill_orders>> { { "1", new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "C2001") } } };
            string message = "";
            ObjectGetter.GetService<ICaiNiaoPrintSetService>().CaiNiaoPrintNew(dic, true, "中通打印机", 59, ref message, new Dictionary<string, Dictionary<int, Dictionary<string, int>>>());

            Assert.Equal("", message);
            string job = File.ReadAllText(Directory.GetFiles(printFolder).Single(f => !before.Contains(f)));
            Assert.Contains("Printer: 中通打印机", job);
            Assert.Contains("Identity: AppKey=YOUR_CAINIAO_APP_KEY&Seller_ID=880001", job);
            Assert.Contains("菜鸟电子面单打印任务, offset 5mm,0mm", job);
            Assert.Contains("ali_waybill_waybill_code = 100000000021", job);
            Assert.Contains("ali_waybill_consignee_name = 李收", job);
            Assert.Contains("ali_waybill_consignee_address = 浙江省杭州市西湖区文三路9号", job);
            Assert.Contains("ali_waybill_send_name = 王发货", job);
            Assert.Contains("Data ProgramData = encrypted-template", job);
            Bill_orders printed = db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "C2001");
            // the page index of the batch is kept with the order
            Assert.Equal(1, printed.PrintPageIndex);
        }

        [Fact]
        public void ThePagesBeforeALastOrderWithoutANumberAreStillPrinted()
        {
            Session db = DzmdSite.NewOrderDb(59);
            db.ExecuteNonQuery("insert into bill_deliveryAddress (shopid, contact, province, city, district, streetaddress, mobile) values (3, '王发货', '上海', '上海市', '青浦区', '华新镇1号', '13900000000')");
            db.ExecuteNonQuery("insert into bill_order (ordercode, shopid, logisticsno, logisticscompanyid, logisticsprinttmpname, receivername, receivermobile, receiverstreetaddress, deliveryaddressid, printConfig, printCount, CNShopID)"
                + " values ('C2101', 3, '100000000031', 4, '中通电子面单', '李收', '13700000000', '文三路9号', 1, 'cfg', 0, 3), ('C2102', 3, '', 4, '中通电子面单', '赵收', '13600000000', '文二路8号', 1, 'cfg', 0, 3)");
            Session common = new Session(DbTypeEnum.Sqlite, CommonData.CommonConnString);
            common.ExecuteNonQuery("create table if not exists sys_shipTemplate (id integer primary key autoincrement, shipTemplateName nvarchar(200), isBase bit default 0, leftOffSet float, topOffSet float,"
                + " CNPrintEncryptionString ntext, CNPrintPrdInfo nvarchar(1000))");
            common.ExecuteNonQuery("delete from sys_shipTemplate");
            common.ExecuteNonQuery("insert into sys_shipTemplate (shipTemplateName, isBase, leftOffSet, topOffSet, CNPrintEncryptionString) values ('中通电子面单', 0, 0, 0, 'encrypted-template')");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_3", "880001");
            string printFolder = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(printFolder);
            var before = new HashSet<string>(Directory.GetFiles(printFolder));

            // the second order has no number yet, so it gets no page; the first one's page is printed all the same
            var dic = new Dictionary<string, IList<Bill_orders>>
            {
                { "1", new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "C2101") } },
                { "2", new List<Bill_orders> { db.GetFristEntityByWhere<Bill_orders>("ordercode={0}", "C2102") } }
            };
            string message = "";
            ObjectGetter.GetService<ICaiNiaoPrintSetService>().CaiNiaoPrintNew(dic, true, "中通打印机", 59, ref message, new Dictionary<string, Dictionary<int, Dictionary<string, int>>>());

            Assert.Equal("", message);
            string job = File.ReadAllText(Directory.GetFiles(printFolder).Single(f => !before.Contains(f)));
            Assert.Contains("ali_waybill_waybill_code = 100000000031", job);
        }
    }
}
