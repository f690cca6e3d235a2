/*
 * Copies orders from a source session into the local database and keeps related reference data in
 * step. UpdateData reads the orders traded within a time window for each shop of one sysid from
 * the passed session. It updates each order in the inherited Session by order code or inserts it,
 * and then replaces that order's product lines. DeleteData removes orders of shops that are no
 * longer listed and orders traded before a cut-off. It clears the order tables outright when no
 * shop exists. UpdateSysshipTempLate copies ship companies from the common session's templates
 * into the local template table when no local row has that company name.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Util.Common;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using Sys_shipTemplate = Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate;

namespace jalrero.OrderSaleCount.Dao
{
    public class UpdateSysDataDao : CommonBaseDao, IUpdateSysDataDao
    {

        /// <summary>
        /// 更新本地数据
        /// </summary>
        public void UpdateData(Session seesion, string lastUpdatetime, string updateTimeNow, int sysid,bool iscorrelAtion)
        {
            // Only shops belonging to sysid are synced; a null or empty shop list makes the call
            // do nothing.
            IList<Sys_shop> shoplist = ToolServer.ShopData.GetShopsBySys(new int[] { sysid });
            if (shoplist != null && shoplist.Count > 0)
            {

                foreach (Sys_shop s in shoplist)
                {
                    // Reads from the passed seesion, not the inherited Session. Both ends of the
                    // time window are strict, so an order traded exactly at lastUpdatetime or
                    // updateTimeNow is skipped. Orders marked as deleted are excluded.
                    IList<Bill_order> billorderlist = seesion.GetEntityListByWhere<Bill_order>("isDelete = 0 and TradeTime >'" + lastUpdatetime + "' and TradeTime <'" + updateTimeNow + "' and shopid=" + s.Id, new object[0]);
                    if (billorderlist != null && billorderlist.Count > 0)
                    {
                        for (int i = 0; i < billorderlist.Count; i++)
                        {
                            // Existence is checked in the target Session by order code, which
                            // decides below between update and insert.
                            Bill_order tempbillorder = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", new object[] { billorderlist[i].Ordercode });
                            // For sysid 18 the state is remapped before saving: 2 becomes 0, 3
                            // becomes 2, 5 becomes 3, 4 becomes 5, 6 becomes 4, and any other
                            // value becomes 1.
                            if (sysid == 18)
                            {
                                switch (billorderlist[i].State)
                                {
                                    case 2:
                                        billorderlist[i].State = 0;
                                        break;
                                    case 3:
                                        billorderlist[i].State = 2;
                                        break;
                                    case 5:
                                        billorderlist[i].State = 3;
                                        break;
                                    case 4:
                                        billorderlist[i].State = 5;
                                        break;
                                    case 6:
                                        billorderlist[i].State = 4;
                                        break;
                                    default:
                                        billorderlist[i].State = 1;
                                        break;
                                }
                            }
                            if (tempbillorder != null)
                            {
                                // An existing local order is overwritten by matching orderCode, so
                                // the source's values replace every stored field written by the
                                // update.
                                Session.UpdateByWhere<Bill_order>(billorderlist[i], "orderCode ={0}", new object[] { billorderlist[i].Ordercode });
                            }
                            else
                            {
                                Session.Insert<Bill_order>(billorderlist[i]);
                            }
                            // Local lines for the code are deleted only when the source has lines,
                            // so an order with no source lines keeps its old local lines.
                            IList<Bill_orderProduct> bill_orderProductlist = seesion.GetEntityListByWhere<Bill_orderProduct>("orderCode ={0}", new object[] { billorderlist[i].Ordercode });
                            if (bill_orderProductlist != null && bill_orderProductlist.Count > 0)
                            {
                                Session.DeleteByWhere<Bill_orderProduct>("orderCode ={0}", new object[] { billorderlist[i].Ordercode });
                                foreach (Bill_orderProduct t in bill_orderProductlist)
                                {
                                    // Each line is pointed at the order's Id as read from the
                                    // source session.
                                    t.Bill_order_id = billorderlist[i].Id;
                                    if (iscorrelAtion)
                                    {
                                        // With iscorrelAtion set, lines whose product name matches
                                        // Bill_itemShortName entries take the entry's code as
                                        // Outercode. With several matches, the same line is
                                        // inserted once per match, each time carrying the next
                                        // code.
                                        IList<Bill_itemShortName> listitemShortName = Session.GetEntityListByWhere<Bill_itemShortName>("itemName ={0}", new object[] { t.Productname });
                                        if (listitemShortName != null && listitemShortName.Count > 0)
                                        {
                                            foreach (var item in listitemShortName)
                                            {
                                                t.Outercode = item.Code;
                                                Session.Insert<Bill_orderProduct>(t);
                                            }
                                        }
                                        else
                                        {
                                            Session.Insert<Bill_orderProduct>(t);
                                        }
                                    }
                                    else
                                    {
                                        Session.Insert<Bill_orderProduct>(t);
                                    }
                                }
                            }

                        }
                    }
                }
            }
            
        }

        public void DeleteData(string updateTimeNow)
        {
            // Works over every shop ToolServer returns, not over a single system.
            IList<Sys_shop> shoplist = ToolServer.ShopData.GetShops();
            string shopIds = string.Empty;
            string sql = string.Empty;
            if (shoplist!=null &&  shoplist.Count > 0)
            {
                foreach (Sys_shop s in shoplist)
                {
                    // The trailing comma is removed by Trim(','), so shops 4 and 9 give "shopId
                    // NOT IN (4,9)".
                    shopIds += s.Id.ToString() + ",";
                }
                //删除订单商品数据
                string condition = "shopId NOT IN (" + shopIds.Trim(',') + ")";
                // Product lines are found through their orders, so they are deleted by each
                // order's code before the orders themselves are removed.
                IList<Bill_order> billorderlist = Session.GetEntityListByWhere<Bill_order>(condition, new object[0]);
                if (billorderlist != null && billorderlist.Count > 0)
                {
                    foreach (var billorder in billorderlist)
                    {
                        Session.DeleteByWhere<Bill_orderProduct>("orderCode ={0}", new object[] { billorder.Ordercode });
                    }
                    //删除订单数据
                    sql = "DELETE FROM bill_order WHERE shopId NOT IN (" + shopIds.Trim(',') + ")";  
                    Session.ExecuteNonQuery(sql);
                }

                // Only orderCode is requested for orders traded before updateTimeNow. The codes
                // are collected first so their product lines can still be deleted after the orders
                // are gone.
                IList<Bill_order> billorder1 = Session.GetEntityListByWhere<Bill_order>("TradeTime<'"+updateTimeNow+"'", new object[0], new[] { "orderCode" });
                if (billorder1 != null && billorder1.Count >0)
                {
                    Session.DeleteByWhere<Bill_order>("TradeTime<'" + updateTimeNow + "'", new object[0]);
                    foreach (var billorder in billorder1)
                    {
                        Session.DeleteByWhere<Bill_orderProduct>("orderCode ={0}", new object[] { billorder.Ordercode });
                    }
                }
            }
            else
            {
                // With no shops at all, orders, product lines and item short names are all
                // removed.
                Session.ExecuteNonQuery("DELETE FROM bill_order");
                Session.ExecuteNonQuery("DELETE FROM bill_orderProduct");
                Session.ExecuteNonQuery("DELETE FROM bill_itemShortName");
            }
            
        }
        /// <summary>
        /// 更新发货模板快递模板公司图片
        /// </summary>
        public void UpdateSysshipTempLate()
        {
            //获取月结账号表里所有的模板
            IList<Sys_shipTemplate> templatelist = GetCommomSession.GetSession().GetEntityListByWhere<Sys_shipTemplate>("del=0", new object[0]);
            // Sys_shipTemplate is the aliased common entity read from GetCommomSession, while
            // Sys_shipTempLate is the local entity written through Session.
            if (templatelist != null && templatelist.Count > 0)
            {
                // One instance is reused for every insert, and its fields and Id are set again on
                // each pass.
                var sysshipTemplate = new Sys_shipTempLate();
                foreach (Sys_shipTemplate t in templatelist)
                {
                    // A company counts as already present when any local template with del=0
                    // carries the same company name.
                    Sys_shipTempLate t1 = Session.GetFristEntityByWhere<Sys_shipTempLate>("del=0 and shipCompanyName ={0}", new object[] { t.Shipcompanyname });
                    if (t1 == null)
                    {
                        sysshipTemplate.Shipcompanyid = t.Shipcompanyid;
                        sysshipTemplate.Shipcompanyname = t.Shipcompanyname;
                        sysshipTemplate.ShipTemplateName = t.Shipcompanyname;
                        sysshipTemplate.Backgroundimage = t.Backgroundimage;
                        sysshipTemplate.Del = 0;
                        // The new Id is the current maximum plus one, read just before each
                        // insert; if the maximum is 7, the row gets 8.
                        int id = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplate");
                        sysshipTemplate.Id = id + 1;
                        Session.Insert<Sys_shipTempLate>(sysshipTemplate);
                    }
                }
            }
            else
            {
                var sysshipTemplate = new Sys_shipTempLate();
                foreach (var temp in templatelist ?? new List<Sys_shipTemplate>())
                {
                    sysshipTemplate.Shipcompanyid = temp.Shipcompanyid;
                    sysshipTemplate.Shipcompanyname = temp.Shipcompanyname;
                    sysshipTemplate.ShipTemplateName = temp.Shipcompanyname;
                    sysshipTemplate.Backgroundimage = temp.Backgroundimage;
                    sysshipTemplate.Del = 0;
                    var id = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplate");
                    sysshipTemplate.Id = id + 1;
                    Session.Insert<Sys_shipTempLate>(sysshipTemplate);
                }
            }
        }
    }
}
