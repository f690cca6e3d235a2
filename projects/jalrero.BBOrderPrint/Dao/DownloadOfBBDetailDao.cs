// DownloadOfBBDetailDao: saves one downloaded Beibei order and its lines into the tool's bill_order / bill_orderProduct; no part holds this tool's
// Dao: written from its caller DownloadOfBBOrderDetailService, after the Juanpi tool's DownloadOfJPOrderDetailDao (155), with the tool's own state mapping (OrderStateGetter, 257).
using System.Collections.Generic;
using System.Linq;
using BBSdk.Domain.Order;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.Dao
{
    public class DownloadOfBBDetailDao : CommonBaseDao, IDownloadOfBBDetailDao
    {
        /// <summary>
        /// 保存订单：订单号已在库中时覆盖订单头并换掉其商品行
        /// </summary>
        public void SaveOrderDetail(OrderDetailInfo orderDetail, Sys_shop shop)
        {
            if (orderDetail == null)
            {
                return;
            }
            Bill_order order = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", orderDetail.Oid);
            if (order == null)
            {
                order = new Bill_order();
                order.Isdelete = 0;
            }
            order.Billtype = 0;
            order.Shopid = shop.Id;
            order.Ordercode = orderDetail.Oid;
            order.Logisticstype = 0;
            order.State = OrderStateGetter.GetOrderStateByState(orderDetail.Status);
            order.Payment = orderDetail.TotalFee;
            order.Postfee = orderDetail.ShippingFee;
            order.Tradetime = DataConvert.ToDateTime(orderDetail.CreateTime);
            order.Paytime = DataConvert.ToDateTime(orderDetail.PayTime);
            order.Deliverytime = DataConvert.ToDateTime(orderDetail.ShipTime);
            order.Modifytime = System.DateTime.Now;
            order.Buyernick = orderDetail.Nick;
            order.Buyername = orderDetail.ReceiverName;
            order.Buyerimaccount = orderDetail.Nick;
            order.Buyerimtype = 0;
            order.Orderremark = orderDetail.SellerRemark;
            order.Buyermessage = orderDetail.Remark;
            order.Receivername = orderDetail.ReceiverName;
            order.Receivermobile = orderDetail.ReceiverPhone;
            order.Receiverdistrict = (orderDetail.Province + " " + orderDetail.City + " " + orderDetail.County).Trim();
            order.Receiverstreetaddress = orderDetail.Address;
            order.Buyeraddress = orderDetail.Province + orderDetail.City + orderDetail.County + orderDetail.Address;
            Sys_sysDistrict district = string.IsNullOrEmpty(orderDetail.City) ? null
                : (ToolServer.BaseData.GetDistrictByParentName(1, orderDetail.City) ?? new List<Sys_sysDistrict>()).FirstOrDefault(p => p.District == orderDetail.County);
            if (district != null)
            {
                order.Receiverdistrictid = district.Id;
            }

            IList<Bill_orderProduct> productList = new List<Bill_orderProduct>();
            decimal totalPrice = 0;
            int nums = 0;
            foreach (OrderItemInfo item in orderDetail.Items ?? new List<OrderItemInfo>())
            {
                Bill_orderProduct product = new Bill_orderProduct();
                product.Ordercode = orderDetail.Oid;
                product.Productonlinekey = item.Iid;
                product.Skuonlinekey = item.SkuId;
                product.Outercode = item.OuterId;
                product.Productname = item.Title;
                product.Productsellproperty = item.SkuProperties;
                product.Photo = item.Img;
                product.Nums = item.Num;
                product.Price = item.Price;
                product.Totalprice = item.Price * item.Num;
                product.Refundstate = -1;
                product.Modifytime = System.DateTime.Now;
                totalPrice += product.Totalprice;
                nums += product.Nums;
                productList.Add(product);
            }
            order.Totalfee = totalPrice;
            order.Nums = nums;
            string titles = string.Join(",", productList.Select(p => p.Productname));
            order.Productname = productList.Count > 1 ? "【多件】" + titles : titles;
            string outerCodes = string.Join(",", productList.Select(p => p.Outercode));
            order.Outercode = outerCodes.Length >= 90 ? outerCodes.Substring(0, 90).Trim(',') : outerCodes;
            order.ProductSellPropertys = string.Join(",", productList.Select(p => p.Productsellproperty));

            lock (obj)
            {
                if (order.Id > 0)
                {
                    Session.UpdateByKey<Bill_order>(order);
                    Session.DeleteByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id);
                }
                else
                {
                    Session.Insert<Bill_order>(order);
                }
                foreach (Bill_orderProduct product in productList)
                {
                    product.Bill_order_id = order.Id;
                    Session.Insert<Bill_orderProduct>(product);
                }
            }
        }

        public string ToolCode
        {
            get;
            set;
        }
    }
}
