using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace jalrero.YZOrderPrint.Tests
{
    public class YzSplitPrintTests
    {
        /// <summary>
        /// Right-click 打印多个运单号（拆单）: the LogisticsTmp module opens the tool's database for its platform (22) where the program keeps
        /// it, DB/nsdata.db (its ToolView) of the tool's folder beside the folder the module is loaded from, and its window shows the shop's
        /// default sender kept there (the order modules' own DB/nsdata.sdf in that folder has no such table).
        /// </summary>
        [Fact]
        public void SplitPrint_ShowsTheShopsDefaultSenderOfTheToolsDatabase()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            // the tool and the order modules shipped in its folder, registered as the shell registers the folder's assemblies
            foreach (Type module in new[] { typeof(CommonData), typeof(Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService), typeof(Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService),
                typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService) })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(module.Assembly).Build(ObjectGetter.Container);
            }
            string folder = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "YOUZORDER");
            Directory.CreateDirectory(Path.Combine(folder, "DB"));
            try
            {
                CommonData.Initial(new View.ToolView { Code = "YOUZORDER" }, "Data Source=" + Path.Combine(folder, "DB", "nsdata.db") + ";Pooling=true;FailIfMissing=false");
                typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "YOUZORDER");
                // the order modules' own database in the tool's folder, as their start makes it there
                new Session(DbTypeEnum.Sqlite, "Data Source=" + Path.Combine(folder, "DB", "nsdata.sdf")).ExecuteNonQuery("create table if not exists bill_waybillCount (id integer primary key)");
                Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                Session shellDb = new Session();
                shellDb.Insert(new Sys_shop { Sysid = 22, Name = "有赞一号", R2_expires_in = DateTime.Now.AddDays(7) });
                int shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "有赞一号").Id;
                db.Insert(new Bill_order { Ordercode = "E1001", Shopid = shopId, State = 1, Receivername = "李四", Modifytime = DateTime.Now });
                db.ExecuteNonQuery("insert into sys_ShopDefault (shopid, shopname, peopleinfo) values ({0}, '有赞一号', '王五')", shopId);
                // an e-waybill template, which the window offers (the first one chosen)
                db.Insert(new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { ShipTemplateName = "系统-电子面单-韵达快递", Shipcompanyid = 12, Shipcompanyname = "系统-韵达快递", IsDzmd = true, Show = true, Modifytime = DateTime.Now });
                string sender = null;
                EventHandler user = null;
                user = (s, e) =>
                {
                    Form view = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "LogisticsSplitSinglePrintView");
                    if (view == null || !view.Visible || view.InvokeRequired) return;
                    Application.Idle -= user;
                    sender = view.Controls.Find("txtInfo", true)[0].Text;
                    view.Close();
                };
                Application.Idle += user;
                try
                {
                    ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>().StartSplitLogisticsSingleView(db.GetEntityListByWhere<Bill_order>("ordercode={0}", "E1001"));
                }
                finally
                {
                    Application.Idle -= user;
                }

                Assert.Contains("发货人：王五", sender);
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                Directory.Delete(folder, true);
            }
        }
    }
}
