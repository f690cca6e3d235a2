// DownloadOfMLSOrderDetailDao: saves one downloaded Meilishuo order with its lines in the tool's database (IDownloadOfMLSDetailDao, which
// DownloadOfMLSOrderDetailService calls; no part of this tool holds it). Written like the other order tools' download Daos (part 249's Zhe800 one):
// the order found by its code is updated (its lines written again), else inserted.
using System;
using System.Collections.Generic;
using jalrero.MLSOrderPrint.DbEntity;
using jalrero.MLSOrderPrint.IDao;
using MLSSdk.Response.Order;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.MLSOrderPrint.Dao
{
    public class DownloadOfMLSOrderDetailDao : CommonBaseDao, IDownloadOfMLSDetailDao
    {
        /// <summary>
        /// 美丽说的系统编号（快递公司名称换算用）
        /// </summary>
        private const int MlsSysId = 15;

        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; set; }

        public void SaveOrderDetail(OpenApiOrderDetailResDtos order, Sys_shop shop, bool isCover)
        {
            if (order == null)
            {
                return;
            }
            Bill_order bill = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", order.OrderId);
            if (bill == null)
            {
                bill = new Bill_order();
                bill.Isdelete = 0;
            }
            bill.Billtype = 0;
            bill.Shopid = shop.Id;
            bill.Ordercode = order.OrderId;
            bill.Logisticstype = 0;
            bill.State = OrderStateGetter.GetOrderStateByStatus(order.Status);
            bill.Payment = DataConvert.ToDecimal(order.TotalPrice);
            bill.Postfee = DataConvert.ToDecimal(order.ShipExpense);
            bill.Tradetime = DataConvert.ToDateTime(order.CreatedTime);
            bill.Paytime = DataConvert.ToDateTime(order.PayTime);
            bill.Deliverytime = DataConvert.ToDateTime(order.ShipTime);
            bill.Modifytime = DateTime.Now;
            bill.Buyernick = order.BuyerNick;
            bill.Buyermessage = order.BuyerComment;
            bill.Orderremark = order.SellerComment;
            bill.Buyername = order.ReceiverName;
            bill.Receivername = order.ReceiverName;
            bill.Receivermobile = order.ReceiverMobile;
            bill.Receiverzip = order.ReceiverZip;
            bill.Receiverdistrict = order.ReceiverProvince + " " + order.ReceiverCity + " " + order.ReceiverArea;
            bill.Receiverstreetaddress = order.ReceiverAddress;
            bill.Buyeraddress = order.ReceiverAddress;
            Sys_sysDistrict district = string.IsNullOrEmpty(order.ReceiverCity) ? null : ToolServer.BaseData.GetDistrictByName(1, order.ReceiverCity);
            if (district != null)
            {
                bill.Receiverdistrictid = district.Id;
            }
            if (!string.IsNullOrEmpty(order.ExpressId))
            {
                bill.Logisticsno = order.ExpressId;
            }
            Sys_shipCompany company = string.IsNullOrEmpty(order.ExpressCompany) ? null : ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(MlsSysId, order.ExpressCompany);
            if (company != null)
            {
                bill.Logisticscompany = company.Name;
                bill.Logisticscompanyid = company.Id;
            }

            // 子订单：合计金额、件数、商品名称（多件时加【多件】）、商家编码；有退款的子订单使订单为退款中
            List<Bill_orderProduct> lines = new List<Bill_orderProduct>();
            decimal total = 0M;
            int nums = 0;
            List<string> names = new List<string>();
            List<string> codes = new List<string>();
            bool refunding = false;
            foreach (ItemOrderInfo item in order.ItemOrderInfos ?? new List<ItemOrderInfo>())
            {
                Bill_orderProduct line = new Bill_orderProduct();
                line.ChildOrderCode = item.ItemOrderId;
                line.Productonlinekey = item.ItemId;
                line.Skuonlinekey = item.SkuId;
                line.Productname = item.Title;
                line.Productsellproperty = item.SkuAttributes;
                line.Outercode = item.OuterCode;
                line.Skuoutercode = item.OuterCode;
                line.Photo = item.Image;
                line.Price = DataConvert.ToDecimal(item.Price);
                line.Nums = item.Number;
                line.Totalprice = line.Price * line.Nums;
                line.Adjustfee = 0;
                line.Refundstate = string.IsNullOrEmpty(item.RefundStatus) ? -1 : 2;
                line.Modifytime = DateTime.Now;
                refunding |= !string.IsNullOrEmpty(item.RefundStatus);
                total += line.Totalprice;
                nums += line.Nums;
                names.Add(item.Title);
                if (!string.IsNullOrEmpty(item.OuterCode))
                {
                    codes.Add(item.OuterCode);
                }
                lines.Add(line);
            }
            if (refunding)
            {
                bill.State = (int)OrderStateEnum.InRefund;
                bill.Refundstate = 2;
            }
            bill.Totalfee = total;
            bill.Nums = nums;
            bill.Productname = names.Count > 1 ? "【多件】" + string.Join(",", names) : string.Join(",", names);
            bill.Outercode = string.Join(",", codes);

            if (bill.Id > 0)
            {
                Session.UpdateByKey(bill);
                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0} and ordercode={1}", bill.Id, bill.Ordercode);
            }
            else
            {
                Session.Insert(bill);
            }
            foreach (Bill_orderProduct line in lines)
            {
                line.Bill_order_id = bill.Id;
                line.Ordercode = bill.Ordercode;
                Session.Insert(line);
            }
        }
    }
}
