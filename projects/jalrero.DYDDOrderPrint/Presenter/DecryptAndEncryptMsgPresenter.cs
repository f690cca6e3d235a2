/*
 * Forwards decryption of the receiver's name, region, address and phone, for one order or for a
 * list of orders, to the injected service and returns the service's results unchanged.
 */
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.IPresenter;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class DecryptAndEncryptMsgPresenter: IDecryptAndEncryptMsgPresenter
    {
        private IDecryptAndEncryptMsgService _service;
        public DecryptAndEncryptMsgPresenter(IDecryptAndEncryptMsgService service)
        {
            _service = service;
        }
        /// <summary>
        /// 获取一条订单中加密信息(收货人名称、收货人省市县、收货人地址、收货人电话)解密后的值
        /// </summary>
        /// <param name="order">当前订单</param>
        /// <param name="erroMsg">返回的错误提示信息</param>
        /// <returns>是否解密成功</returns>
        public bool GetOneOrderDecryptMsg(Bill_order order,ref string erroMsg)
        {
            // The service decides success and may write an error text into erroMsg, which is
            // passed by ref so the caller's string is updated.
            return _service.GetOneOrderDecryptMsg(order, ref erroMsg);
        }

        /// <summary>
        /// 获取订单列表中的各个订单中加密信息(收货人名称、收货人省市县、收货人地址、收货人电话)解密后的值
        /// </summary>
        /// <param name="orderlist"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListDecryptMsg(IList<Bill_order> orderlist)
        {
            return _service.GetOrderListDecryptMsg(orderlist);
        }

    }
}
