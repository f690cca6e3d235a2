// ExportOrderDao: the order export's dao (the export fields in bill_exportField, the export table of the chosen orders); no part of this tool
// holds it, written after the Kuaishou tool's (part 254) with this tool's export fields (DB/yzorder.sql): one row per order line.
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.Dao
{
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public IList<Bill_exportField> GetAllExportField()
        {
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }

        /// <summary>
        /// Hidden fields are stored with canExport off and sortIndex 0; chosen fields get sortIndex 1, 2, 3… in list order, which sets the
        /// export column order.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField fld;
            foreach (Bill_exportField f in hiddenFieldList)
            {
                fld = Session.GetEntityByKey<Bill_exportField>(f.Id);
                fld.Sortindex = 0;
                fld.Canexport = false;
                Session.UpdateByKey(fld);
            }
            foreach (Bill_exportField f in choosedFieldList)
            {
                fld = Session.GetEntityByKey<Bill_exportField>(f.Id);
                fld.Sortindex = choosedFieldList.IndexOf(f) + 1;
                fld.Canexport = true;
                Session.UpdateByKey(fld);
            }
        }

        /// <summary>
        /// One row per order line with the export fields in sortIndex order (an order's fields repeat on each of its lines); null for an
        /// empty id list, no export field or no order.
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            if (orderIdList == null || orderIdList.Count == 0)
            {
                return null;
            }
            IList<Bill_exportField> exportFieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            if (exportFieldList.Count <= 0)
            {
                return null;
            }
            IList<Bill_order> orderList = new List<Bill_order>();
            foreach (int id in orderIdList)
            {
                Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                if (order != null)
                {
                    orderList.Add(order);
                }
            }
            if (orderList.Count <= 0)
            {
                return null;
            }
            DataTable table = new DataTable();
            foreach (Bill_exportField f in exportFieldList)
            {
                table.Columns.Add(f.Fieldname);
            }
            foreach (Bill_order o in orderList)
            {
                foreach (Bill_orderProduct p in Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", new object[] { o.Id }))
                {
                    DataRow dr = table.NewRow();
                    foreach (Bill_exportField f in exportFieldList)
                    {
                        dr[f.Fieldname] = GetValue(f.Fieldcode, o, p);
                    }
                    table.Rows.Add(dr);
                }
            }
            return table;
        }

        /// <summary>
        /// The cell of one export field (by its code) for an order line; an unset time is an empty cell, an unknown code too.
        /// </summary>
        private static object GetValue(string fieldCode, Bill_order o, Bill_orderProduct p)
        {
            switch (fieldCode)
            {
                case "orderCode": return o.Ordercode;
                case "state": return OrderStateGetter.GetGetOrderStateByState(o.State);
                case "buyerNick": return o.Buyernick;
                case "receiverName": return o.Receivername;
                case "receiverMobile": return (o.Receiverphone + "," + o.Receivermobile).Trim(',');
                case "receiverDistrict": return o.Receiverdistrict;
                case "receiverStreetAddress": return o.Receiverstreetaddress;
                case "productName": return p.Productname;
                case "nums": return p.Nums;
                case "payment": return o.Payment;
                case "postFee": return o.Postfee;
                case "payTime": return o.Paytime == DateTime.MinValue ? "" : o.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                case "logisticsCompany": return o.Logisticscompany;
                case "logisticsNo": return o.Logisticsno;
                case "buyerMessage": return o.Buyermessage;
            }
            return "";
        }
    }
}
