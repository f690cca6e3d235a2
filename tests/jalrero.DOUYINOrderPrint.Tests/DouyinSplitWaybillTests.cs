using System.IO;
using jalrero.DOUYINOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.DOUYINOrderPrint.Tests
{
    public class DouyinSplitWaybillTests
    {
        /// <summary>
        /// 系统设置 → 已拆单面单号查询: the e-waybill module counts the split waybill numbers kept in the tool's database, which it opens
        /// for the tool's platform (50) where the program keeps it: DB/nsdata.sdf of the tool's folder (the shell's setting
        /// AppConfig/Basic/50, DYXDORDER), beside the folder the order modules are loaded from.
        /// </summary>
        [Fact]
        public void SplitWaybillQuery_CountsTheNumbersKeptInTheToolsDatabase()
        {
            using (ToolSite site = new ToolSite())
            {
                // beside the copy of the order modules' SessionHelper that the module's dao is bound to
                System.Reflection.Assembly common = ToolSite.BoundModule("Jalrero.OrderCommon.Common", typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly);
                string folder = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(common.Location)), "DYXDORDER");
                Directory.CreateDirectory(Path.Combine(folder, "DB"));
                try
                {
                    CommonData.Initial(new View.ToolView { Code = "DYXDORDER" }, "Data source=" + Path.Combine(folder, "DB", "nsdata.sdf"));
                    Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                    Jalrero.OrderCommon.Common.ModuleTables.Apply(db, typeof(View.ToolView).Assembly, "douyinorder.sql");
                    Jalrero.OrderCommon.Common.ModuleTables.Apply(db, typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly, "dzmdinfo.sql");
                    db.ExecuteNonQuery("insert into bill_order (ordercode, shopid, state) values ('4001', {0}, 2)", site.ShopId);
                    db.ExecuteNonQuery("insert into bill_LogisticsNoCount (shopId, shopName, orderCode, logisticsNo) values ({0}, '抖店一号', '4001', 'SF01,SF02')", site.ShopId);
                    ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly).Build(ObjectGetter.Container);
                    int count;

                    ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.ILogisticsNoCountPresenter>().GetTotalPageCount(SysHelper.CurrSysId, out count);

                    Assert.Equal(1, count);
                }
                finally
                {
                    System.Data.SQLite.SQLiteConnection.ClearAllPools();
                    File.Delete(Path.Combine(folder, "DB", "nsdata.sdf"));
                }
            }
        }
    }
}
