// BatchSendItemPresenter: the 发货 dialog of the purchase-order list (OrderListPresenter.OnBatchSendItem); no part of this tool holds it or its view,
// written after the Taobao tool's (part 164) in its plainest form: the chosen purchase orders, a courier and a waybill number each, 发货.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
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
        /// 发送发货提醒短信（Taobao 工具的同名方法，part 164）：已发货的订单（sendedList 为空时为全部订单）交订单模块按短信模板发送，返回失败的原因
        /// </summary>
        public string SendSmsMessage(IList<Bill_order> sendedList, IList<Bill_order> orderList, int templateType)
        {
            return DataConvert.ToString(ExcuteUseProgessBar.Excute("发送发货提醒短信", parms =>
            {
                IList<Bill_orders> billOrderList = (orderList ?? new List<Bill_order>()).Where(o => sendedList == null || sendedList.Any(s => s.Id == o.Id)).Select(order => new Bill_orders
                {
                    Ordercode = order.Ordercode, Receivermobile = order.Receivermobile, Buyernick = order.Buyernick, Logisticscompany = order.Logisticscompany,
                    Logisticsno = order.Logisticsno, Shopid = order.Shopid, Deliverytime = order.Deliverytime, Receivername = order.Receivername
                }).ToList();
                return billOrderList.Count > 0 ? ObjectGetter.GetService<ISmsSendMessageService>().SendSmsMessage(billOrderList, templateType) : "无发送数据";
            }));
        }
    }
}
