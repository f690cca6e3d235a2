// BatchEditSalerInfoPresenter (批量修改 → 发货人信息): no part of this tool holds it; written after the Kuaishou tool's (projects/jalrero.KSOrderPrint/Presenter/BatchEditSalerInfoPresenter.cs)
// with the members this tool's order list and dialog use; the chosen orders are read through the tool's order list service (it has no seller-info service).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Presenter
{
    /// <summary>
    /// Dialog presenter for changing the sender on many orders at once; the actual sender choice is
    /// delegated to the embedded choose-sender presenter.
    /// </summary>
    public class BatchEditSalerInfoPresenter : IBatchEditSalerInfoPresenter
    {
        private readonly IOrderListService _orderListService;
        private BatchEditSalerInfoView _batchEditSalerInfoView;
        private IChooseSalerPresenter _chooseSalerPresenter;
        /// <summary>
        /// Set only when the user saves, so it stays null if the dialog is cancelled.
        /// </summary>
        private IList<Bill_order> _outOrders;

        public BatchEditSalerInfoPresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        public BatchEditSalerInfoView View
        {
            get { return _batchEditSalerInfoView ?? (_batchEditSalerInfoView = new BatchEditSalerInfoView { Presenter = this }); }
        }

        public IChooseSalerPresenter Presenter
        {
            get { return _chooseSalerPresenter ?? (_chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>()); }
        }

        /// <summary>
        /// 批量修改发件人
        /// </summary>
        public DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders)
        {
            _outOrders = null;
            billOrders = null;
            IList<Bill_order> list = _orderListService.GetOrderListByIds(orderCodeId);
            // A null or empty order list shows an error and cancels without opening the dialog.
            if (list == null || list.Count < 1)
            {
                View.ShowErrors();
                return DialogResult.Cancel;
            }
            View.BindView(list);
            IList<int> shopIdList = new List<int>();
            foreach (Bill_order order in list)
            {
                if (!shopIdList.Contains(order.Shopid))
                {
                    shopIdList.Add(order.Shopid);
                }
            }
            Presenter.Start(View.chooseSalerView, shopIdList);
            DialogResult dr = View.ShowDialog();
            billOrders = _outOrders;
            return dr;
        }

        /// <summary>
        /// 保存并更新
        /// </summary>
        public void OnUpdateAddredd(IList<Bill_order> orderList)
        {
            _outOrders = Presenter.SaveOrder(orderList, true);
        }

        public string Check()
        {
            return Presenter.Check();
        }

        public void Dispose()
        {
            if (_batchEditSalerInfoView != null)
            {
                _batchEditSalerInfoView.Presenter = null;
                _batchEditSalerInfoView.Dispose();
                _batchEditSalerInfoView = null;
            }
        }
    }
}
