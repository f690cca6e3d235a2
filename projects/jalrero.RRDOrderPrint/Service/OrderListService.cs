// OrderListService: the service of the list dao (part 107, OrderListDao); no part of this tool holds it, written after the Chuchujie tool's
// OrderListService (part 022) with the members this tool's main view calls: the shops, the list, the seller note, void/restore and the deletion
// of the orders of shops no longer bound.
using System.Collections.Generic;
using jalrero.RRDOrderPrint.Common;
using jalrero.RRDOrderPrint.DbEntity;
using jalrero.RRDOrderPrint.DbEntity.ViewEntity;
using jalrero.RRDOrderPrint.IDao;
using jalrero.RRDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.RRDOrderPrint.Service
{
    /// <summary>
    /// 订单列表服务类
    /// </summary>
    public class OrderListService : IOrderListService
    {
        private IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 人人店网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopList = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            shopList.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return shopList;
        }

        /// <summary>
        /// 获取订单列表查询列头和订单主表查询数据集
        /// </summary>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord,
                                      int orderTimeValue, int sortingStyle, int unitState, int pageNum, int unite)
        {
            return _dao.GetOrderListColumnAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, pageNum, unite);
        }

        /// <summary>
        /// 保存订单详细页数据
        /// </summary>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// 恢复已经废弃的订单
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }
    }
}
