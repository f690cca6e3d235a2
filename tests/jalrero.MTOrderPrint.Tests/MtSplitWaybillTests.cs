using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace jalrero.MTOrderPrint.Tests
{
    public class MtSplitWaybillTests
    {
        /// <summary>
        /// 已拆单面单号查询 and right-click 打印多个运单号（拆单）: the order modules open the tool's database for its platform (49) where the
        /// program keeps it, DB/nsdata.sdf (its ToolPresenter) of the tool's folder that the shell's setting AppConfig/Basic/49 names (MTORDER),
        /// beside the folder they are loaded from: the split waybill numbers kept there are counted, and the split print window shows the
        /// shop's default sender kept there.
        /// </summary>
        [Fact]
        public void SplitWaybillQueryAndSplitPrint_ReadTheToolsDatabase()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            // the tool and the order modules shipped in its folder, registered as the shell registers the folder's assemblies
            foreach (Type module in new[] { typeof(CommonData), typeof(Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService), typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService),
                typeof(Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter), typeof(Jalrero.OrderCommon.LogisticsTmp.IPresenter.IPrintSetPresenter) })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(module.Assembly).Build(ObjectGetter.Container);
            }
            string folder = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "MTORDER");
            Directory.CreateDirectory(Path.Combine(folder, "DB"));
            try
            {
                string conn = "Data Source=" + Path.Combine(folder, "DB", "nsdata.sdf");
                Session db = new Session(DbTypeEnum.Sqlite, conn);
                XmlDocument script = new XmlDocument();
                script.LoadXml(UpdateDbSql.GetUpdateSql((int)DbTypeEnum.Sqlite));
                foreach (XmlNode sql in script.SelectNodes("//sql"))
                {
                    db.ExecuteNonQuery(sql.InnerText);
                }
                CommonData.Initial(new View.ToolView { Code = "MTORDER" }, conn);
                typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "MTORDER");
                Session shellDb = new Session();
                shellDb.Insert(new Sys_shop { Sysid = 49, Name = "萌推一号", Appkey = "7001", R2_expires_in = DateTime.Now.AddDays(7) });
                int shopId = shellDb.GetFristEntityByWhere<Sys_shop>("appkey={0}", "7001").Id;
                db.Insert(new Bill_order { Ordercode = "MT1001", Shopid = shopId, State = 1, Receivername = "张三", Modifytime = DateTime.Now });
                db.ExecuteNonQuery("insert into bill_LogisticsNoCount (shopId, shopName, orderCode, logisticsNo) values ({0}, '萌推一号', 'MT1001', 'ZT01,ZT02')", shopId);
                db.ExecuteNonQuery("insert into sys_ShopDefault (shopid, shopname, peopleinfo) values ({0}, '萌推一号', '李四')", shopId);
                // an e-waybill template, which the window offers (the first one chosen)
                db.Insert(new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { ShipTemplateName = "系统-电子面单-韵达快递", Shipcompanyid = 12, Shipcompanyname = "系统-韵达快递", IsDzmd = true, Show = true, Modifytime = DateTime.Now });
                int count;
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

                ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.ILogisticsNoCountPresenter>().GetTotalPageCount(49, out count);
                Application.Idle += user;
                try
                {
                    ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>().StartSplitLogisticsSingleView(db.GetEntityListByWhere<Bill_order>("ordercode={0}", "MT1001"));
                }
                finally
                {
                    Application.Idle -= user;
                }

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
