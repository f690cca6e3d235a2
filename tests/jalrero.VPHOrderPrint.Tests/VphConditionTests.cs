using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.VPHOrderPrint.Tests
{
    public sealed partial class VphJobTests
    {
        /// <summary>
        /// 全部 ticked in the download dialog's condition view: the download takes the orders waiting for shipment (10) and the
        /// refunded ones (49), the codes the single boxes give.
        /// </summary>
        [Fact]
        public void AllStatesOfTheConditionView_DownloadTheOrdersWaitingForShipmentAndTheRefunded()
        {
            View.OrderConditionView view = new View.OrderConditionView();
            ((CheckBox)view.Controls.Find("chkAll", true).Single()).Checked = true;
            OrderConditionEntity condition = view.GetConditionValue(19);
            condition.ShopId = _shopId;
            condition.StartTime = DateTime.Now.AddDays(-1);
            condition.EndTime = DateTime.Now;

            ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(condition);

            IList<string> codes = Orders().Select(o => o.Ordercode).ToList();
            Assert.Contains("V1001", codes);
            Assert.Contains("V1003", codes);
        }
    }
}
