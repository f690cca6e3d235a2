/*
 * Tells the shop platform that an order has shipped and reports the outcome as a string: empty
 * means success, and anything else is a message for the user. DealItem passes straight to Send.
 * Send builds a single delivery record from the order's logistics fields and the sender address,
 * sends it through the shared tool server with the shop's id, and turns the response into that
 * string. GetProductIds separately joins the order's child order codes with commas.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using RenrafenCommonUtil;
using Jalrero.OrderCommon.Common;
using jalrero.MDOrderPrint.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Jalrero.OrderCommon.DzmdInfo;
using Renrafen.ToolBox.Tool;
using jalrero.MDOrderPrint.IService;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.MDOrderPrint.Service
{
    public class WMApiService
    {
        private IOrderListService _orderListService;
        public WMApiService(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// 通知卖家发货
        /// </summary>
        /// <param name="disType">是否需要配送0无需发货,1需要发货</param>
        public string DealItem(Sys_shop shop,Bill_order order, Bill_deliveryAddress deliveryAddress, int disType)
        {
            
            return Send(shop, order, deliveryAddress, disType);
        }

        /// <summary>
        /// Appends each product's ChildOrderCode plus a comma, then trims commas from both ends:
        /// codes A and B give "A,B," and then "A,B". No products gives an empty string.
        /// </summary>
        public string GetProductIds(string ordercode)
        {
            string productids = string.Empty;
            IList<Bill_orderProduct> products = _orderListService.GetOrderProductListByOrderCode(ordercode);
            for (int i = 0; i < products.Count; i++)
            {
                productids += products[i].ChildOrderCode + ",";
            }
            return productids.Trim(',');
        }
        private string Send(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order, Bill_deliveryAddress deliveryAddress, int disType)
        {
            //设置请求参数
            TaltaRen.Request.Order.OrderDeliverRequest request= new TaltaRen.Request.Order.OrderDeliverRequest();
            TaltaRen.Domain.Order.Deliveries deliveries = new TaltaRen.Domain.Order.Deliveries();
            TaltaRen.Response.Order.OrderDeliverResponse response=null;
            //设置物流信息，通知平台发货
            if (disType==1)
            {
                // The order's company id is first mapped to the platform's own carrier entry. If
                // there is none, the generic company is used with its Name as both code and name,
                // and if that is also missing, both stay empty.
                Renrafen.ToolBox.DbEntity.Sys_sysShipCompany sysShopComp = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, (int)Vshop.wangmeng);
                string carrierCode = string.Empty;
                string carrierName = string.Empty;
                if(sysShopComp== null) 
                {
                    Renrafen.ToolBox.DbEntity.Sys_shipCompany shipComp = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyById(order.Logisticscompanyid);
                    if (shipComp != null)
                    {
                        carrierName = shipComp.Name;
                        carrierCode = shipComp.Name;
                    }
                }
                else{
                carrierCode =sysShopComp.Value;
                carrierName =sysShopComp.Name;
                }
                 deliveries.Express_No = order.Logisticsno;
                 deliveries.Need_Delivery = true;
                 deliveries.Carrier_Code  = carrierCode;
                 deliveries.Carrier_Name = carrierName;
                
            }
            else
            {
                // Any disType other than 1, not only 0, sends no carrier or tracking number.
                deliveries.Need_Delivery = false;
            }
            deliveries.Order_No = order.Ordercode;
            if (deliveryAddress != null)
            {
                // Only spaces are trimmed from each part before the parts are joined with single
                // spaces; each part must be non-null.
                deliveries.Sender_Address = deliveryAddress.Province.Trim(' ') + " " + deliveryAddress.City.Trim(' ') + " " + deliveryAddress.District.Trim(' ') + " " + deliveryAddress.Streetaddress.Trim(' ');
                deliveries.Sender_Name = deliveryAddress.Deliveryname;
                // The landline number is preferred; Mobile is used only when Telephone is null or
                // empty.
                if (!string.IsNullOrEmpty(deliveryAddress.Telephone))
                {
                    deliveries.Sender_Tel = deliveryAddress.Telephone;
                }
                else
                {
                    deliveries.Sender_Tel = deliveryAddress.Mobile;
                }
            }
            else
            {
                // This return comes after the carrier lookup but before any request is sent.
                return "缺少发货人信息，请先设置默认发货人信息";
            }
            IList<TaltaRen.Domain.Order.Deliveries> list = new List<TaltaRen.Domain.Order.Deliveries>();
            list.Add(deliveries);
            request.deliveriesList = list;
            response = Renrafen.ToolBox.Tool.ToolServer.MD.Order.OrderDeliver(request,shop.Id);
            // A null response and a null status both count as failure. An ErrCode other than "0"
            // returns the platform's message, and reaching the end returns an empty string for
            // success.
            if(response!=null)
            {
                if(response.status!=null)
                {
                    if (response.status.ErrCode != "0")
                    {
                        return response.status.ErrMsg;
                    }
                }
            else{
               return "发货请求失败";
            }
            }else{
                return "发货请求失败";
            }
                return string.Empty;
        }
    }
}
