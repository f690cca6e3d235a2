/*
 * Coordinates a sender and saler chooser user control. Start receives an existing control, links
 * it back to this presenter and initialises it with the shop ids, which are also kept for
 * ChooseDiffPeople. Address lookups go either to the different-people presenter or to the saler
 * service. OnChooseDeliver opens the delivery management presenter and disposes it once it
 * returns. The SaveOrder overloads let the view fill orders through GetOrder, and some of them
 * persist the result through the service. View is set only in Start, so SaveOrder and Check need
 * Start to have run first with a ChooseSalerView.
 */
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using DevExpress.XtraEditors;
using jalrero.DYDDOrderPrint.View;
using System.Data;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class ChooseSalerPresenter : IChooseSalerPresenter
    {
        private readonly IChooseSalerService _chooseSalerService;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        private readonly IChooseDiffPeoplePresenter _chooseDiffPeoplePresenter;
        /// <summary>
        /// Shop ids from the last Start, reused when choosing a different address.
        /// </summary>
        private IList<int> shopIdList;
        public ChooseSalerPresenter(IManageDeleveryPresenter manageDeleveryPresenter,IChooseSalerService chooseSalerService
            ,IChooseDiffPeoplePresenter chooseDiffPeoplePresenter)
        {           
            _chooseDiffPeoplePresenter = chooseDiffPeoplePresenter;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _chooseSalerService = chooseSalerService;            

        }
        private ChooseSalerView View
        {
            get;
            set;
        }
        /// <summary>
        /// 开始选择业务员
        /// </summary>
        /// <param name="chooseSalerView"></param>
        public void Start(XtraUserControl chooseSalerView,IList<int> shopIdList)
        {
            this.shopIdList = shopIdList;
            // A control of any other type makes View null, and the control is then neither linked
            // nor initialised.
            this.View = chooseSalerView as ChooseSalerView;
            if (View != null)
            {
                View.Presenter = this;
                View.InitalView(shopIdList);
            }          
        }
        /// <summary>
        /// 选择其他地址
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void ChooseDiffPeople(out Bill_deliveryAddress billDeliveryAddress)
        {          
            // The chosen address comes back through the out parameter, limited to the shop ids
            // given to Start.
            _chooseDiffPeoplePresenter.Start(out billDeliveryAddress,shopIdList);           
        }
        /// <summary>
        /// 得到一条店铺默认发件人信息 DataTable
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopDefault(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetShopDefaultByShopId(shopId);
        }

        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetDefaultAddressByShopId(shopId);
        }

        /// <summary>
        /// </summary>
        /// <param name="printNameAndSinglePrintInfo"></param>
        /// <returns></returns>
        public Dictionary<string, Dictionary<string, IList<Bill_order>>> 
            SaveOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
           
            // The view turns the nested print-name dictionary into a flat order list, which is
            // saved; the method returns the same dictionary object it received.
            IList<Bill_order> orderList = View.GetOrder(printNameAndSinglePrintInfo);
            _chooseSalerService.SaveOrder(orderList);
            return printNameAndSinglePrintInfo;
        }
        /// <summary>
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList,bool isSave)
        {
            IList<Bill_order> newOrderList = View.GetOrder(orderList);
            // With isSave false the view-filled orders are returned without being persisted.
            if (isSave)
            {              
                _chooseSalerService.SaveOrder(newOrderList);              
            }
            return newOrderList;
        }

        public Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // This overload only lets the view fill the orders and never saves them.
            return View.GetOrder(dicPrintNoAndOrderList);
        }
        /// <summary>
        /// 打印前检查
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            return View.Check();
        }

        /// <summary>
        /// Dispose does nothing, since the view was handed in to Start rather than created here.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// 增加或编辑地点
        /// </summary>
        /// <param name="bill"></param>
        public void OnChooseDeliver(out Bill_deliveryAddress bill)
        {
            // The delivery presenter returns the selected address through the out parameter and is
            // disposed right after its dialog closes.
            _manageDeleveryPresenter.Start(out  bill);
            _manageDeleveryPresenter.Dispose();
        }

        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerService.GetDefaultAddress();
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerService.GetDeliveryAddress( id);
        }
    }
}
