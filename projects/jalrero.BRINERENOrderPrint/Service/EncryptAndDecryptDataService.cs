/*
 * Passes order decryption calls straight to the injected DAO. The single-order call returns the
 * DAO's success flag and error text through the ref string. The list call returns whatever list
 * the DAO returns.
 */
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.BRINERENOrderPrint.Service
{
    /// <summary>
    /// 加解密服务
    /// </summary>
    public class EncryptAndDecryptDataService : IEncryptAndDecryptDataService
    {
            /// <summary>
            /// The only state; it is set once by the constructor.
            /// </summary>
            IEncryptAndDecryptDataDao _dao;

        /// <summary>
        /// 加解密服务
        /// </summary>
        /// <param name="dao"></param>
            public EncryptAndDecryptDataService(IEncryptAndDecryptDataDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// 获得一个订单中的解密数据
        /// </summary>
        /// <param name="order"></param>
        /// <param name="erroMsg"></param>
        /// <returns></returns>
        public bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg)
        {
            // erroMsg is passed by ref, so text the DAO writes reaches the caller unchanged.
            return _dao.GetOneOrderDecrypt(order, ref erroMsg); 
        }

        /// <summary>
        /// 获得订单解密
        /// </summary>
        /// <param name="orderlist"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist)
        {
            return _dao.GetOrderListDecryptData(orderlist); 
        }
    }
}
