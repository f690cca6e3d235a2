// OrderListService: the order list's service (no part of this tool holds it; the ship call, DDApiService of part 252, takes the products of
// an order from it), after the other order tools' OrderListService with the members this tool's presenters call, over its OrderListDao: the
// Dangdang shops, the couriers, the list and an order's detail, the print and void flags, deleting orders, the short titles, the column
// layouts, the export table (bill_exportField's fields by their codes), the senders and the orders of a print batch.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.DDOrderPrint.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.Enum;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.IDao;
using jalrero.DDOrderPrint.IService;

namespace jalrero.DDOrderPrint.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private readonly IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        /// 当当网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shops = ToolServer.ShopData.GetShopBeanImgsBySys(SysHelper.CurrSysId);
            shops.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shops;
        }

        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShopsBySys(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 快递公司（外壳程序的基础数据）
        /// </summary>
        public IList<Bean> GetAllExpressCompany()
        {
            IList<Bean> companies = new List<Bean>();
            foreach (Sys_shipCompany company in ToolServer.BaseData.GetShipCompanyList() ?? new List<Sys_shipCompany>())
            {
                companies.Add(new Bean(company.Name, company.Id.ToString()));
            }
            return companies;
        }

        /// <summary>
        /// 删除已删除网店的订单
        /// </summary>
        public void DelOrder()
        {
            _dao.DeleteOrdersOfShopsNotIn(GetAllShop().Select(s => s.Id).ToList());
        }

        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchCondition)
        {
            return _dao.GetOrderListColumnAndData(searchCondition);
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        /// <summary>
        /// 保存订单详情（备注与旗帜只存在本地：当当的备注不回传）
        /// </summary>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            try
            {
                _dao.UpdateOrders(new List<Bill_order> { billOrder });
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存订单详情失败", ex);
                return false;
            }
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        public void UpdateOrders(IList<Bill_order> orders)
        {
            _dao.UpdateOrders(orders);
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        public void AbandonOrder(IList<int> orderIdList)
        {
            _dao.SetIsDelete(orderIdList, 1);
        }

        public void RecoveryOrder(IList<int> orderIdList)
        {
            _dao.SetIsDelete(orderIdList, 0);
        }

        public void DeleteOrders(IList<int> orderIdList)
        {
            _dao.DeleteOrders(orderIdList);
        }

        public int DeleteOrdersBefore(DateTime time, int shopId)
        {
            return _dao.DeleteOrdersBefore(time, shopId);
        }

        /// <summary>
        /// 商品（简称管理）；dicShop 为商品编号对应的网店名称
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int shopId, string code, out Dictionary<string, string> dicShop)
        {
            IList<Bill_orderProduct> products = _dao.GetBillOrderProducts(shopId, code);
            Dictionary<int, string> shopNames = GetAllShop().ToDictionary(s => s.Id, s => s.Name);
            dicShop = new Dictionary<string, string>();
            foreach (Bill_orderProduct product in products)
            {
                string name;
                if (shopNames.TryGetValue(product.Shopid, out name))
                {
                    dicShop[DataConvert.ToString(product.Productonlinekey)] = name;
                }
            }
            return products;
        }

        public IList<Bill_grid> GetBillGrids()
        {
            return _dao.GetBillGrids();
        }

        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _dao.GetColumns(gridCode, out billGridColumns);
        }

        public void SaveGridColumns(IList<Bill_gridColumn> billGridColumns, string gridCode)
        {
            _dao.SaveGridColumns(billGridColumns, gridCode);
        }

        public void UpdateBillColumnWidth(string columnName, int width)
        {
            _dao.UpdateBillColumnWidth(columnName, width);
        }

        /// <summary>
        /// 导出的表：每个可导出的字段一列（字段名为列名），每个订单一行
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIds)
        {
            IList<Bill_exportField> fields = _dao.GetExportFields();
            DataTable table = new DataTable("订单");
            foreach (Bill_exportField field in fields)
            {
                if (!table.Columns.Contains(field.Fieldname))
                {
                    table.Columns.Add(field.Fieldname);
                }
            }
            Dictionary<int, string> shopNames = GetAllShop().ToDictionary(s => s.Id, s => s.Name);
            foreach (Bill_order order in _dao.GetOrderListByIds(orderIds))
            {
                DataRow row = table.NewRow();
                foreach (Bill_exportField field in fields)
                {
                    row[field.Fieldname] = GetFieldValue(order, field.Fieldcode, shopNames);
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// 订单字段（导出字段、列表列的编码）的显示值
        /// </summary>
        public static string GetFieldValue(Bill_order order, string code, IDictionary<int, string> shopNames)
        {
            switch ((code ?? string.Empty).ToLower())
            {
                case "ordercode": return order.Ordercode;
                case "state": return OrderStateGetter.GetOrderStateName(order.State);
                case "buyernick": return order.Buyernick;
                case "receivername": return order.Receivername;
                case "receivermobile": return order.Receivermobile;
                case "receiverphone": return order.Receiverphone;
                case "receiverdistrict": return order.Receiverdistrict;
                case "receiverstreetaddress": return order.Receiverstreetaddress;
                case "receiverzip": return order.Receiverzip;
                case "productname": return order.Productname;
                case "nums": return order.Nums.ToString();
                case "payment": return order.Payment.ToString("0.00");
                case "postfee": return order.Postfee.ToString("0.00");
                case "price": return order.Totalfee.ToString("0.00");
                case "tradetime": return FormatTime(order.Tradetime);
                case "paytime": return FormatTime(order.Paytime);
                case "deliverytime": return FormatTime(order.Deliverytime);
                case "logisticscompany": return order.Logisticscompany;
                case "logisticsno": return order.Logisticsno;
                case "islogisticsprinted": return order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                case "isdeliveryprinted": return order.Isdeliveryprinted == 1 ? "已打印" : "未打印";
                case "isbillofloadingprinted": return order.IsBillOfLoadingPrinted == 1 ? "已打印" : "未打印";
                case "orderremark": return order.Orderremark;
                case "buyermessage": return order.Buyermessage;
                case "outercode": return order.Outercode;
                case "shopname":
                    string name;
                    return shopNames != null && shopNames.TryGetValue(order.Shopid, out name) ? name : string.Empty;
                case "payacounttype": return "网上支付";
            }
            return string.Empty;
        }

        private static string FormatTime(DateTime time)
        {
            return time.Year <= 1900 ? string.Empty : time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public IList<Bill_deliveryAddress> GetDeliveryAddresses()
        {
            return _dao.GetDeliveryAddresses();
        }

        public void SaveDeliveryAddress(Bill_deliveryAddress address)
        {
            _dao.SaveDeliveryAddress(address);
            if (address.Isdefault)
            {
                _dao.SetDefaultDeliveryAddress(address.Id);
            }
        }

        public void DeleteDeliveryAddress(int id)
        {
            _dao.DeleteDeliveryAddress(id);
        }

        public void SetDefaultDeliveryAddress(int id)
        {
            _dao.SetDefaultDeliveryAddress(id);
        }

        public IList<string> GetPrintBatchTimes()
        {
            return _dao.GetPrintBatchTimes();
        }

        /// <summary>
        /// 一个打印批次中的订单：printIndex 为空时全部，否则为其中的序号（如 "3" "1,4" "2-5"）
        /// </summary>
        public IList<Bill_order> GetOrdersByPrintBatch(string printBatchTime, string printIndex)
        {
            IList<Bill_order> orders = _dao.GetOrdersByPrintBatch(printBatchTime);
            if (string.IsNullOrEmpty(printIndex))
            {
                return orders;
            }
            HashSet<int> indexes = new HashSet<int>();
            foreach (string part in printIndex.Split(new[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] range = part.Split('-');
                int from = DataConvert.ToInt(range[0].Trim());
                int to = range.Length > 1 ? DataConvert.ToInt(range[1].Trim()) : from;
                for (int i = from; i <= to; i++)
                {
                    indexes.Add(i);
                }
            }
            return orders.Where(o => indexes.Contains(o.PrintPageIndex)).ToList();
        }
    }
}
