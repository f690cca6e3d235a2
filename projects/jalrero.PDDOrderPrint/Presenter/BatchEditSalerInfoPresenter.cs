/*
 * Runs the batch dialog for changing sender and delivery address details of selected orders. Start
 * loads the orders together with per-order seller address text and delivery addresses, and binds
 * them to the form. It starts the embedded sender-selection presenter for the orders' distinct
 * shops and shows the form modally. When the form saves, OnUpdateAddredd records the orders and
 * persists them through that same sub-presenter, and Start returns those orders to its caller.
 */
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.Presenter
{
    public class BatchEditSalerInfoPresenter : IBatchEditSalerInfoPresenter
    {
        private BatchEditSalerInfoView _batchEditSalerInfoView;
        private IBatchEditSalerInfoService _batchEditSalerInfoService;

        private IChooseSalerPresenter _chooseSalerPresenter;

        /// <summary>
        /// Cleared before each dialog and set only by OnUpdateAddredd, so Start returns null orders
        /// if nothing was saved.
        /// </summary>
        private IList<Bill_order> _outOrders;

        /// <summary>
        /// Only the order service is kept; the second argument is not stored.
        /// </summary>
        public BatchEditSalerInfoPresenter(IBatchEditSalerInfoService batchEditSalerInfoService,
            IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _batchEditSalerInfoService = batchEditSalerInfoService;
        }

        public BatchEditSalerInfoView View
        {
            get
            {
                if (_batchEditSalerInfoView == null)
                {
                    _batchEditSalerInfoView = new BatchEditSalerInfoView();
                    _batchEditSalerInfoView.Presenter = this;
                }
                return _batchEditSalerInfoView;
            }
        }

        /// <summary>
        /// Sender-selection presenter obtained from ObjectGetter on first use; Start,
        /// OnUpdateAddredd and Check all use this single instance.
        /// </summary>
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
        /// Returns Cancel with null orders when the service finds nothing. Otherwise it returns the
        /// dialog result and whatever orders were saved while the form was open.
        /// </summary>
        public DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> orderCodeSellerAddress;
            Dictionary<int, Bill_deliveryAddress> orderCodeAddress;
            IList<Bill_order> billOrdersList = _batchEditSalerInfoService.GetBillOrders(orderCodeId, out orderCodeSellerAddress, out orderCodeAddress);
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                View.ShowErrors();
                billOrders = null;
                return DialogResult.Cancel;
            }
            // Binding happens before the sender-selection presenter starts, the reverse of the
            // order used in the print-info dialog.
            View.BindView(billOrdersList, orderCodeSellerAddress, orderCodeAddress);
            //获取shopid
            IList<int> shops = new List<int>();
            // Distinct shop ids in first-seen order limit which senders the embedded selector
            // offers.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (!shops.Contains(billOrdersList[i].Shopid))
                    shops.Add(billOrdersList[i].Shopid);
            }
            Presenter.Start(View.chooseSalerView, shops);
            _outOrders = null;
            DialogResult dialogResult = View.ShowDialog();

            billOrders = _outOrders;
            return dialogResult;
        }

        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        //更新地址
        public void OnUpdateAddredd(IList<Bill_order> orderList)
        {
            // Recorded first so Start can return these orders. Saving is delegated to the
            // sender-selection presenter with its flag set to true.
            _outOrders = orderList;
            Presenter.SaveOrder(orderList, true);
        }

        public string Check()
        {
            return Presenter.Check();
        }

        #region IPresenterBase 成员

        /// <summary>
        /// Uses the field directly and clears it, so a later Start creates a new form.
        /// </summary>
        public void Dispose()
        {
            _batchEditSalerInfoView.Presenter = null;
            _batchEditSalerInfoView.Dispose();
            _batchEditSalerInfoView = null;
        }

        #endregion
    }
}
