using System.Linq;
using System.Windows.Forms;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.MTOrderPrint.Tests
{
    public sealed partial class MtJobTests
    {
        /// <summary>
        /// 排序's kept columns and direction (AppConfig/MTOrderPrint) order the list: oldest created first, then newest first.
        /// </summary>
        [Fact]
        public void Sort_TheKeptColumnsAndDirection_OrderTheList()
        {
            Assert.True(DownloadUnshipped().IsOk);
            IBillOrderSortSettingPresenter sort = ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>();
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();

            sort.SaveColumns("tradeTime,", "ASC");
            Assert.Equal(new[] { "MT1003", "MT1001" }, list.GetOrderListColumnAndData(0, -1, -1, "", -1, 0, 0, 1, -1, -1).billOrderList.Select(o => o.Ordercode).ToArray());
            sort.SaveColumns("tradeTime,", "DESC");
            Assert.Equal(new[] { "MT1001", "MT1003" }, list.GetOrderListColumnAndData(0, -1, -1, "", -1, 0, 0, 1, -1, -1).billOrderList.Select(o => o.Ordercode).ToArray());
        }

        /// <summary>
        /// 排序's dialog, shown, lets both directions be seen: neither 升序 nor 降序 covers the other.
        /// </summary>
        [Fact]
        public void SortDialog_ShowsAscendingAndDescendingSideBySide()
        {
            using (View.BilllOrderSortSettingView view = new View.BilllOrderSortSettingView())
            {
                view.Show();
                RadioButton asc = view.Controls.OfType<RadioButton>().Single(r => r.Text == "升序");
                RadioButton desc = view.Controls.OfType<RadioButton>().Single(r => r.Text == "降序");

                Assert.False(asc.Bounds.IntersectsWith(desc.Bounds), "升序 at " + asc.Bounds + ", 降序 at " + desc.Bounds);
            }
        }
    }
}
