using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using Xunit;

namespace jalrero.AliC2MOrderPrint.Tests
{
    public sealed partial class C2MJobTests
    {
        /// <summary>
        /// 高级查询 from the opened list (the presenter's ShowHighSearchView), one order number at the dialog's defaults, 确定: only that order is listed.
        /// </summary>
        [Fact]
        public void HighSearch_ByOneOrderNumber_ListsThatOrder()
        {
            Assert.True(DownloadByModifyTime("waitsellersend").IsOk);
            Assert.True(DownloadByModifyTime("waitbuyerreceive").IsOk);
            new View.ToolView().OpenTool();
            View.OrderListView list = CommonData.ToolView.GetCurrentDisplayView().Controls.OfType<View.OrderListView>().Single();
            ((Timer)typeof(View.OrderListView).GetField("_timerStartPreferential", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Stop();
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                View.HighSearchView dialog = Application.OpenForms.OfType<View.HighSearchView>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                user.Stop();
                dialog.Controls.Find("txtOrderCode", true).Single().Text = "7002";
                ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
            };
            user.Start();

            list.OrderListPresenter.ShowHighSearchView();

            user.Stop();
            Assert.Equal(new[] { "7002" }, list.dgvOrderList.Rows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).ToArray());
        }
    }
}
