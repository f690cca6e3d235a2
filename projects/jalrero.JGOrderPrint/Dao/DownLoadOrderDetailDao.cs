// DownLoadOrderDetailDao: the order store that DownloadOfOrderDetailService (part 134) saves each downloaded Jingua order through (no part of
// this tool holds it); after the other order tools' download daos: an order is matched on its shop and order code, so a second download
// updates it.
using System;
using jalrero.JGOrderPrint.DbEntity;
using jalrero.JGOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using ZALLEFEN.Response;

namespace jalrero.JGOrderPrint.Dao
{
    public class DownLoadOrderDetailDao : CommonBaseDao, IDownLoadOrderDetailDao
    {
        /// <summary>
        /// The service saves from up to five threads at once: one save at a time keeps the SQLite file from being locked.
        /// </summary>
        private static readonly object _saveLock = new object();

        /// <summary>
        /// 保存订单：同一网店同一订单号的订单更新，否则新增
        /// </summary>
        public void SaveOrder(Sys_shop shop, Order order)
        {
            if (order == null || string.IsNullOrEmpty(order.Sn))
            {
                return;
            }
            lock (_saveLock)
            {
                Session session = this.Session;
                Bill_order po = session.GetFristEntityByWhere<Bill_order>("shopid={0} and ordercode={1}", shop.Id, order.Sn) ?? new Bill_order();
                po.Shopid = shop.Id;
                po.Ordercode = order.Sn;
                po.State = DataConvert.ToInt(order.State);
                po.Tradetime = DataConvert.ToDateTime(order.CreateTime);
                po.Paytime = DataConvert.ToDateTime(order.PayTime);
                po.Payment = DataConvert.ToDecimal(order.Amount);
                po.Receivername = order.Consignee;
                po.Receivermobile = order.Mobile;
                po.Buyeraddress = order.Address;
                po.Buyermessage = order.Remark;
                po.Modifytime = DateTime.Now;
                if (po.Id > 0)
                {
                    session.UpdateByKey<Bill_order>(po);
                }
                else
                {
                    session.Insert<Bill_order>(po);
                }
            }
        }
    }
}
