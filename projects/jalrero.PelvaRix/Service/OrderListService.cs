// OrderListService: the service of the tool's order list (no part of this tool holds it), after the Mengtui tool's OrderListService (part 133):
// the GALLATOR shops, the couriers, and the list, note, delete and restore of the tool's own OrderListDao; the receiver decryption through
// the tool's DecryptAndEncryptMsgDao (as the Kuaishou tool's list decrypts one order).
using System.Collections.Generic;
using jalrero.PelvaRix.Common;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.DbEntity.ViewEntity;
using jalrero.PelvaRix.IDao;
using jalrero.PelvaRix.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.PelvaRix.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private readonly IOrderListDao _dao;
        private readonly IDecryptAndEncryptMsgDao _decryptDao;

        public OrderListService(IOrderListDao dao, IDecryptAndEncryptMsgDao decryptDao)
        {
            _dao = dao;
            _decryptDao = decryptDao;
        }

        /// <summary>
        /// 获取店铺集（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopList = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            shopList.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return shopList;
        }

        /// <summary>
        /// 获取所有的系统快递公司
        /// </summary>
        public IList<Bean> GetAllExpressCompany()
        {
            IList<Bean> expressList = new List<Bean>();
            IList<Renrafen.ToolBox.DbEntity.Sys_shipCompany> companyList = ToolServer.BaseData.GetShipCompanyList();
            if (companyList != null)
            {
                foreach (Renrafen.ToolBox.DbEntity.Sys_shipCompany item in companyList)
                {
                    expressList.Add(new Bean { Name = item.Name, Value = item.Id.ToString() });
                }
            }
            return expressList;
        }

        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            return _dao.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 作废订单
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 对订单的收货人信息进行解密
        /// </summary>
        public bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg)
        {
            return _decryptDao.GetOneOrderDecryptMsg(order, ref ErrorMsg);
        }
    }
}
