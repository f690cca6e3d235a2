// ChooseSalerPresenter: the sender (发货人) of the chosen orders (no part of this tool holds it), after the Pinduoduo tool's presenter and view
// of the same name (parts 202, 236) with what this tool's ChooseSalerService gives: the default sender, written onto each order (its id and
// address, as the Pinduoduo view's GetOrder does) and the orders saved.
using System.Collections.Generic;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IPresenter;
using jalrero.XPOrderPrint.IService;

namespace jalrero.XPOrderPrint.Presenter
{
    public class ChooseSalerPresenter : IChooseSalerPresenter
    {
        private readonly IChooseSalerService _chooseSalerService;

        public ChooseSalerPresenter(IChooseSalerService chooseSalerService)
        {
            _chooseSalerService = chooseSalerService;
        }

        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerService.GetDefaultAddress();
        }

        /// <summary>
        /// 把默认发货人写到订单上（isSave时保存订单）
        /// </summary>
        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave)
        {
            Bill_deliveryAddress address = _chooseSalerService.GetDefaultAddress();
            if (address != null && orderList != null)
            {
                foreach (Bill_order order in orderList)
                {
                    order.Deliveryaddress = address.Province.Trim() + " " + address.City.Trim() + " " + address.District.Trim() + " " + address.Streetaddress.Trim();
                    order.Deliveryaddressid = address.Id;
                }
                if (isSave)
                {
                    _chooseSalerService.SaveOrder(orderList);
                }
            }
            return orderList;
        }

        public void Dispose()
        {
        }
    }
}
