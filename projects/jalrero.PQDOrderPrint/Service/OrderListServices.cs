// The order list's services (no part of this tool holds them), written after the Kuaishou tool's (part 109) with the members this tool's
// presenters call: the list over OrderListDao with the shell's Pinquduo shops and couriers, the ship (发货) back to the platform through the
// shell's Pinquduo client (ToolServer.PQD.Order.SendGood), and the export table.
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.PQDOrderPrint.Common;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using jalrero.PQDOrderPrint.IDao;
using jalrero.PQDOrderPrint.IService;
using PQDSDK;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private readonly IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 拼趣多网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shops = new List<BeanWithImg>(ToolServer.ShopData.GetShopBeanImgsBySys(SysHelper.CurrSysId));
            shops.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shops;
        }

        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShopsBySys(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 快递公司（第一项为未选择，值为-1）
        /// </summary>
        public IList<Bean> GetAllExpressCompany()
        {
            IList<Bean> companies = new List<Bean> { new Bean("", "-1") };
            foreach (Sys_shipCompany company in ToolServer.BaseData.GetShipCompanyList())
            {
                companies.Add(new Bean(company.Name, company.Id.ToString()));
            }
            return companies;
        }

        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchEntity)
        {
            return _dao.GetOrderListColumnAndData(searchEntity);
        }

        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            return _dao.GetTotalPageCount(searchEntity, out orderCount);
        }

        public IList<Bill_order> GetOrderListByHighCondition(OrderListHighSearchConditionEntity condition)
        {
            return _dao.GetOrderListByHighCondition(condition);
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        public IList<Bean> GetPrintBatchTimes()
        {
            IList<Bean> times = new List<Bean>();
            foreach (string time in _dao.GetPrintBatchTimes())
            {
                times.Add(new Bean(time + " 已打印", time));
            }
            return times;
        }

        public IList<string> GetUniteOrderCodes(int shopId)
        {
            return _dao.GetUniteOrderCodes(shopId);
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        public void UpdateOrders(IList<Bill_order> orders)
        {
            _dao.UpdateOrders(orders);
        }

        public bool SaveProductShortName(Bill_itemShortName shortName)
        {
            return _dao.SaveProductShortName(shortName);
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderIds(IList<int> orderIds)
        {
            return _dao.GetOrderProductListByOrderIds(orderIds);
        }

        public void AbandonOrder(IList<int> ids, bool abandon)
        {
            _dao.AbandonOrder(ids, abandon);
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        public void DeleteOrders(IList<int> ids)
        {
            _dao.DeleteOrders(ids);
        }

        public int DeleteOrdersBefore(int shopId, DateTime before)
        {
            return _dao.DeleteOrdersBefore(shopId, before);
        }

        public void UpdateBillColumn(string columnCode, int width)
        {
            _dao.UpdateBillColumn(columnCode, width);
        }

        public void SaveLogisticsNoCount(Jalrero.OrderCommon.Common.DbEntity.Bill_LogisticsNoCounts count)
        {
            _dao.SaveLogisticsNoCount(count);
        }
    }

    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        private readonly IOrderListDao _dao;
        private bool _stop;

        public BatchSendItemService(IOrderListDao dao)
        {
            _dao = dao;
        }

        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;

        /// <summary>
        /// 逐个发货：订单须为待发货且有快递公司与运单号；平台接受后订单记为已发货（状态2）及发货时间。
        /// 拼趣多的物流公司名取该平台的快递公司名（没有对应时用系统快递公司名）
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _stop = false;
            List<SendItemStateEntity> states = new List<SendItemStateEntity>();
            for (int i = 0; i < listOrder.Count && !_stop; i++)
            {
                Bill_order order = listOrder[i];
                SendItemStateEntity state = new SendItemStateEntity { orderId = order.Id };
                if (order.State != (int)OrderStateEnum.等待发货)
                {
                    state.Errors = "订单不是待发货订单";
                }
                else if (order.Logisticscompanyid <= 0 || string.IsNullOrEmpty(order.Logisticsno))
                {
                    state.Errors = "请先填写快递公司和运单号";
                }
                else
                {
                    SendGoodRequest request = new SendGoodRequest();
                    request.Order_sn = order.Ordercode;
                    request.Invoice_no = order.Logisticsno.Trim();
                    Sys_sysShipCompany sysCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, SysHelper.CurrSysId);
                    request.Shipping_name = sysCompany != null && !string.IsNullOrEmpty(sysCompany.Name) ? sysCompany.Name : order.Logisticscompany;
                    SendGoodResponse response = ToolServer.PQD.Order.SendGood(request, order.Shopid);
                    if (response != null && response.Code == "1")
                    {
                        state.Success = true;
                        order.State = (int)OrderStateEnum.等待确认收货;
                        order.Deliverytime = DateTime.Now;
                        _dao.UpdateOrders(new List<Bill_order> { order });
                    }
                    else
                    {
                        state.Errors = response == null ? "发货失败" : response.Msg;
                    }
                }
                states.Add(state);
                if (SendItemProgressChanged != null)
                {
                    SendItemProgressChanged(i + 1, "已发货" + (i + 1) + "个订单");
                }
            }
            if (SendItemFinished != null)
            {
                SendItemFinished(states);
            }
        }

        public void Stop()
        {
            _stop = true;
        }
    }

    public class ExportOrderService : IExportOrderService, IServiceBase
    {
        private readonly IExportOrderDao _dao;
        private readonly IOrderListDao _orderListDao;

        public ExportOrderService(IExportOrderDao dao, IOrderListDao orderListDao)
        {
            _dao = dao;
            _orderListDao = orderListDao;
        }

        public IList<Bill_exportField> GetExportFields()
        {
            return _dao.GetExportFields();
        }

        public void SaveExportFields(IList<Bill_exportField> fields)
        {
            _dao.SaveExportFields(fields);
        }

        /// <summary>
        /// 导出表：导出字段（可导出的，按次序）为列，每个订单一行
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            DataTable table = new DataTable();
            List<Bill_exportField> fields = new List<Bill_exportField>();
            foreach (Bill_exportField field in _dao.GetExportFields())
            {
                if (field.Canexport && !table.Columns.Contains(field.Fieldname))
                {
                    fields.Add(field);
                    table.Columns.Add(field.Fieldname);
                }
            }
            foreach (Bill_order order in _orderListDao.GetOrderListByIds(orderIdList))
            {
                DataRow row = table.NewRow();
                foreach (Bill_exportField field in fields)
                {
                    row[field.Fieldname] = DataConvert.ToString(OrderFields.GetValue(order, field.Fieldcode));
                }
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
