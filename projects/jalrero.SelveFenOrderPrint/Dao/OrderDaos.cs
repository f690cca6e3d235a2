// The tool's smaller daos, which the standing services of part 138 take and no part of this tool holds (ship, seller note, print information,
// delete, history delete, sender, bill of loading, sort columns, export fields, delivery-note templates, printers, couriers), written after the
// other order tools' daos of the same names (the Amazon tool's, part 003; the Weimob tool's, part 087) with the members their services call.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using Renrafen.DataUtil;

namespace jalrero.SelveFenOrderPrint.Dao
{
    /// <summary>
    /// 批量发货
    /// </summary>
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao
    {
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            return GetOrders(listOrderId);
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            foreach (Bill_order order in billOrders)
            {
                UpdateOrder(order);
            }
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsno={0}", logisticNo);
        }
    }

    /// <summary>
    /// 修改卖家备注
    /// </summary>
    public class BatchEditSellerNoteDao : CommonBaseDao, IBatchEditSellerNoteDao
    {
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            return GetOrders(orderCodeId);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orderId);
        }

        public void Update(Bill_order billOrder)
        {
            Session.UpdateByKey(billOrder);
        }
    }

    /// <summary>
    /// 修改打印信息（快递公司、运单号）
    /// </summary>
    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao
    {
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            return GetOrders(orderCode);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orderId);
        }

        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return GetBillOrderProduct(orderId);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        /// <summary>
        /// 快递单模板（订单模块的，未删除的）
        /// </summary>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao().GetAllShipTemplate(true);
        }

        public void UpdateBill(IList<Bill_order> billOrders)
        {
            foreach (Bill_order order in billOrders)
            {
                Session.UpdateByKey(order);
            }
        }
    }

    /// <summary>
    /// 删除订单（连同其商品）
    /// </summary>
    public class BatchDeleteOrderDao : CommonBaseDao, IBatchDeleteOrderDao
    {
        public void Delete(IList<int> orderCodeId)
        {
            foreach (int id in orderCodeId)
            {
                Session.ExecuteNonQuery("delete from bill_orderProduct where bill_order_id={0}", id);
                Session.ExecuteNonQuery("delete from bill_order where id={0}", id);
            }
        }
    }

    /// <summary>
    /// 删除历史订单
    /// </summary>
    public class BatchDeleteOrderListDao : CommonBaseDao, IBatchDeleteOrderListDao
    {
        /// <summary>
        /// 在 time 之前下单的订单（shopid 为0时全部网店）
        /// </summary>
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            if (shopid > 0)
            {
                return Session.GetEntityListByWhere<Bill_order>("tradetime<{0} and shopid={1}", DateTime.Parse(time), shopid);
            }
            return Session.GetEntityListByWhere<Bill_order>("tradetime<{0}", DateTime.Parse(time));
        }

        public void DeleteOrder(Bill_order order)
        {
            Session session = Session;
            session.BeginTransaction();
            try
            {
                session.ExecuteNonQuery("delete from bill_orderProduct where bill_order_id={0}", order.Id);
                session.ExecuteNonQuery("delete from bill_order where id={0}", order.Id);
                session.Commit();
            }
            catch
            {
                session.Rollback();
                throw;
            }
        }
    }

    /// <summary>
    /// 发货人
    /// </summary>
    public class ChooseSalerDao : CommonBaseDao, IChooseSalerDao
    {
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("isdefault=1");
        }

        public void SaveOrder(IList<Bill_order> orders)
        {
            foreach (Bill_order order in orders)
            {
                Session.UpdateByKey(order);
            }
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", id);
        }
    }

    /// <summary>
    /// 提货单：订单的商品
    /// </summary>
    public class BillOfLoadingDao : CommonBaseDao, IBillOfLoadingDao
    {
        /// <summary>
        /// orderIds 为逗号分隔的订单id（非数字的略去）
        /// </summary>
        public IList<Bill_orderProduct> GetBillProdect(string orderIds)
        {
            List<object> parms = new List<object>();
            foreach (string part in (orderIds ?? string.Empty).Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    parms.Add(id);
                }
            }
            if (parms.Count == 0)
            {
                return new List<Bill_orderProduct>();
            }
            string list = string.Join(",", Enumerable.Range(0, parms.Count).Select(i => "{" + i + "}").ToArray());
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id in (" + list + ")", parms.ToArray());
        }
    }

    /// <summary>
    /// 排序设置的列
    /// </summary>
    public class BillOrderSortSettingDao : CommonBaseDao, IBillOrderSortSettingDao
    {
        public IList<Bill_column> GetAllColumn()
        {
            return Session.GetEntityListByWhere<Bill_column>();
        }

        public Bill_column GetColumnByColumnCode(string code)
        {
            return Session.GetFristEntityByWhere<Bill_column>("columncode={0}", code);
        }
    }

    /// <summary>
    /// 导出订单
    /// </summary>
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public IList<Bill_exportField> GetAllExportField()
        {
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortindex");
        }

        /// <summary>
        /// 选中的字段按其顺序导出，其他的不导出
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Session session = Session;
            for (int i = 0; i < choosedFieldList.Count; i++)
            {
                choosedFieldList[i].Canexport = true;
                choosedFieldList[i].Sortindex = i + 1;
                choosedFieldList[i].Modifytime = DateTime.Now;
                session.UpdateByKey(choosedFieldList[i]);
            }
            foreach (Bill_exportField field in hiddenFieldList)
            {
                field.Canexport = false;
                field.Modifytime = DateTime.Now;
                session.UpdateByKey(field);
            }
        }

        /// <summary>
        /// 导出表：可导出的字段（字段名为列名），每个订单一行，取订单中与字段代码同名的列；没有可导出的字段时为 null
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            IList<Bill_exportField> fields = GetAllExportField().Where(f => f.Canexport).ToList();
            if (fields.Count == 0)
            {
                return null;
            }
            DataTable table = new DataTable();
            foreach (Bill_exportField field in fields)
            {
                table.Columns.Add(field.Fieldname);
            }
            Session session = Session;
            foreach (int id in orderIdList)
            {
                DataTable order = session.GetDataTable("select * from bill_order where id={0}", id);
                if (order.Rows.Count == 0)
                {
                    continue;
                }
                DataRow row = table.NewRow();
                foreach (Bill_exportField field in fields)
                {
                    if (order.Columns.Contains(field.Fieldcode))
                    {
                        row[field.Fieldname] = order.Rows[0][field.Fieldcode];
                    }
                }
                table.Rows.Add(row);
            }
            return table;
        }
    }

    /// <summary>
    /// 发货单模板：订单模块的发货单模板（未删除的）
    /// </summary>
    public class InvoiceTmpDao : Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao, IInvoiceTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return GetAllInvoiceTem("del=0");
        }
    }

    /// <summary>
    /// 打印设置（一行）
    /// </summary>
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        public Bill_printSet GetPrintSet()
        {
            return Session.GetFristEntityByWhere<Bill_printSet>();
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            entity.Modifytime = DateTime.Now;
            if (entity.Id > 0)
            {
                Session.UpdateByKey(entity);
            }
            else
            {
                Session.Insert(entity);
            }
        }
    }

    /// <summary>
    /// 快递单模板所用的物流公司：订单模块的快递单模板
    /// </summary>
    public class ShipTemplateDao : Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao, IShipTemplateDao
    {
        public DataTable GetCompanyIds()
        {
            return GetShipCompanyIds();
        }
    }
}
