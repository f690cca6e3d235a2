/*
 * Backs an embedded panel for choosing the sender of orders shop by shop. Start attaches to the
 * given panel and keeps the shop ids, which ChooseDiffPeople later hands to the sender-list
 * dialog. Per-shop defaults are read through the sender-list presenter, while the default address
 * and single addresses come from this presenter's own service. The SaveOrder overloads let the
 * panel fill sender data into orders. The nested-dictionary overload always writes to storage, the
 * list overload writes only when isSave is true, and the plain dictionary overload only returns
 * the panel's result.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using jalrero.OrderPrint.DbEntity;
using System.Data;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Presenter
{
    /// <summary>
    /// 选择发件人
    /// </summary>
    /// <date>2012-3-19</date>
    public class ChooseSalerPresenter : IChooseSalerPresenter, IPresenterBase
    {
        private readonly IChooseSalerService _chooseSalerService;
        private ChooseSalerView View { get; set; }
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        private readonly IChooseDiffPeoplePresenter _chooseDiffPeoplePresenter;

        /// <summary>
        /// Kept from Start for ChooseDiffPeople. It is null until Start runs.
        /// </summary>
        IList<int> shopIdList;

        public ChooseSalerPresenter(IManageDeleveryPresenter manageDeleveryPresenter, IChooseSalerService chooseSalerService
            , IChooseDiffPeoplePresenter chooseDiffPeoplePresenter)
        {
            _chooseDiffPeoplePresenter = chooseDiffPeoplePresenter;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _chooseSalerService = chooseSalerService;
        }

        #region IChooseSalerPresenter 成员

        public void Start(XtraUserControl chooseSalerView,IList<int> shopIdList)
        {
            this.shopIdList = shopIdList;
            // Other control types leave View null. SaveOrder and Check dereference View, so they
            // need Start to have run with a ChooseSalerView.
            View = chooseSalerView as ChooseSalerView;
            if (View != null)
            {
                View.Presenter = this;
                View.InitalView(shopIdList);
            }
        }

        /// <summary>
        /// 选择发件人列表
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void ChooseDiffPeople(out Bill_deliveryAddress billDeliveryAddress)
        {
            // The out value is whatever the sender-list presenter assigns.
            _chooseDiffPeoplePresenter.Start(out billDeliveryAddress, shopIdList);
        }

        /// <summary>
        ///  根据店铺ID 获取对应的发件人 和 下载模板
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopDefault(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetShopDefaultByShopId(shopId);
        }
        /// <summary>
        ///  根据店铺ID 获取店铺对应发件人发件人信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetDefaultAddressByShopId(shopId);
        }


        public Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            // Orders are pulled out of the nested dictionary and saved. The same input dictionary
            // object is then returned to the caller.
            IList<Bill_order> orderList = View.GetOrder(printNameAndSinglePrintInfo);
            _chooseSalerService.SaveOrder(orderList);
            return printNameAndSinglePrintInfo;
        }

        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave)
        {
            IList<Bill_order> list = View.GetOrder(orderList);
            // With isSave false, the panel still fills the orders and the result is returned, but
            // nothing is written.
            if (isSave)
            {
                _chooseSalerService.SaveOrder(list);
            }
            return list;
        }


        public Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Only the panel's transformation is applied. Nothing is saved.
            return View.GetOrder(dicPrintNoAndOrderList);
        }

        public string Check()
        {
            return View.Check();
        }

        public void Dispose()
        {
        }



         ///<summary>
         ///快转到发货人管理界面
         ///</summary>
        public void OnChooseDeliver(out Bill_deliveryAddress bill)
        {
            // Disposed right after the call returns. The same injected presenter is used again on
            // the next call.
            _manageDeleveryPresenter.Start(out bill);
            _manageDeleveryPresenter.Dispose();
        }

        #endregion

        #region IChooseSalerPresenter 成员

        public Bill_deliveryAddress GetDefaultAddress()
        {
           return  _chooseSalerService.GetDefaultAddress();
  
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
           return  _chooseSalerService.GetDeliveryAddress(id);
        }
        #endregion
    }
}
