/*
 * Exposes order decryption, logistics-code extraction and merged-order lookup as a service. Each
 * call is forwarded unchanged to the injected data-access object, so every result and side effect
 * comes from that object.
 */
using System.Collections.Generic;
using DalreTro.Response;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool.IService;
using Renrafen.ToolBox;
using Renrafen.ToolBox.Common;
using jalrero.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;


namespace jalrero.IxvonexOrderPrint.Service
{
    public class EncryptAndDecryptDataService : IEncryptAndDecryptDataService, IServiceBase
    {
        /// <summary>
        /// Set once in the constructor and used by every method. A null argument is not checked
        /// here and would only surface on the first call.
        /// </summary>
        private IEncryptAndDecryptDataDao _dao;


        public EncryptAndDecryptDataService(IEncryptAndDecryptDataDao dao)
        {
            _dao = dao;
        }


        /// <summary>
        /// 获取解密得到椅子订单信息，解密姓名手机号。。
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool GetOneOrderDecrypt(Bill_order order, ref  string erroMsg)
        {
            // The error message is passed by reference, so whatever the data-access call writes
            // into it reaches the caller along with the boolean result.
            return _dao.GetOneOrderDecrypt(order, ref erroMsg);

        }

        public IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist,bool isFilter)
        {
            // The list and the filter flag are handed over as given.
            return _dao.GetOrderListDecryptData(orderlist, isFilter);
        }


        /// <summary>
        /// 从快递面单信息中获取物流编码
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="type">1：二维码，2：物流码</param>
        /// <param name="text"></param>
        /// <returns></returns>
        public string GetOrderCode(int shopId, string type, string text)
        {
            // The type string goes through as the caller supplied it, without being checked
            // against the documented values.
            return _dao.GetOrderCode(shopId, type, text);
        }


        /// <summary>
        /// 获取改订单下可能由多笔订单合并而成的包含详细信息的集合
        /// </summary>
        /// <param name="listOrder">包含订单号的list</param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public List<SoldOrderIdMergeDetail> GetMergeOrder(IList<Bill_order> listOrder, int shopId)
        {
            return _dao.GetMergeOrder(listOrder, shopId);
        }


    }
}
