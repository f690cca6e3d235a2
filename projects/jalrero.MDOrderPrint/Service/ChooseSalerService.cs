/*
 * Passes saler-selection requests straight to the injected DAO: reading the default delivery
 * address or one by id, and saving orders. It holds no state other than the DAO and adds no checks
 * of its own.
 */
using System.Collections.Generic;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.MDOrderPrint.Service
{
    /// <summary>
    /// 选择业务员逻辑处理
    /// </summary>
    public class ChooseSalerService : IChooseSalerService, IServiceBase
    {
        private IChooseSalerDao _chooseSalerDao;

        #region 构造函数
        public ChooseSalerService(IChooseSalerDao chooseSalerDao)
        {
            _chooseSalerDao = chooseSalerDao;
        }
        #endregion

        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerDao.GetDefaultAddress();
        }

        /// <summary>
        /// 预览订单、打印订单业务员保存
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // The whole list goes to the DAO in one call; no null or empty check happens here.
            _chooseSalerDao.SaveOrder(orders);
        }

        /// <summary>
        /// 发货地址获取
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerDao.GetDeliveryAddress(id);
        }
    }
}
