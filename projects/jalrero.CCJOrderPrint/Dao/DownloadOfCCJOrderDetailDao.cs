// DownloadOfCCJOrderDetailDao: the Dao that saves a downloaded Chuchujie order (IDownloadOfCCJDetailDao, which DownloadOfCCJOrderDetailService calls);
// no part of this tool holds it. Written after the Chuchutong tool's Dao (part 023, DownloadOfBELTETRAOrderDetailDao), whose platform answers in the
// same shape: the order by its code (a second download updates it), its state and refund state, its goods lines and its receiver.
using System.Collections.Generic;
using CCJ.Api.Response;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.CCJOrderPrint.Dao
{
    public class DownloadOfCCJOrderDetailDao : CommonBaseDao, IDownloadOfCCJDetailDao
    {
        public string ToolCode { get; set; }

        public void SaveOrderDetail(Info info, Sys_shop shop)
        {
            if (info == null || info.Order == null)
            {
                return;
            }
            OrderInfo head = info.Order;
            Bill_order po = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", DataConvert.ToString(head.Order_Id));
            if (po == null)
            {
                po = new Bill_order();
                po.Isdelete = 0;
            }
            po.Billtype = 0;
            po.Shopid = shop.Id;
            po.Ordercode = head.Order_Id;
            po.Logisticstype = 0;
            po.State = OrderStateGetter.GetOrderStateByState(DataConvert.ToInt(head.Status));
            po.Payment = head.Order_Pay_Price;
            po.Tradetime = DataConvert.ToDateTime(head.Ctime);
            po.Modifytime = System.DateTime.Now;
            po.Postfee = head.Express_Price;
            po.Paytime = DataConvert.ToDateTime(head.Pay_Time);
            po.Deliverytime = DataConvert.ToDateTime(head.Send_Time);
            po.Buyernick = head.Buyer_NickName;
            po.Orderremark = head.Seller_Note;
            po.Buyermessage = head.Comment;
            // 退款：发货前申请退款为退款中（5），发货后申请退款为交易关闭（4）
            if (DataConvert.ToInt(head.Status_Refund) == 1)
            {
                po.State = (int)OrderStateEnum.InRefund;
            }
            else if (DataConvert.ToInt(head.Status_Refund) == 2)
            {
                po.State = (int)OrderStateEnum.交易关闭;
            }
            po.Refundstate = RefundStateGetter.GetOrderRefundStateByInt(DataConvert.ToInt(head.Status_Refund));
            if (!string.IsNullOrEmpty(head.Express_Id))
            {
                po.Logisticsno = head.Express_Id;
            }
            if (!string.IsNullOrEmpty(head.Express_Company))
            {
                Sys_shipCompany ship = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(jalrero.CCJOrderPrint.Common.SysHelper.CurrSysId, head.Express_Company);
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
            foreach (GoodsInfo goods in info.Goods ?? new List<GoodsInfo>())
            {
                Bill_orderProduct line = new Bill_orderProduct();
                line.Photo = goods.Goods_Img;
                line.Modifytime = System.DateTime.Now;
                line.Nums = DataConvert.ToInt(DataConvert.ToDecimal(goods.Amount));
                line.Outercode = goods.Goods_No;
                line.Skuonlinekey = goods.Outer_Id;
                line.Price = DataConvert.ToDecimal(goods.Price);
                line.Productonlinekey = goods.Goods_Id;
                // 商品退款：退款中 2，退款成功 4；有退款的商品使订单为退款中
                line.Refundstate = goods.Refund_Status_Text == "退款中" ? 2 : goods.Refund_Status_Text == "退款成功" ? 4 : -1;
                if (line.Refundstate > 0)
                {
                    po.Refundstate = 5;
                    po.State = (int)OrderStateEnum.InRefund;
                }
                string property = string.Empty;
                foreach (Prop prop in goods.Prop ?? new List<Prop>())
                {
                    property += prop.Name + ":" + prop.Value + ";";
                }
                line.Productsellproperty = property.Trim(';');
                line.Productname = goods.Goods_Title;
                line.Totalprice = line.Price * line.Nums;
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

            if (info.Address != null)
            {
                AdressInfo address = info.Address;
                po.Buyername = address.NickName;
                po.Receivername = address.NickName;
                po.Receivermobile = address.Phone;
                po.Receiverzip = address.PostCode;
                po.Buyerimaccount = address.NickName;
                po.Buyerimtype = 0;
                po.Receiverdistrict = (address.Province + " " + address.City + " " + address.District).Trim();
                po.Receiverstreetaddress = DataConvert.ToString(address.Address);
                po.Buyeraddress = address.Province + address.City + address.District + address.Address;
            }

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
