/*
 * Connects an embedded sender-selection control to its services and to the sender-choice dialogs.
 * Start adopts the control passed in, attaches this presenter and initialises the control with the
 * shop ids. Those ids are kept for opening the different-sender dialog. The SaveOrder overloads
 * let the control fill sender details into orders, either grouped in dictionaries or as a flat
 * list, and persist them when required. Default-address lookups go either to the saler service or
 * through the different-sender presenter.
 */
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Presenter
{
    public class ChooseSalerPresenter:IChooseSalerPresenter
    {
        #region IChooseSalerPresenter成员
        private readonly IChooseSalerService _chooseSalerService;

        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        private readonly IChooseDiffPeoplePresenter _chooseDiffPeoplePresenter;

        public ChooseSalerPresenter(IManageDeleveryPresenter manageDeleveryPresenter, IChooseSalerService chooseSalerService,IChooseDiffPeoplePresenter chooseDiffPeoplePresenter)
        {
            _chooseDiffPeoplePresenter = chooseDiffPeoplePresenter;

             _manageDeleveryPresenter = manageDeleveryPresenter;
            _chooseSalerService = chooseSalerService;
        }

        private ChooseSalerView View { get; set; }
        IList<int> shopIdList;
        public void Start(XtraUserControl chooseSalerView,IList<int> shopIdList)
        {
            this.shopIdList = shopIdList;
            // The as cast leaves View null when the control is not a ChooseSalerView; nothing is
            // attached then, and the later methods that read View need a successful Start first.
            View = chooseSalerView as ChooseSalerView;
            if (View != null)
            {
                View.Presenter = this;
                View.InitalView(shopIdList);
            }
        }

        public void ChooseDiffPeople(out Bill_deliveryAddress billDeliveryAddress)
        {
            // Passes the shop ids stored by Start, so the dialog works with those shops.
            _chooseDiffPeoplePresenter.Start(out billDeliveryAddress, shopIdList);
        }

        public DataTable GetShopDefault(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetShopDefaultByShopId(shopId);
        }

        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetDefaultAddressByShopId(shopId);
        }

        public Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            // The orders the view extracts are saved, but the caller gets back the same dictionary
            // it passed in.
            IList<Bill_order> bill_OrderList = View.GetOrder(printNameAndSinglePrintInfo);
            _chooseSalerService.SaveOrder(bill_OrderList);
            return printNameAndSinglePrintInfo;
        }

        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool  isSave)
        {
            IList<Bill_order> li = View.GetOrder(orderList);
            // With isSave false, the orders are only filled by the view and returned without being
            // persisted.
            if (isSave)
            {
                _chooseSalerService.SaveOrder(li);
            }
            return li;
        }
        public Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // This overload only asks the view to fill the orders; nothing is saved.
            return View.GetOrder(dicPrintNoAndOrderList);
        }

        public string Check()
        {
            return View.Check();
        }

        public void Dispose()
        {
        }

        public void OnChooseDeliver(out Bill_deliveryAddress bill)
        {
            _manageDeleveryPresenter.Start(out bill);
            _manageDeleveryPresenter.Dispose(); // 释放子窗口
        }
        #endregion

        #region IChooseSalerPresenter成员


        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerService.GetDefaultAddress();
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerService.GetDeliveryAddress(id);
        }

        #endregion
    }
}
