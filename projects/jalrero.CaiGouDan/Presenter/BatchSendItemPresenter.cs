// BatchSendItemPresenter: the 发货 dialog of the purchase-order list (OrderListPresenter.OnBatchSendItem); no part of this tool holds it or its view,
// written after the Taobao tool's (part 164) in its plainest form: the chosen purchase orders, a courier and a waybill number each, 发货.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter, IPresenterBase
    {
        private readonly IBatchSendItemService _service;

        public BatchSendItemPresenter(IBatchSendItemService service)
        {
            _service = service;
        }

        public BatchSendItemView View { get; private set; }

        /// <summary>
        /// 打开发货窗口
        /// </summary>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            if (orderList == null || orderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要发货的采购单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (View = new BatchSendItemView())
            {
                View.Presenter = this;
                View.InitialView(orderList, _service.GetShipCompanies());
                View.ShowDialog();
            }
        }

        /// <summary>
        /// 发货：逐单发货，返回失败的原因（全部成功时为空）
        /// </summary>
        public string SendItem(IList<Bill_order> orderList, IList<string> companyCodes, IList<string> outSids)
        {
            List<string> failures = new List<string>();
            for (int i = 0; i < orderList.Count; i++)
            {
                string failure = string.IsNullOrEmpty(outSids[i]) ? "采购单" + orderList[i].Ordercode + "没有运单号" : _service.SendItem(orderList[i], companyCodes[i], outSids[i]);
                if (!string.IsNullOrEmpty(failure))
                {
                    failures.Add(failure);
                }
            }
            return string.Join("\r\n", failures);
        }

        /// <summary>
        /// 发货短信：本工具不发短信
        /// </summary>
        public string SendSmsMessage(IList<Bill_order> sendedList, IList<Bill_order> orderList, int templateType)
        {
            return "采购单不发送短信";
        }
    }
}
