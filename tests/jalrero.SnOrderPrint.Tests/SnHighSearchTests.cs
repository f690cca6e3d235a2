using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.View;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.SnOrderPrint.Tests
{
    public sealed partial class SnJobTests
    {
        /// <summary>
        /// 高级查询 from the started list (the presenter's ShowHighSearchView), one order number at the dialog's defaults (店铺 its first choice), 搜索:
        /// only that order is listed.
        /// </summary>
        [Fact]
        public void HighSearch_ByOneOrderNumber_ListsThatOrder()
        {
            Assert.True(Download("10;").IsOk);
            Assert.True(Download("20;").IsOk);
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            IPresenter.IOrderListPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>();
            presenter.Start();
            DataGridView grid = (DataGridView)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvOrderList", true)[0];
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                HighSearchView dialog = Application.OpenForms.OfType<HighSearchView>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                user.Stop();
                ((TextBox)typeof(HighSearchView).GetField("txtOrderCode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = "SN2";
                dialog.Controls.OfType<Button>().Single(b => b.Text == "搜索").PerformClick();
            };
            user.Start();

            presenter.ShowHighSearchView();

            user.Stop();
            Assert.Equal(new[] { "SN2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).ToArray());
        }
    }
}
