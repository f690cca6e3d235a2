/*
 * Lists and maintains per-buyer delivery records in Bill_deliveryAddress, where contact holds a
 * buyer nick and synchState holds a bill type. GetDeliveryNameList merges saved rows with
 * placeholder rows for grouped order buyers that have no saved row yet. Update writes mobile and
 * delivery name onto the row matched by contact, synchState and shop, or inserts the given row.
 * Text values are placed in SQL literals after EscapeSql doubles their single quotes.
 */
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;


namespace jalrero.IxvonexOrderPrint.Dao
{
    public class ManageSpDelivryInfoDao : CommonBaseDao, IManageSpDeliveryInfoDao
    {
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public IList<Bill_deliveryAddress> GetDeliveryNameList(int shopid, string code)
        {
            IList<Bill_deliveryAddress> deliveryList = null;

            // Two filters are built side by side: orders are filtered on billType and saved rows
            // on synchState, both limited to values above 1, with the same shop and search text.
            string strWhere = "billType >1";
            string strWheredm = "synchState >1";
            if (shopid > 0)
            {
                strWhere += " and shopid=" + shopid;
                strWheredm += " and shopid=" + shopid;
            }
            if (!string.IsNullOrEmpty(code))
            {
                strWhere += " and buyerNick like '%" + EscapeSql(code) + "%'";
                strWheredm += " and contact like '%" + EscapeSql(code) + "%'";

            }
            // Grouping applies only to the order query, giving one entry per buyer nick, shop and
            // bill type.
            strWhere += " group by buyerNick,shopid,billType";

            deliveryList = Session.GetEntityListByWhere<Bill_deliveryAddress>(strWheredm);           
            if(deliveryList==null)
            {
                deliveryList=new List<Bill_deliveryAddress>();
            }
            var orderList = Session.GetEntityListByWhere<Bill_order>(strWhere, null,new string[] { "buyerNick", "shopid", "billType" });
            if(orderList!=null&&orderList.Count>0)
            {
                foreach(var item in orderList)
                {
                    // A placeholder is built only when no saved row matches; it is added to the
                    // returned list but not stored. For example, buyer "x" in shop 3 with billType
                    // 2 and no saved row yields an unsaved entry with contact "x", shopid 3 and
                    // synchState 2.
                    var delivery = Session.GetFristEntityByWhere<Bill_deliveryAddress>("contact='" + EscapeSql(item.Buyernick) + "' and synchState=" + item.Billtype + " and shopid=" + item.Shopid);
                    if(delivery==null)
                    {
                        delivery = new Bill_deliveryAddress();
                        delivery.Contact =item.Buyernick;
                        delivery.Shopid = item.Shopid;
                        delivery.SynchState = item.Billtype;
                        deliveryList.Add(delivery);
                    }
                }
            }         

            return deliveryList;
        }
        public void DeleteDeliveryInfo(string buyerNick, int billType, int shopid)
        {
            // Rows are removed by contact and shop only, so billType plays no part in the filter;
            // an empty nick deletes nothing.
            if (!string.IsNullOrEmpty(buyerNick))
            {
                Session.DeleteByWhere<Bill_deliveryAddress>("contact='" + EscapeSql(buyerNick) + "' and shopid=" + shopid);
            }      
        }

        public void Update(Bill_deliveryAddress deliveryAddress)
        {
            if (deliveryAddress != null)
            {
                // Only mobile and delivery name are copied onto an existing row; its other columns
                // keep their stored values.
                var delivery= Session.GetFristEntityByWhere<Bill_deliveryAddress>("contact='" + EscapeSql(deliveryAddress.Contact) + "' and synchState=" + deliveryAddress.SynchState+" and shopid="+deliveryAddress.Shopid);
                if (delivery != null)
                {
                    delivery.Mobile = deliveryAddress.Mobile;
                    delivery.Deliveryname = deliveryAddress.Deliveryname;
                    Session.UpdateByKey(delivery);
                }
                else
                {
                    Session.Insert(deliveryAddress);
                }
            }
        }

        public bool CheckSpNameRepeat(string spName, int shopid)
        {
            // Returns false when any row in the shop already has this contact, whatever its
            // synchState, and true when the name is free.
            var billDeliveryAddress= Session.GetFristEntityByWhere<Bill_deliveryAddress>("contact='" + EscapeSql(spName) + "' and shopid =" + shopid);
            if (billDeliveryAddress != null)
            {
                return false;
            }
            return true;
        }
    
    }
}
