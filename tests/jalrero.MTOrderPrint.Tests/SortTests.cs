using System.Linq;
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
    }
}
