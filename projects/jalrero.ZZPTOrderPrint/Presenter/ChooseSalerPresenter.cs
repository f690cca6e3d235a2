// ChooseSalerPresenter: the sender choice (发货人) of the print dialogs that OrdersPrintPresenter (part 162) saves onto the orders; no part of this
// tool holds it: the Kuaishou tool's (part 222) with the members this tool's print calls, the senders coming from its ManageDeleveryService.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.View;

namespace jalrero.ZZPTOrderPrint.Presenter
{
    public class ChooseSalerPresenter : IChooseSalerPresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IOrderListService _orderListService;

        public ChooseSalerPresenter(IManageDeleveryService manageDeleveryService, IOrderListService orderListService)
        {
            _manageDeleveryService = manageDeleveryService;
            _orderListService = orderListService;
        }

        private ChooseSalerView View { get; set; }

        public void Start(UserControl chooseSalerView, IList<int> shopIdList)
        {
            View = chooseSalerView as ChooseSalerView;
            if (View != null)
            {
                View.Presenter = this;
                View.InitalView(shopIdList);
            }
        }

        /// <summary>
        /// 把所选发货人写到订单上（isSave时保存订单）
        /// </summary>
        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave)
        {
            IList<Bill_order> billOrders = View.GetOrder(orderList);
            if (isSave)
            {
                foreach (Bill_order order in billOrders)
                {
                    _orderListService.SaveOrder(order);
                }
            }
            return billOrders;
        }

        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }
    }
}
