// BatchEditSalerInfoPresenter: this tool's copy of the Kuaishou tool's (itself the MT tool's, part 245), with the members this tool's callers use (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Presenter
{
    /// <summary>
    /// Dialog presenter for changing the sender on many orders at once; the actual sender choice is
    /// delegated to the embedded choose-sender presenter.
    /// </summary>
    public class BatchEditSalerInfoPresenter : IBatchEditSalerInfoPresenter
    {
        private BatchEditSalerInfoView _batchEditSalerInfoView;
        private readonly IBatchEditSalerInfoService _batchEditSalerInfoService;
        private IChooseSalerPresenter _chooseSalerPresenter;
        /// <summary>
        /// Set only when the user saves.
        /// </summary>
        private IList<Bill_order> _outOrders;

        public BatchEditSalerInfoPresenter(IBatchEditSalerInfoService batchEditSalerInfoService)
        {
            _batchEditSalerInfoService = batchEditSalerInfoService;
        }

        public BatchEditSalerInfoView View
        {
            get
            {
                if (_batchEditSalerInfoView == null)
                {
                    _batchEditSalerInfoView = new BatchEditSalerInfoView { Presenter = this };
                }
                return _batchEditSalerInfoView;
            }
        }

        public IChooseSalerPresenter Presenter
        {
            get
            {
                if (_chooseSalerPresenter == null)
                {
                    _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }
                return _chooseSalerPresenter;
            }
        }

        /// <summary>
        /// 批量修改发件人
        /// </summary>
        public DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> dicDefault;
            Dictionary<int, Bill_deliveryAddress> dicShopDefaultAddress;
            IList<Bill_order> list = _batchEditSalerInfoService.GetBillOrders(orderCodeId, out dicDefault, out dicShopDefaultAddress);
            // A null or empty order list shows an error and cancels without opening the dialog.
            if (list == null || list.Count < 1)
            {
                View.ShowErrors();
                billOrders = null;
                return DialogResult.Cancel;
            }
            View.BindView(list, dicDefault, dicShopDefaultAddress);
            // Distinct shop ids in first-seen order.
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < list.Count; i++)
            {
                if (!shopIdList.Contains(list[i].Shopid))
                {
                    shopIdList.Add(list[i].Shopid);
                }
            }
            // After BindView and before ShowDialog so the embedded panel knows the shops.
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
            _outOrders = orderList;
            Presenter.SaveOrder(orderList, true);
        }

        public string Check()
        {
            return Presenter.Check();
        }

        public void Dispose()
        {
            _batchEditSalerInfoView.Presenter = null;
            _batchEditSalerInfoView.Dispose();
            _batchEditSalerInfoView = null;
        }
    }
}
