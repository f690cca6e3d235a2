using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IPresenter;
using jalrero.BBOrderPrint.View;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.BBOrderPrint.Tests
{
    public sealed partial class BbJobTests
    {
        /// <summary>
        /// 高级查询 from the started list (the presenter's ShowHighSearchView), one order number at the dialog's defaults (店铺 its first choice), 搜索:
        /// only that order is listed.
        /// </summary>
        [Fact]
        public void HighSearch_ByOneOrderNumber_ListsThatOrder()
        {
            DownloadTwo();
            IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
            presenter.Start();
            DataGridView grid = (DataGridView)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvOrderList", true)[0];
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                HighSearchView dialog = Application.OpenForms.OfType<HighSearchView>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                user.Stop();
                ((TextBox)typeof(HighSearchView).GetField("txtOrderCode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = "B7002";
                dialog.Controls.OfType<Button>().Single(b => b.Text == "搜索").PerformClick();
            };
            user.Start();

            presenter.ShowHighSearchView();

            user.Stop();
            Assert.Equal(new[] { "B7002" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).ToArray());
        }
    }
}
