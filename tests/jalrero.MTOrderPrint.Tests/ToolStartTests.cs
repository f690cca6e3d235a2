using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.MTOrderPrint.Tests
{
    public sealed partial class MtJobTests
    {
        /// <summary>
        /// Opening the tool (ToolPresenter.OnOpenTool → StartOrderPrintPresenter → the order list's Start, whose first step purges the orders
        /// of shops deleted from the shell): the orders of the tool's Mengtui shops (platform 49) stay, and the list shows the waiting one; the
        /// order of a shop the shell no longer has goes.
        /// </summary>
        [Fact]
        public void OpeningTheTool_KeepsTheStoredOrdersOfItsShops()
        {
            Assert.True(DownloadUnshipped().IsOk);
            _db.Insert(new Bill_order { Ordercode = "GONE1", Shopid = 999, State = 1, Isdelete = 0 });
            // the order modules' database, which the tool's start opens before the list (as in the detail save test)
            Session common = new Session(DbTypeEnum.SqLite, "Data Source=" + Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf"));
            Jalrero.OrderCommon.Common.ModuleTables.Apply(common, typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, "logisticstmp.sql");
            Jalrero.OrderCommon.Common.ModuleTables.Apply(common, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly, "deliverytmp.sql");
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            // the template module shipped in the tool folder, whose message presenter the tool's close stops
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly).Build(ObjectGetter.Container);

            IPresenter.IStartOrderPrintPresenter tool = ObjectGetter.GetPresenter<IPresenter.IStartOrderPrintPresenter>();
            tool.Start();
            DataGridView grid = (DataGridView)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvOrderList", true)[0];
            string[] listed = grid.Rows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).ToArray();
            // closed as the tool's close does (its timers stopped)
            tool.Dispose();

            Assert.Equal(new[] { "MT1001", "MT1003" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            Assert.Equal(2, _db.GetEntityListByWhere<Bill_orderProduct>("1=1").Count);
            Assert.Contains("MT1001", listed);
        }
    }
}
