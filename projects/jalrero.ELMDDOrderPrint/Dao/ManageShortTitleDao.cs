// ManageShortTitleDao: the item short titles (商品简称) by SKU (itemShortName, keyed by the onlineKey) and by item (itemMainShortName, keyed
// by the productId), filled from the goods of the tool's orders; no part of this tool holds it, written after the Douyin tools' dao of the
// same name (parts 114, 237), in the forms in which this tool's ManageShortTitleService calls it, with its values as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.ELMDDOrderPrint.Dao
{
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        /// <summary>
        /// 网店（0为全部）与搜索文字（商品名、简称、编码、商品ID、SKU）的条件
        /// </summary>
        private static string Where(string text, int shopId, IList<object> parms)
        {
            List<string> where = new List<string> { "1=1" };
            if (shopId != 0)
            {
                parms.Add(shopId);
                where.Add("shopId={" + (parms.Count - 1) + "}");
            }
            if (!string.IsNullOrEmpty(text))
            {
                parms.Add("%" + text + "%");
                string p = "{" + (parms.Count - 1) + "}";
                where.Add("(itemName like " + p + " or itemShortName like " + p + " or code like " + p + " or itemMainShortName like " + p + " or productId like " + p + " or onlineKey like " + p + ")");
            }
            return string.Join(" and ", where.ToArray());
        }

        /// <summary>
        /// 简称的条数：按SKU为行数，按商品为商品数；出错时为0
        /// </summary>
        public int GetItemListCount(string type, string text, int shopId)
        {
            try
            {
                List<object> parms = new List<object>();
                string count = type == "bysku" ? "count(id)" : "count(distinct productId)";
                return Session.ExecuteScalarToInt("select " + count + " from bill_itemShortName where " + Where(text, shopId, parms), parms.ToArray());
            }
            catch (Exception ee)
            {
                Log.WriteLog("查询简称数量报错，原因：" + ee.Message);
                return 0;
            }
        }

        /// <summary>
        /// 简称的一页：按SKU每行一条，按商品每个商品一条（它的第一条）
        /// </summary>
        public IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize)
        {
            try
            {
                List<object> parms = new List<object>();
                string where = Where(text, shopId, parms);
                if (type != "bysku")
                {
                    where = "id in (select min(id) from bill_itemShortName where " + where + " group by productId)";
                }
                return Session.GetEntityListByWhere<Bill_itemShortName>(where + " order by id", parms.ToArray(), pageNum, pageSize);
            }
            catch (Exception ee)
            {
                Log.WriteLog("查询简称数据报错，原因：" + ee.Message);
                return new List<Bill_itemShortName>();
            }
        }

        /// <summary>
        /// 订单中还没有简称记录的商品（商品ID与SKU）加入简称库
        /// </summary>
        public void UpdateItemShort(int shopId)
        {
            try
            {
                string sql = "select bp.productName, bp.outerCode, bp.skuOnlineKey, bp.productOnlineKey, bo.shopId from bill_orderProduct bp inner join bill_order bo on bp.bill_order_id=bo.id" +
                             " where (bo.isDelete=0 or bo.isDelete is null)" + (shopId != 0 ? " and bo.shopId={0}" : string.Empty) +
                             " group by bp.productName, bp.outerCode, bp.productOnlineKey, bp.skuOnlineKey, bo.shopId";
                List<Bill_itemShortName> items = new List<Bill_itemShortName>();
                foreach (DataRow row in Session.GetDataTable(sql, shopId).Rows)
                {
                    string productId = DataConvert.ToString(row["productOnlineKey"]), onlineKey = DataConvert.ToString(row["skuOnlineKey"]);
                    if (Session.ExecuteScalarToInt("select count(id) from bill_itemShortName where productId={0} and onlineKey={1}", productId, onlineKey) <= 0
                        && !items.Exists(i => i.productId == productId && i.Onlinekey == onlineKey))
                    {
                        items.Add(new Bill_itemShortName
                        {
                            Itemname = DataConvert.ToString(row["productName"]),
                            Code = DataConvert.ToString(row["outerCode"]),
                            Onlinekey = onlineKey,
                            productId = productId,
                            Shopid = DataConvert.ToInt(row["shopId"]),
                            Modifytime = DateTime.Now
                        });
                    }
                }
                if (items.Count > 0)
                {
                    Session.InsertList<Bill_itemShortName>(items);
                }
            }
            catch (Exception err)
            {
                Log.WriteLog("更新商品简称出错，原因：" + err);
            }
        }

        /// <summary>
        /// 保存一条简称：按SKU改这个SKU的简称，否则改这个商品（没有商品ID时同名商品）的简称，并写入订单商品的简称
        /// </summary>
        public void Update(Bill_itemShortName itemShortName, string type)
        {
            try
            {
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (type == "bysku")
                {
                    Session.ExecuteNonQuery("update bill_itemShortName set itemShortName={0}, modifyTime={1} where onlineKey={2}", itemShortName.Itemshortname, now, itemShortName.Onlinekey);
                    Session.ExecuteNonQuery("update bill_orderProduct set shortTitle={0} where skuOnlineKey={1}", itemShortName.Itemshortname, itemShortName.Onlinekey);
                }
                else if (!string.IsNullOrEmpty(itemShortName.productId))
                {
                    Session.ExecuteNonQuery("update bill_itemShortName set itemMainShortName={0}, modifyTime={1} where productId={2}", itemShortName.itemMainShortName, now, itemShortName.productId);
                    Session.ExecuteNonQuery("update bill_orderProduct set shortTitle={0} where productOnlineKey={1}", itemShortName.itemMainShortName, itemShortName.productId);
                }
                else
                {
                    Session.ExecuteNonQuery("update bill_itemShortName set itemMainShortName={0}, modifyTime={1} where itemName={2}", itemShortName.itemMainShortName, now, itemShortName.Itemname);
                    Session.ExecuteNonQuery("update bill_orderProduct set shortTitle={0} where productName={1}", itemShortName.itemMainShortName, itemShortName.Itemname);
                }
            }
            catch (Exception ee)
            {
                Log.WriteLog("更新商品简称以及订单商品表失败，原因：" + ee.Message);
            }
        }

        /// <summary>
        /// 商品中已有SKU简称的第一条
        /// </summary>
        public Bill_itemShortName GetItemShortForItemShortName(string productId)
        {
            return Session.GetFristEntityByWhere<Bill_itemShortName>("productId={0} and itemShortName<>''", productId);
        }

        /// <summary>
        /// 商品中已有商品简称的第一条
        /// </summary>
        public Bill_itemShortName GetItemShortForitemMainShortName(string productId)
        {
            return Session.GetFristEntityByWhere<Bill_itemShortName>("productId={0} and itemMainShortName<>''", productId);
        }
    }
}
