using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    public partial class ListJobTests
    {
        /// <summary>
        /// 批量修改 → 物流信息 with 没有运单号时，自动生成运单号: the order that has a waybill number keeps it, the one without gets the start number.
        /// </summary>
        [Fact]
        public void AutoNumberingOfOrdersWithoutANumberKeepsTheNumbersOrdersHave()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                StartWithOrderModules(db);
                List<Bill_order> orders = new List<Bill_order> { new Bill_order { Ordercode = "A1", Logisticsno = "W-OLD" }, new Bill_order { Ordercode = "A2" } };
                using (BatchEditShipInfoView view = new BatchEditShipInfoView(orders))
                {
                    view.ShipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                    view.CurrentShipTemplate = new Sys_shipTemplate { Shipcompanyid = 1, Shipcompanyname = "中通快递" };
                    Field<ComboBox>(view, "cmbAutoType").SelectedIndex = 0;
                    Field<TextBox>(view, "txtLogisticNo").Text = "100000000001";
                    string errors;

                    view.AutoCreateLogisticNo(orders, false, false, out errors);

                    Assert.Equal(new[] { "W-OLD", "100000000001" }, orders.Select(o => o.Logisticsno).ToArray());
                }
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 下载订单's conditions with 待发货 and 待收货 both ticked (全部 not): the state codes are one list, 1;2;3.
        /// </summary>
        [Fact]
        public void DownloadConditionOfWaitingToSendAndToReceiveListsEachState()
        {
            Shell.Start();
            using (OrderConditionView view = new OrderConditionView())
            {
                Field<CheckBox>(view, "chkAll").Checked = false;
                Field<CheckBox>(view, "chkWaitSendGoods").Checked = true;
                Field<CheckBox>(view, "chkWaitReceiving").Checked = true;

                Assert.Equal("1;2;3", view.GetConditionValue(26).State);
            }
        }
    }
}
