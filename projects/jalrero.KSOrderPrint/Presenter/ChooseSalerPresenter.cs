/*
 * Backs an embedded control for choosing the sender address applied to orders before printing.
 * Start accepts the control only if it is a ChooseSalerView, remembers the shop ids and lets the
 * view initialise from them. Shop-default lookups and the multi-shop chooser are forwarded to the
 * choose-different-people presenter, and the single sender chooser to the delivery-management
 * presenter. The three SaveOrder overloads ask the view to apply the chosen sender to orders in
 * different groupings, and only two of them write orders through the service.
 */
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;


namespace jalrero.KSOrderPrint.Presenter
{
    public class ChooseSalerPresenter:IChooseSalerPresenter
    {
        private readonly IChooseSalerService _chooseSalerService = null;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter = null;
        private readonly IChooseDiffPeoplePresenter _chooseDiffPeoplePresenter = null;
        /// <summary>
        /// Set by Start and passed on unchanged to the multi-shop chooser.
        /// </summary>
        private IList<int> shopIdList = null;


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="manageDeleveryPresenter"></param>
        /// <param name="chooseSalerService"></param>
        /// <param name="chooseDiffPeoplePresenter"></param>
        public ChooseSalerPresenter(IManageDeleveryPresenter manageDeleveryPresenter, IChooseSalerService chooseSalerService, IChooseDiffPeoplePresenter chooseDiffPeoplePresenter)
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
        /// 打开界面
        /// </summary>
        /// <param name="chooseSalerView">类ChooseSalerView</param>
        /// <param name="shopIdList"></param>
        public void Start(XtraUserControl chooseSalerView, IList<int> shopIdList)
        {
            this.shopIdList = shopIdList;
            // With any other control type View becomes null and the view is not initialised.
            View = chooseSalerView as ChooseSalerView;
            if (View != null)
            {
                View.Presenter = this;
                View.InitalView(shopIdList);
            }
        }
        /// <summary>
        /// 选择 一对多和一对一关联的寄件人
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void ChooseDiffPeople(out Bill_deliveryAddress billDeliveryAddress)
        {
            // Uses the shop ids stored by the last Start.
            _chooseDiffPeoplePresenter.Start(out billDeliveryAddress, shopIdList);   //实现用于投射关联
            
        }
        /// <summary>
        /// 根据shopId取出多对一关联信息表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopDefault(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetShopDefaultByShopId(shopId);  //根据shopId取出多对一关联信息表
        }
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetDefaultAddressByShopId(shopId);//去寄件人信息表中取出 上一个表 对应的 寄件人信息
        }
        /// <summary>
        /// 将寄件人信息 应用于 单打界面 与 打印列表
        /// </summary>
        /// <param name="printNameAndSinglePrintInfo"></param>
        /// <returns></returns>
        public Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            // The view returns the orders to save from the nested print groups; the same
            // dictionary that came in is returned, so callers see only changes the view made to
            // the order objects inside it.
            IList<Bill_order> billOrders=View.GetOrder(printNameAndSinglePrintInfo);              
            _chooseSalerService.SaveOrder(billOrders);                                          
            return printNameAndSinglePrintInfo;
        }

        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave)
        {
            IList<Bill_order> billOrders = View.GetOrder(orderList);
            // With isSave false the orders are only prepared by the view and returned unsaved.
            if (isSave)
            {
                _chooseSalerService.SaveOrder(billOrders);
            }
            return billOrders;
        }
        public Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // This overload does not save; it only returns the view's result.
            return View.GetOrder(dicPrintNoAndOrderList);
        }

        /// <summary>
        /// 交给视图类
        /// </summary>
        /// <returns>错误信息</returns>
        public string Check()
        {
           // Validation lives entirely in the view.
           return View.Check();
        }

        public void Dispose()
        {
        }
        /// <param name="bill">返回的是寄件人地址</param>
        public void OnChooseDeliver(out Bill_deliveryAddress bill)
        {
            // Dispose runs right after Start returns, so the manage presenter's view is released
            // each time, while bill keeps whatever Start gave back.
            _manageDeleveryPresenter.Start(out bill);
            _manageDeleveryPresenter.Dispose();
        }
        /// <summary>
        /// 取得默认的地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerService.GetDefaultAddress();
        }
        /// <summary>
        /// 通过id取得地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerService.GetDeliveryAddress(id);
        }
    }
}
