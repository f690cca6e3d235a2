// ManageShortTitleDao: the Dao of ManageShortTitleService (part 096), written from that caller after the Pinduoduo tool's (part 124, as the
// Mengtui tool's copy holds it) with the members IManageShortTitleDao names (no part of this tool holds it).
using System;
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.ZZPTOrderPrint.Dao
{
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        /// <summary>
        /// 查询商品：网店（0为全部）未删除订单的商品，名称/简称/商家编码含查询字；无编码的按名称、有编码的按编码各取一条
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code)
        {
            string text = code ?? string.Empty;
            IList<Bill_orderProduct> products = Session.GetEntityListByWhere<Bill_orderProduct>(
                "bill_order_id in (select id from bill_order where isDelete=0 and ({0}=0 or shopId={0})) and ({1}='' or productName like {2} or shortTitle like {2} or outerCode like {2}) order by productName,outerCode",
                id, text, "%" + text + "%");
            List<Bill_orderProduct> resultList = new List<Bill_orderProduct>();
            foreach (Bill_orderProduct product in products)
            {
                bool noCode = string.IsNullOrEmpty(product.Outercode);
                if (resultList.FindIndex(p => noCode ? string.IsNullOrEmpty(p.Outercode) && p.Productname == product.Productname : p.Outercode == product.Outercode) < 0)
                {
                    resultList.Add(product);
                }
            }
            return resultList;
        }

        /// <summary>
        /// 查询所有订单
        /// </summary>
        public IList<Bill_order> GetOrder()
        {
            return Session.GetAllEntity<Bill_order>();
        }

        /// <summary>
        /// 删除订单商品
        /// </summary>
        public void DeleteOrder(int id)
        {
            Session.DeleteByKey<Bill_orderProduct>(id);
        }

        /// <summary>
        /// 保存简称：同一商品（线上标识）的订单商品都改为新简称，简称库有则改、无则加；简称为空时不改
        /// </summary>
        public void Update(Bill_orderProduct product)
        {
            if (string.IsNullOrEmpty(product.Shorttitle))
            {
                return;
            }
            if (!string.IsNullOrEmpty(product.Productonlinekey))
            {
                foreach (Bill_orderProduct item in Session.GetEntityListByWhere<Bill_orderProduct>("productOnlineKey={0}", product.Productonlinekey))
                {
                    item.Shorttitle = product.Shorttitle;
                    Session.UpdateByKey(item);
                }
                Bill_itemShortName shortName = Session.GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", product.Productonlinekey);
                if (shortName != null)
                {
                    shortName.Itemshortname = product.Shorttitle;
                    shortName.Modifytime = DateTime.Now;
                    Session.UpdateByKey(shortName);
                    return;
                }
            }
            try
            {
                Bill_itemShortName item = new Bill_itemShortName();
                item.Modifytime = DateTime.Now;
                item.Code = product.Outercode;
                item.Itemname = product.Productname;
                item.Itemshortname = product.Shorttitle;
                item.Onlinekey = product.Productonlinekey;
                Session.Insert(item);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.ToString());
            }
        }
    }
}
