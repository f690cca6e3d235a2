// DownloadOfPQDOrderDetailDao: the Dao that saves a downloaded Pinquduo order (IDownloadOfPQDDetailDao, which DownloadOfPQDOrderDetailService calls);
// no part of this tool holds it. Written like the other order tools' download Daos (e.g. part 023's): the order by its code (a second download
// updates it only when isCover), its state, its goods lines and its receiver.
using System.Collections.Generic;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.IDao;
using PQDSDK;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.Dao
{
    public class DownloadOfPQDOrderDetailDao : CommonBaseDao, IDownloadOfPQDDetailDao
    {
        public string ToolCode { get; set; }

        public void SaveOrderDetail(Order order, Sys_shop shop, bool isCover)
        {
            if (order == null)
            {
                return;
            }
            Bill_order po = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", DataConvert.ToString(order.Order_sn));
            if (po != null && !isCover)
            {
                return;
            }
            if (po == null)
            {
                po = new Bill_order();
                po.Isdelete = 0;
            }
            po.Billtype = 0;
            po.Shopid = shop.Id;
            po.Ordercode = order.Order_sn;
            po.Logisticstype = 0;
            po.State = OrderStateGetter.GetOrderStateByState(DataConvert.ToInt(order.Order_status));
            po.Payment = order.Order_amount;
            po.Postfee = order.Shipping_fee;
            po.Tradetime = DataConvert.ToDateTime(order.Add_time);
            po.Paytime = DataConvert.ToDateTime(order.Pay_time);
            po.Deliverytime = DataConvert.ToDateTime(order.Shipping_time);
            po.Modifytime = System.DateTime.Now;
            po.Buyermessage = order.Postscript;
            if (!string.IsNullOrEmpty(order.Invoice_no))
            {
                po.Logisticsno = order.Invoice_no;
            }
            if (!string.IsNullOrEmpty(order.Shipping_name))
            {
                Sys_shipCompany ship = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(jalrero.PQDOrderPrint.Common.SysHelper.CurrSysId, order.Shipping_name);
                if (ship != null)
                {
                    po.Logisticscompany = ship.Name;
                    po.Logisticscompanyid = ship.Id;
                }
            }

            List<Bill_orderProduct> products = new List<Bill_orderProduct>();
            decimal total = 0;
            string names = string.Empty, outerCodes = string.Empty, properties = string.Empty;
            int nums = 0;
            foreach (OrderGoods goods in order.GoodsList ?? new List<OrderGoods>())
            {
                Bill_orderProduct line = new Bill_orderProduct();
                line.Modifytime = System.DateTime.Now;
                line.Productonlinekey = goods.Goods_id;
                line.Productname = goods.Goods_name;
                line.Outercode = goods.Goods_sn;
                line.Productsellproperty = goods.Goods_attr;
                line.Price = goods.Goods_price;
                line.Nums = goods.Goods_number;
                line.Totalprice = line.Price * line.Nums;
                line.Refundstate = -1;
                line.Shopid = shop.Id;
                total += line.Totalprice;
                products.Add(line);
                names += line.Productname + ",";
                outerCodes += line.Outercode + ",";
                properties += line.Productsellproperty + ",";
                nums += line.Nums;
            }
            po.Totalfee = total;
            po.Productname = names.Trim(',').IndexOf(',') > 0 ? "【多件】" + names.Trim(',') : names.Trim(',');
            po.Outercode = (outerCodes.Length >= 90 ? outerCodes.Substring(0, 90) : outerCodes).Trim(',');
            po.Nums = nums;
            po.ProductSellPropertys = properties.Trim(',');

            po.Buyername = order.Consignee;
            po.Receivername = order.Consignee;
            po.Receivermobile = order.Mobile;
            po.Receiverdistrict = (order.Province + " " + order.City + " " + order.District).Trim();
            po.Receiverstreetaddress = order.Address;
            po.Buyeraddress = order.Province + order.City + order.District + order.Address;

            if (po.Id > 0)
            {
                Session.UpdateByKey(po);
                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", po.Id);
            }
            else
            {
                Session.Insert(po);
            }
            foreach (Bill_orderProduct line in products)
            {
                line.Bill_order_id = po.Id;
                line.Ordercode = po.Ordercode;
                Session.Insert(line);
            }
        }
    }
}
