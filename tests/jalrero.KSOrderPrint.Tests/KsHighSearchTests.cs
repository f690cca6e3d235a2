using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.View;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.KSOrderPrint.Tests
{
    public sealed partial class KsJobTests
    {
        /// <summary>
        /// 高级查询 from the started list (the presenter's ShowHighSearchView), one order number at the dialog's defaults (店铺 its first choice), 搜索:
        /// only that order is listed.
        /// </summary>
        [Fact]
        public void HighSearch_ByOneOrderNumber_ListsThatOrder()
        {
            Assert.True(DownloadByCreateTime("3").IsOk);
            Assert.True(DownloadByCreateTime("4").IsOk);
            ObjectGetter.GetPresenter<IPresenter.IStartOrderPrintPresenter>().Start();
            DataGridView grid = (DataGridView)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvOrderList", true)[0];
            Control list = grid;
            while (!(list is OrderListView)) list = list.Parent;
            // the start's 20-second promotion timer would fire in a later test's container
            ((Timer)typeof(OrderListView).GetField("_timerStartPreferential", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Stop();
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                HighSearchView dialog = Application.OpenForms.OfType<HighSearchView>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                user.Stop();
                ((TextBox)typeof(HighSearchView).GetField("txtOrderCode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = "5002";
                dialog.Controls.OfType<Button>().Single(b => b.Text == "搜索").PerformClick();
            };
            user.Start();

            ((OrderListView)list).OrderListPresenter.ShowHighSearchView();

            user.Stop();
            Assert.Equal(new[] { "5002" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).ToArray());
        }
    }
}
