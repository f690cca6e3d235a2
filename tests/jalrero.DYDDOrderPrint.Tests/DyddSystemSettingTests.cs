using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.DYDDOrderPrint.Tests
{
    public class DyddSystemSettingTests
    {
        /// <summary>
        /// Runs open while the window that it opens modally is shown: read reads it once it is up, on its own thread (a job of an earlier test that
        /// calls DoEvents on a worker thread raises Idle there too), then it is closed.
        /// </summary>
        private static void WhileShown(string formName, Action open, Action<Form> read)
        {
            EventHandler user = null;
            user = (sender, e) =>
            {
                Form view = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formName);
                if (view == null || !view.Visible || view.InvokeRequired) return;
                Application.Idle -= user;
                read(view);
                view.Close();
            };
            Application.Idle += user;
            try
            {
                open();
            }
            finally
            {
                Application.Idle -= user;
            }
        }

        /// <summary>
        /// 系统设置 → 列表显示设置 opens on the tool's lists (bill_grid of its script), the first one chosen with its columns.
        /// </summary>
        [Fact]
        public void ColumnSettings_OpenOnTheToolsLists()
        {
            using (new ToolSite())
            {
                string[] lists = null;
                int shown = 0;

                WhileShown("ColumnShowsSetView", () => ObjectGetter.GetPresenter<IPresenter.IColumnShowsSetPresenter>().Start(), view =>
                {
                    ListBox[] boxes = view.Controls.OfType<ListBox>().ToArray();
                    lists = boxes[0].Items.Cast<Bill_grid>().Select(g => g.Gridcode).ToArray();
                    shown = boxes[2].Items.Count;
                });

                Assert.Equal(new[] { "SY", "DFH", "DFK", "YFH" }, lists);
                Assert.True(shown > 0);
            }
        }

        /// <summary>
        /// On the database that the tool's start makes, 列表显示设置 names a list 待回传订单列表, and a column hidden there (保存) is no more
        /// among those that the 待回传订单 list shows.
        /// </summary>
        [Fact]
        public void ColumnSettings_AColumnHiddenIn待回传订单列表_LeavesThe待回传List()
        {
            using (new ToolSite())
            {
                string dbFile = Path.Combine(Path.GetDirectoryName(typeof(View.ToolView).Assembly.Location), "DB", "nsdata.sdf");
                try
                {
                    IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> types;
                    new View.ToolView { Code = "DYDDORDER" }.InitialTool(out types);
                    string hidden = null;

                    WhileShown("ColumnShowsSetView", () => ObjectGetter.GetPresenter<IPresenter.IColumnShowsSetPresenter>().Start(), view =>
                    {
                        ListBox[] boxes = view.Controls.OfType<ListBox>().ToArray();
                        boxes[0].SelectedItem = boxes[0].Items.Cast<Bill_grid>().Single(g => g.Gridname == "待回传订单列表");
                        boxes[2].SelectedIndex = 0;
                        hidden = ((Bill_gridColumn)boxes[2].SelectedItem).Columncode;
                        view.Controls.OfType<Button>().Single(c => c.Text == "<< 隐藏").PerformClick();
                        view.Controls.OfType<Button>().Single(c => c.Text == "保存").PerformClick();
                    });

                    IList<Bill_gridColumn> listed = ObjectGetter.GetService<IService.IOrderListService>().GetOrderListColumnAndData(
                        new DbEntity.ViewEntity.OrderListSearchConditionEntity { orderState = 1, printState = -1, shipCompanyId = -1, combinationSort = "0" }).billGridColumnList;
                    Assert.NotEmpty(listed);
                    Assert.DoesNotContain(listed, c => c.Columncode == hidden);
                }
                finally
                {
                    System.Data.SQLite.SQLiteConnection.ClearAllPools();
                    File.Delete(dbFile);
                }
            }
        }

        /// <summary>
        /// 已拆单面单号查询 and right-click 打印多个运单号（拆单）: the order modules open the tool's database for its platform (1066) where
        /// the program keeps it, DB/nsdata.sdf of the tool's folder (as its ToolView opens it) beside the folder they are loaded from: the
        /// split waybill numbers kept there are counted, and the split print window shows the shop's default sender kept there.
        /// </summary>
        [Fact]
        public void SplitWaybillQueryAndSplitPrint_ReadTheToolsDatabase()
        {
            using (ToolSite site = new ToolSite())
            {
                string folder = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "DYDDORDER");
                Directory.CreateDirectory(Path.Combine(folder, "DB"));
                try
                {
                    CommonData.Initial(new View.ToolView { Code = "DYDDORDER" }, "Data source=" + Path.Combine(folder, "DB", "nsdata.sdf"));
                    Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                    Jalrero.OrderCommon.Common.ModuleTables.Apply(db, typeof(View.ToolView).Assembly, "dyddorder.sql");
                    Jalrero.OrderCommon.Common.ModuleTables.Apply(db, typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly, "dzmdinfo.sql");
                    Jalrero.OrderCommon.Common.ModuleTables.Apply(db, typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, "logisticstmp.sql");
                    db.Insert(new Bill_order { Ordercode = "5001", Shopid = site.ShopId, State = 1, Receivername = "张三", Modifytime = DateTime.Now });
                    db.ExecuteNonQuery("insert into bill_LogisticsNoCount (shopId, shopName, orderCode, logisticsNo) values ({0}, '厂家一号', '5001', 'SF01,SF02')", site.ShopId);
                    db.ExecuteNonQuery("insert into sys_ShopDefault (shopid, shopname, peopleinfo) values ({0}, '厂家一号', '李四')", site.ShopId);
                    // an e-waybill template, which the window offers (the first one chosen)
                    db.Insert(new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { ShipTemplateName = "系统-电子面单-韵达快递", Shipcompanyid = 12, Shipcompanyname = "系统-韵达快递", IsDzmd = true, Show = true, Modifytime = DateTime.Now });
                    ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly).Build(ObjectGetter.Container);
                    int count;
                    string sender = null;

                    ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.ILogisticsNoCountPresenter>().GetTotalPageCount(SysHelper.CurrSysId, out count);
                    WhileShown("LogisticsSplitSinglePrintView", () => ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>().StartSplitLogisticsSingleView(
                        db.GetEntityListByWhere<Bill_order>("ordercode={0}", "5001")), view => sender = view.Controls.Find("txtInfo", true)[0].Text);

                    Assert.Equal(1, count);
                    Assert.Contains("发货人：李四", sender);
                }
                finally
                {
                    System.Data.SQLite.SQLiteConnection.ClearAllPools();
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
