/*
 * Gathers bill orders for one shop or for all shops. The shop selection is first turned into
 * database ids, then a session is opened per id and the DAO appends matching orders into one
 * shared list. A shop id above zero selects a single shop, and zero or less selects every shop,
 * which the "全部" picker entry with value "0" lines up with. Shop name and image lookups read the
 * same ToolServer.ShopData source the id lookup uses.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.Common;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.OrderCRM.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.Service
{
    /// <summary>
    /// 代发货通知service
    /// </summary>
    public class SMSBillMessageSendService : ISMSBillMessageSendService
    {
        private ISMSBillMessageSendDao _dao;
        public SMSBillMessageSendService(ISMSBillMessageSendDao dao)
        {
            this._dao = dao;
        }
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrderList(int shopid, string orderCode, string receicverName, string tradeTime, int orderState,string mobile)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            // Ids for which no session is found are skipped silently, so results from fewer
            // databases than shops are not reported as an error.
            IList<int> sysidList = GetSystemIdByShopId(shopid);
            if (sysidList != null && sysidList.Count > 0)
            {
                Session session; 
                foreach (int sysId in sysidList)
                {
                    session = GetSessionHelper.GetSessionBySysId(sysId);
                    if (session != null)
                    {
                        // The list is passed by ref so every database's orders land in the same
                        // collection; by-ref also lets the DAO replace the list outright.
                        _dao.GetBillOrderList(session, shopid, orderCode, receicverName, tradeTime, orderState, ref billOrderList, mobile);
                    }
                }
            }
            return billOrderList;
        }
        /// <summary>
        /// 根据店铺获取所有的数据库id
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public IList<int> GetSystemIdByShopId(int shopid)
        {
            IList<int> sysidList = new List<int>();
            if (shopid > 0)
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(shopid);
                if (shop != null)
                {
                    sysidList.Add(shop.Sysid);
                }
            }
            else
            {
                IList<Sys_shop> shopList = ToolServer.ShopData.GetShops();
                if (shopList != null && shopList.Count > 0)
                {
                    foreach (Sys_shop shop in shopList)
                    {
                        if (shop != null)
                        {
                            // Several shops can share one database, so each id is added once;
                            // otherwise the same orders would be read more than once.
                            if (!sysidList.Contains(shop.Sysid))
                            {
                                sysidList.Add(shop.Sysid);
                            }
                        }
                    }
                }
            }
            return sysidList;
        }
        /// <summary>
        /// 根据店铺id获取店铺名称
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public string GetShopNameByShopId(int shopId)
        {
           Sys_shop shop= ToolServer.ShopData.GetShopById(shopId);
           if (shop != null)
           {
               return shop.Name;
           }
           // An unknown shop id yields an empty string rather than null.
           return "";
       }
        /// <summary>
        /// 获取所有的店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetAllShopImg()
        {
            IList<BeanWithImg> bean = ToolServer.ShopData.GetShopBeanImgs();
            bean.Insert(0, new BeanWithImg { Img = null, Name = "全部", Value = "0" });
            return bean;
        }
    }
}
