using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.DYDDOrderPrint.Tests
{
    public partial class DyddJobTests
    {
        /// <summary>
        /// 高级查询 (the list presenter's ShowHighSearchView), 订单编号 chosen in its info box with one order number, 确定: only that order is listed.
        /// </summary>
        [Fact]
        public void HighSearch_ByOneOrderNumber_ListsThatOrder()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "," + Order("5002", 1, 1765000000) + "]");
                ObjectGetter.GetService<IService.IDownloadBaseService>().GetOrderTotalResults(new DbEntity.ViewEntity.OrderConditionEntity
                {
                    ShopId = site.ShopId, State = "1", StartTime = Local(1764999000), EndTime = Local(1765001000), CreateOrUpdate = "Update"
                });
                // the order module's tables that the tool's start makes, then the list as it starts
                typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("UpdataDBStructure").Invoke(null, new object[] { site.Db });
                IPresenter.IOrderListPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>();
                presenter.Start();
                View.OrderListView list = ((View.OrderListAndDetailView)presenter.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter)).GetOrderListView();
                // the start's 20-second promotion timer would fire in a later test's container
                ((Timer)typeof(View.OrderListView).GetField("_timerStartPreferential", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Stop();
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    View.HighSearchView dialog = Application.OpenForms.OfType<View.HighSearchView>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    user.Stop();
                    ((ComboBox)dialog.Controls.Find("cmbInfoName", true).Single()).SelectedValue = "OrderCode";
                    dialog.Controls.Find("txbInfoValue", true).Single().Text = "5002";
                    ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                };
                user.Start();

                presenter.ShowHighSearchView();

                user.Stop();
                Assert.Equal(new[] { "5002" }, list.dgvOrderList.Rows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).ToArray());
            }
        }
    }
}
