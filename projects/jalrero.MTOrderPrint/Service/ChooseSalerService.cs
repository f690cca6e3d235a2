/*
 * Delivery-address lookups and order saving for the saler-choosing step, each passed straight to
 * the injected dao with no checks or conversion of its own.
 */
using System.Collections.Generic;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.Service
{
    public class ChooseSalerService : IChooseSalerService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IChooseSalerDao _chooseSalerDao;

        public ChooseSalerService(IChooseSalerDao chooseSalerDao)
        {
            _chooseSalerDao = chooseSalerDao;
        }


        /// <summary>
        /// 获取默认的发货地址
        /// </summary>
        /// <returns>返回订单信息</returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerDao.GetDefaultAddress();
        }


        /// <summary>
        /// 保存订单数据
        /// </summary>
        /// <param name="orders">订单集合</param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            _chooseSalerDao.SaveOrder(orders);
        }

        /// <summary>
        /// Looks one address up by Id, unlike GetDefaultAddress, which takes no key; what a missing
        /// Id returns depends on the dao.
        /// </summary>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerDao.GetDeliveryAddress(id);
        }

    }
}
