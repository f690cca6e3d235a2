/*
 * Passes sender-address and order-saving calls straight through to the injected data-access
 * object. It reads the default sender address, reads a sender address by ID, and saves a list of
 * orders. No state is kept apart from the data-access reference, and the calls can be made in any
 * order.
 */
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.DbEntity;

namespace jalrero.SelveFenOrderPrint.Service
{
    public class ChooseSalerService : IChooseSalerService
    {
        /// <summary>
        /// 订单操作数据服务接口
        /// </summary>
        private IChooseSalerDao _chooseSalerDao;

        /// <summary>
        /// 初始化订单管理服务接口
        /// </summary>
        /// <param name="chooseSalerDao"></param>
        public ChooseSalerService(IChooseSalerDao chooseSalerDao)
        {
            _chooseSalerDao = chooseSalerDao;
        }

        /// <summary>
        /// 获取订单默认发货人
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerDao.GetDefaultAddress();
        }


        /// <summary>
        /// 保存订单默认发货人
        /// </summary>
        /// <param name="orders">订单集合</param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // The orders are saved exactly as the caller filled them; this method changes nothing
            // on them first.
            _chooseSalerDao.SaveOrder(orders);
        }

        /// <summary>
        /// 获取发货地址
        /// </summary>
        /// <param name="id">发货地址ID</param>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerDao.GetDeliveryAddress(id);
        }
    }
}
