/*
 * Requests electronic waybill numbers and sorting data from the remote waybill service for orders,
 * then passes orders on to the printing services. UpdateLogicticsID, GetLogisticsID and
 * GetNewDzmdCode each take shared values from GetOrderParas and build a JSON request string by
 * hand. Each then calls ToolServer.Taobao.WuliuNew and copies the returned waybill code, short
 * address and city code onto the Bill_order it was given, which it also returns.
 * GetNewDzmdCodeLogic drives reissuing: it drops orders with a repeated waybill number, checks the
 * subscription with IsBuyService, then calls GetNewDzmdCode, GetBill and UpdateOrderLogisticNo in
 * that order. GetDistributeinfo fetches sorting data for an existing waybill. The print methods
 * pass orders through the seller chooser and the printer chooser before the delivery services
 * print or preview them.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Web;
using jalrero.OrderSaleQuery.DbEntity.Enum;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;

namespace jalrero.OrderSaleQuery.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 打印物流公司单个订单取德物流公司单号
        /// </summary>
        /// <returns></returns>
        public Bill_order UpdateLogicticsID(Bill_order order,int shopID,string ordercodes,bool isFenxiao)
        {
            // The number of comma-separated codes becomes the package_items count. For example,
            // "A,B,C" gives 3, and a string with no comma gives 1.
            string[] orderCodesArray = ordercodes.Split(','); 
            //获取到公共参数
            OrderParasViewEntity orderParasViewEntity = this.GetOrderParas(order, shopID, ordercodes, isFenxiao);

            // The sender name is the delivery address contact. It stays empty when GetOrderParas
            // returned no delivery address.
            Bill_deliveryAddress bill_DeliveryAddress = orderParasViewEntity.DeliveryAddress;
            string Send_name = string.Empty;
            if (bill_DeliveryAddress != null)
            {
                Send_name = bill_DeliveryAddress.Contact;

            }
            string Consignee_address = string.Empty;
            string Consignee_name = string.Empty;
            if (order != null)
            {
                // Receiver values are trimmed and stripped of backslashes because they are pasted
                // directly inside JSON string quotes, where a backslash would start an escape
                // sequence.
                Consignee_address = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress.Trim().Replace("\\", "");
                Consignee_name = string.IsNullOrEmpty(order.Receivername) ? string.Empty : order.Receivername.Trim().Replace("\\", "");
            }
            // Falls back to a fixed item name, so item_name is never sent empty.
            if (string.IsNullOrEmpty(orderParasViewEntity.ItemName))
            {
                orderParasViewEntity.ItemName = "易掌柜商品";
            }
            Top.Api.Request.WlbWaybillIFullupdateRequest req = new Top.Api.Request.WlbWaybillIFullupdateRequest();
            // The full-update body carries cp_code, the consignee block and the sender at top
            // level. Codes is inserted without surrounding quotes, so it must already be JSON text
            // such as an array. Double quotes in the item name become a full-width quote so they
            // cannot close the JSON string early.
            req.WaybillApplyFullUpdateRequest = "{\"consignee_address\":{\"address_detail\":\"" + Consignee_address + "\",\"area\":\"" + orderParasViewEntity.Area.Trim() + "\",\"city\":\"" + orderParasViewEntity.City.Trim() + "\",\"province\":\"" + orderParasViewEntity.Province.Trim() + "\"},\"consignee_name\":\"" + Consignee_name + "\",\"consignee_phone\":\"" + orderParasViewEntity.ConsigneePhone.Replace("\\", "") + "\",\"cp_code\":\"" + orderParasViewEntity.CpCode + "\",\"order_channels_type\":\"" + orderParasViewEntity.SourceFrom.Trim() + "\",\"package_items\":[{\"count\":\"" + orderCodesArray.Length + "\",\"item_name\":\"" + orderParasViewEntity.ItemName.Replace("\\", "").Replace("\"", "“") + "\"}],\"product_type\":\"" + orderParasViewEntity.Producttype + "\",\"real_user_id\":\"" + orderParasViewEntity.User_id + "\",\"send_name\":\"" + Send_name + "\",\"send_phone\":\"" + orderParasViewEntity.SendPhone + "\",\"trade_order_list\":" + orderParasViewEntity.Codes + "}";
            // The shopID is passed to the request call alongside the request object.
            Top.Api.Response.WlbWaybillIFullupdateResponse rsp = ToolServer.Taobao.WuliuNew.WlbWaybillIFullUpdate(req, shopID);
            
            // A null response leaves the order unchanged and writes no log.
            if (rsp != null)
            {
                // Success is judged only by an empty ErrMsg. If ErrMsg is empty but
                // WaybillApplyUpdateInfo is null, the order comes back unchanged.
                if (string.IsNullOrEmpty(rsp.ErrMsg))
                {
                    if (rsp.WaybillApplyUpdateInfo != null)
                    {
                        // The returned waybill code replaces whatever number the order held
                        // before.
                        order.Logisticsno = rsp.WaybillApplyUpdateInfo.WaybillCode;

                        Top.Api.Domain.TradeOrderInfo orderInfo = rsp.WaybillApplyUpdateInfo.TradeOrderInfo;
                        // The city code is copied only when the response includes a consignee
                        // address. Otherwise ReCityCode keeps its earlier value.
                        Top.Api.Domain.WaybillAddress address = orderInfo.ConsigneeAddress;
                        order.ShortAddress = orderInfo.ShortAddress;
                        if (address != null)
                        {
                            order.ReCityCode = address.CityCode.ToString();
                        }
                        order.SellShopName = orderParasViewEntity.SellShopName;
                        // Both destination fields get province and city joined with no separator.
                        // For example, province "P" and city "C" give "PC".
                        order.HTKYDestAddress = orderParasViewEntity.Province + orderParasViewEntity.City;
                        order.STODesteAddress = orderParasViewEntity.Province + orderParasViewEntity.City;
                        // IsPackage is set to 0 here and in GetLogisticsID, while GetNewDzmdCode
                        // sets it to 1.
                        order.IsPackage = 0;

                    }
                }
                else
                {
                    // Logs the error text, the carrier code and the order codes, so the failed
                    // request can be traced to its orders.
                    Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误：" + rsp.ErrMsg);
                    Renrafen.CommonUtil.Log.WriteLog("获取面单号接口返回为空物流公司：" + orderParasViewEntity.CpCode + "订单编号:" + ordercodes);
                }

            }
            // Returns the same instance that was passed in, now modified in place.
            return order;
              
        }

        /// <summary>
        /// 面单服务 打印物流公司
        /// </summary>
        /// <returns></returns>
        public Bill_order GetLogisticsID(Bill_order order,bool isJoin,int shopID,string ordercodes,bool isFenxiao)
        {
            // As in UpdateLogicticsID, this count becomes package_items count, with a minimum of
            // 1.
            string[] orderCodesArray = ordercodes.Split(','); 
            //获取到公共参数
            OrderParasViewEntity orderParasViewEntity = this.GetOrderParas(order, shopID, ordercodes, isFenxiao);

            #region  订单信息处理
            Bill_deliveryAddress bill_DeliveryAddress = orderParasViewEntity.DeliveryAddress;
            string Province = string.Empty;
            string City = string.Empty;
            string District = string.Empty;
            string Streetaddress = string.Empty;
            string Send_name = string.Empty;

            // Sender address parts default to empty strings when there is no delivery address.
            // They are used as shipping_address only when isJoin is false.
            if (bill_DeliveryAddress != null)
            {
                Province = string.IsNullOrEmpty(bill_DeliveryAddress.Province) ? string.Empty : bill_DeliveryAddress.Province.Trim();
                City = string.IsNullOrEmpty(bill_DeliveryAddress.City) ? string.Empty : bill_DeliveryAddress.City.Trim();
                District = string.IsNullOrEmpty(bill_DeliveryAddress.District) ? string.Empty : bill_DeliveryAddress.District.Trim();
                Streetaddress = string.IsNullOrEmpty(bill_DeliveryAddress.Streetaddress) ? string.Empty : bill_DeliveryAddress.Streetaddress.Trim().Replace("\\","");
                Send_name = bill_DeliveryAddress.Contact;
               
            }
            string Consignee_address = string.Empty;
            string Consignee_name = string.Empty;

            string JoinProvince = string.Empty;
            string JoinCity = string.Empty;
            string JoinDistrict = string.Empty;
            string JoinStreetaddress = string.Empty;
            // The order's Join fields hold the alternative shipping address that is sent when
            // isJoin is true.
            if (order != null)
            {
                Consignee_address = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress.Trim().Replace("\\", "");
                Consignee_name = string.IsNullOrEmpty(order.Receivername) ? string.Empty : order.Receivername.Trim().Replace("\\", "");

                JoinProvince = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty : order.JoinProvince.Trim();
                JoinCity = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : order.JoinCity.Trim();
                JoinDistrict = string.IsNullOrEmpty(order.JoinArea) ? string.Empty : order.JoinArea.Trim();
                JoinStreetaddress = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty : order.JoinDetailAddress.Trim().Replace("\\", "");
            }
            #endregion 

            Top.Api.Request.WlbWaybillIGetRequest req = new Top.Api.Request.WlbWaybillIGetRequest();
            // The request body is built in three pieces: cp_code first, then shipping_address,
            // then a trade_order_info_cols array holding one entry.
            req.WaybillApplyNewRequest = "{\"cp_code\":\"" + orderParasViewEntity.CpCode + "\",";
            //判断是不是加急的。加急取签收地址
            if (isJoin)
            {
                // When isJoin is true, the shipping address comes from the order's Join fields
                // instead of the delivery address.
                req.WaybillApplyNewRequest += "\"shipping_address\"" + ":" + "{\"province\":\"" + JoinProvince + "\",\"city\":\"" + JoinCity + "\",\"area\":\"" + JoinDistrict + "\",\"address_detail\":\"" + JoinStreetaddress + "\"},";
            }
            else
            {
                req.WaybillApplyNewRequest += "\"shipping_address\"" + ":" + "{\"province\":\"" + Province + "\",\"city\":\"" + City + "\",\"area\":\"" + District + "\",\"address_detail\":\"" + Streetaddress + "\"},";
            }
            if (string.IsNullOrEmpty(orderParasViewEntity.ItemName))
            {
                orderParasViewEntity.ItemName = "易掌柜商品";
            }
            // Unlike the full-update body, cp_code sits outside the consignee block here. The
            // consignee data is wrapped in a one-element trade_order_info_cols array closed by
            // "}]}". trade_order_list takes orderParasViewEntity.Codes unchanged.
            req.WaybillApplyNewRequest += "\"trade_order_info_cols\"" + ":[{\"consignee_address\":{\"address_detail\":\"" + Consignee_address + "\",\"area\":\"" + orderParasViewEntity.Area.Trim() + "\",\"city\":\"" + orderParasViewEntity.City.Trim() + "\",\"province\":\"" + orderParasViewEntity.Province.Trim() + "\"},\"consignee_name\":\"" + Consignee_name + "\",\"consignee_phone\":\"" + orderParasViewEntity.ConsigneePhone.Replace("\\", "") + "\",\"order_channels_type\":\"" + orderParasViewEntity.SourceFrom.Trim() + "\",\"package_items\":[{\"count\":\"" + orderCodesArray.Length + "\",\"item_name\":\"" + orderParasViewEntity.ItemName.Replace("\\", "").Replace("\"", "“") + "\"}],\"product_type\":\"" + orderParasViewEntity.Producttype + "\",\"real_user_id\":\"" + orderParasViewEntity.User_id + "\",\"send_name\":\"" + Send_name + "\",\"send_phone\":\"" + orderParasViewEntity.SendPhone + "\",\"trade_order_list\":" + orderParasViewEntity.Codes + "}]}";
            Top.Api.Response.WlbWaybillIGetResponse rsp = ToolServer.Taobao.WuliuNew.WlbWaybillIGet(req, shopID);
           
            if (rsp != null)
            {
                // Only a non-empty WaybillApplyNewCols counts as success. Any other non-null
                // response logs the full request body together with SubErrMsg.
                if (rsp.WaybillApplyNewCols != null && rsp.WaybillApplyNewCols.Count > 0)
                {
                    // Every entry writes into the same order, so if several entries come back, the
                    // values of the last one remain.
                    foreach (Top.Api.Domain.WaybillApplyNewInfo waybillApplyNewInfo in rsp.WaybillApplyNewCols)
                    {
                        order.Logisticsno = waybillApplyNewInfo.WaybillCode;
                        order.ShortAddress = waybillApplyNewInfo.ShortAddress;
                        Top.Api.Domain.TradeOrderInfo orderInfo = waybillApplyNewInfo.TradeOrderInfo;
                        Top.Api.Domain.WaybillAddress address = orderInfo.ConsigneeAddress;
                        if (address != null)
                        {
                            order.ReCityCode = address.CityCode.ToString();
                        }
                        order.SellShopName = orderParasViewEntity.SellShopName;
                        order.HTKYDestAddress = orderParasViewEntity.Province + orderParasViewEntity.City;
                        order.STODesteAddress = orderParasViewEntity.Province + orderParasViewEntity.City;
                        order.PackageCenterCode = waybillApplyNewInfo.PackageCenterCode;
                        order.PackageCenterName = waybillApplyNewInfo.PackageCenterName;
                        order.IsPackage = 0;
                        // The print configuration and shipping branch fields are copied in this
                        // method only. GetNewDzmdCode does not set them.
                        order.PrintConfig = waybillApplyNewInfo.PrintConfig;
                        order.ShippingBranchName = waybillApplyNewInfo.ShippingBranchName;
                        order.ShippingBranchCode = waybillApplyNewInfo.ShippingBranchCode;

                        // Stores the shop, join flag and reseller flag used for this request on
                        // the order, next to the waybill data it produced.
                        order.CN_ShopID = shopID;
                        order.CN_IsJoin = isJoin;
                        order.CN_IsFenxiao = isFenxiao;
                    }
                }
                else
                {
                    // The request text is logged first so the exact body that failed is on record.
                    Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误,请求参数为：" + req.WaybillApplyNewRequest);
                    Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误：" + rsp.SubErrMsg);
                    Renrafen.CommonUtil.Log.WriteLog("获取面单号接口返回为空物流公司：" + orderParasViewEntity.CpCode + "订单编号:" + ordercodes);
                }

            }
            return order;
        }

        /// <summary>
        /// 更新原来的面单信息
        /// </summary>
        /// <param name="updatedOrderList"></param>
        /// <returns></returns>
        public string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // billOrderList keeps the first order for each distinct Logisticsno, so a waybill
            // shared by several orders is reissued once. For example, numbers X, X, Y give two
            // kept entries.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            foreach (Bill_order billOrder in _billOrderList)
            {
                // isHad ends true only when no kept order has the same number. A match sets it
                // false and breaks out. A mismatch sets it true and moves on to the next kept
                // order.
                bool isHad = false;
                if (billOrderList.Count > 0)
                {
                    foreach (Bill_order billOrdersItem in billOrderList)
                    {
                        if (billOrdersItem.Logisticsno == billOrder.Logisticsno)
                        {
                            isHad = false;
                            break;
                        }
                        else
                        {
                            isHad = true;
                            continue;
                        }
                    }
                }
                else
                {
                    // The first order of the input is always kept.
                    isHad = true;
                }

                if (isHad == true)
                {
                    billOrderList.Add(billOrder);
                }
            }
            //返回修改面单时提示最带可用面单数
            string ResultMessage = string.Empty;
            // Orders are processed in the kept order. A break below stops all remaining orders,
            // which then keep their old numbers and are not added to updatedOrderList.
            foreach (Bill_order order in billOrderList)
            {
                string orderCodes = string.Empty;
                //查询是否有其他订单使用了这个面单 
                IList<Bill_order> billOrders = _orderListService.GetOrderByLogisticNo(order.Logisticsno);
                if (billOrders != null && billOrders.Count > 0)
                {
                    // The comma is skipped after the last code, so the result never ends with a
                    // comma.
                    for (int i = 0; i < billOrders.Count; i++)
                    {
                        if (i == billOrders.Count - 1)
                        {
                            orderCodes = orderCodes + billOrders[i].Ordercode;
                        }
                        else
                        {
                            orderCodes = orderCodes + billOrders[i].Ordercode + ",";
                        }
                    }
                }

                bool isJoin = false;
                List<Top.Api.Domain.WaybillApplySubscriptionInfo> waybillApplySubscriptionInfoList = IsBuyService(order.Logisticscompanyid, order.PrintedShopId);
                // A subscription counts only when the first returned entry has at least one branch
                // account. Only that first entry and its first branch account are examined.
                if (waybillApplySubscriptionInfoList != null && waybillApplySubscriptionInfoList.Count > 0 && waybillApplySubscriptionInfoList[0].BranchAccountCols != null && waybillApplySubscriptionInfoList[0].BranchAccountCols.Count > 0)
                {
                    //如果是加号
                    if (waybillApplySubscriptionInfoList[0].CpType == 2)
                    {
                        // When CpType is 2, a quantity of zero or less stops processing with a
                        // message, and any positive quantity turns isJoin on.
                        if (waybillApplySubscriptionInfoList[0].BranchAccountCols[0].Quantity <= 0)
                        {
                            // The message names the carrier and a zero count. It is returned once
                            // the loop exits.
                            ResultMessage = order.Logisticscompany + "的可用单数是：0，需要找网点帮加单号。";
                            break;
                        }
                        //加号默认联合发货
                        else
                        {
                            isJoin = true;
                        }
                    }
                }
                else
                {
                    // With no usable subscription, BuyDzOrderPrint is called and the loop ends
                    // with an empty message.
                    AddDzmdInfoPresenter.BuyDzOrderPrint();
                    ResultMessage = "";
                    break;
                }
                //获取单个订单的面单号
                Bill_order updateOrder = GetNewDzmdCode(order, orderCodes, order.PrintedShopId,isJoin);
                //根据订单获取到面单信息 调用V3
                GetBill(order, updateOrder, order.PrintedShopId);

                //更新订单面单号
                IList<Bill_order> orderList = new List<Bill_order>();
                // GetNewDzmdCode writes into the instance it receives and returns that same
                // instance. So order already carries the new waybill data here, and GetBill
                // received it as both arguments.
                orderList.Add(order);
                // The new number is saved through a one-element list, once for each kept order.
                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orderList);
                //修改面单时，当前更新的订单
                updatedOrderList.Add(order);
            }

            // The result is empty unless a zero-quantity branch account stopped the loop.
            return ResultMessage;
        }

        /// <summary>
        /// 获取系统中新面单信息（系统中的订单也要修改）
        /// </summary>
        /// <param name="order"></param>
        /// <param name="orderCodes"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_order GetNewDzmdCode(Bill_order order,string orderCodes,int shopId,bool isJoin)
        {
            // isFenxiao is true when shopId matches any shop returned for badge 11. It is passed
            // on to GetOrderParas.
            bool isFenxiao = false;
            int[] badges = new int[] { 11 };
            IList<Sys_shop> sysShopList = ToolServer.ShopData.GetShopsBySys(badges);
            foreach (Sys_shop shop in sysShopList)
            {
                if (shop.Id == shopId)
                {
                    isFenxiao = true;
                    break;
                }
            }
            int PackageId = 0;

            // PackageId is a counter kept in user config under AppConfig/Package. A missing or
            // empty setting starts it at 0.
            string PackageIds = ToolServer.ConfigData.GetUserConfig("AppConfig", "Package", "PackageId", "");
            if (!string.IsNullOrEmpty(PackageIds))
            {
                // DataConvert.ToInt turns the stored setting into the integer counter.
                PackageId = DataConvert.ToInt(PackageIds);
            }
            //记录包含的所有数据
            string Codes = string.Empty;
           
            // The split happens before the empty check, so even an empty orderCodes gives a
            // package_items count of 1.
            string[] orderCodesArray = orderCodes.Split(',');
            //查询生成新的面单号一定拿新单号
            if (!string.IsNullOrEmpty(orderCodes))
            {
                // Each code gets "E000" plus the next counter value, so this request sends trade
                // order codes different from those sent before. For example, codes "A,B" with
                // PackageId 4 give ["AE0005","BE0005"]. An empty orderCodes leaves Codes empty.
                Codes = "[";
                for (int i = 0; i < orderCodesArray.Length; i++)
                {
                    if (i == orderCodesArray.Length - 1)
                    {
                        Codes = Codes + "\"" + orderCodesArray[i] + "E000" + (PackageId + 1) + "\"";
                    }
                    else
                    {
                        Codes = Codes + "\"" + orderCodesArray[i] + "E000" + (PackageId + 1) + "\",";
                    }
                }
                Codes = Codes + "]";
            }


            //获取到公共参数
            OrderParasViewEntity orderParasViewEntity = this.GetOrderParas(order, shopId, orderCodes, isFenxiao);


            #region 订单信息处理
            // The sender address again comes from GetOrderParas. It is used as shipping_address
            // when isJoin is false.
            Bill_deliveryAddress bill_DeliveryAddress = orderParasViewEntity.DeliveryAddress;
            string Province = string.Empty;
            string City = string.Empty;
            string District = string.Empty;
            string Streetaddress = string.Empty;
            string Send_name = string.Empty;

            if (bill_DeliveryAddress != null)
            {
                Province = string.IsNullOrEmpty(bill_DeliveryAddress.Province) ? string.Empty : bill_DeliveryAddress.Province.Trim();
                City = string.IsNullOrEmpty(bill_DeliveryAddress.City) ? string.Empty : bill_DeliveryAddress.City.Trim();
                District = string.IsNullOrEmpty(bill_DeliveryAddress.District) ? string.Empty : bill_DeliveryAddress.District.Trim();
                Streetaddress = string.IsNullOrEmpty(bill_DeliveryAddress.Streetaddress) ? string.Empty : bill_DeliveryAddress.Streetaddress.Trim().Replace("\\", "");
                Send_name = bill_DeliveryAddress.Contact;
            }
            string Consignee_address = string.Empty;
            string Consignee_name = string.Empty;
            string JoinProvince = string.Empty;
            string JoinCity = string.Empty;
            string JoinDistrict = string.Empty;
            string JoinStreetaddress = string.Empty;
            // The receiver and Join values are cleaned the same way as in GetLogisticsID, with
            // trimming and backslash removal.
            if (order != null)
            {
                Consignee_address = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress.Trim().Replace("\\", "");
                Consignee_name = string.IsNullOrEmpty(order.Receivername) ? string.Empty : order.Receivername.Trim().Replace("\\", "");
                JoinProvince = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty : order.JoinProvince.Trim();
                JoinCity = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : order.JoinCity.Trim();
                JoinDistrict = string.IsNullOrEmpty(order.JoinArea) ? string.Empty : order.JoinArea.Trim();
                JoinStreetaddress = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty : order.JoinDetailAddress.Trim().Replace("\\", "");
            }
            #endregion 

            if (string.IsNullOrEmpty(orderParasViewEntity.ItemName))
            {
                orderParasViewEntity.ItemName = "易掌柜商品";
            }

            Top.Api.Request.WlbWaybillIGetRequest req = new Top.Api.Request.WlbWaybillIGetRequest();
            req.WaybillApplyNewRequest = "{\"cp_code\":\"" + orderParasViewEntity.CpCode + "\",";
            //判断是否加急
            if (isJoin)
            {
                // When isJoin is true, the shipping address comes from the order's Join fields.
                // GetNewDzmdCodeLogic sets isJoin when the branch account has a positive quantity.
                req.WaybillApplyNewRequest += "\"shipping_address\"" + ":" + "{\"province\":\"" + JoinProvince + "\",\"city\":\"" + JoinCity + "\",\"area\":\"" + JoinDistrict + "\",\"address_detail\":\"" + JoinStreetaddress + "\"},";
            }
            else
            {
                req.WaybillApplyNewRequest += "\"shipping_address\"" + ":" + "{\"province\":\"" + Province + "\",\"city\":\"" + City + "\",\"area\":\"" + District + "\",\"address_detail\":\"" + Streetaddress + "\"},";
            }
            // By this point the earlier check has already filled ItemName, so this branch does not
            // change it.
            if (string.IsNullOrEmpty(orderParasViewEntity.ItemName))
            {
                orderParasViewEntity.ItemName = "易掌柜商品";
            }
            // trade_order_list takes the suffixed Codes built above, not
            // orderParasViewEntity.Codes as GetLogisticsID does.
            req.WaybillApplyNewRequest += "\"trade_order_info_cols\"" + ":[{\"consignee_address\":{\"address_detail\":\"" + Consignee_address + "\",\"area\":\"" + orderParasViewEntity.Area.Trim() + "\",\"city\":\"" + orderParasViewEntity.City.Trim() + "\",\"province\":\"" + orderParasViewEntity.Province.Trim() + "\"},\"consignee_name\":\"" + Consignee_name + "\",\"consignee_phone\":\"" + orderParasViewEntity.ConsigneePhone.Replace("\\", "") + "\",\"order_channels_type\":\"" + orderParasViewEntity.SourceFrom.Trim() + "\",\"package_items\":[{\"count\":\"" + orderCodesArray.Length + "\",\"item_name\":\"" + orderParasViewEntity.ItemName.Replace("\\", "").Replace("\"", "“") + "\"}],\"product_type\":\"" + orderParasViewEntity.Producttype + "\",\"real_user_id\":\"" + orderParasViewEntity.User_id + "\",\"send_name\":\"" + Send_name + "\",\"send_phone\":\"" + orderParasViewEntity.SendPhone + "\",\"trade_order_list\":" + Codes + "}]}";
            Top.Api.Response.WlbWaybillIGetResponse rsp = ToolServer.Taobao.WuliuNew.WlbWaybillIGet(req, shopId);

            if (rsp != null)
            {
                if (rsp.WaybillApplyNewCols != null && rsp.WaybillApplyNewCols.Count > 0)
                {
                    // As in GetLogisticsID, each entry overwrites the same order, and the values
                    // of the last one remain.
                    foreach (Top.Api.Domain.WaybillApplyNewInfo waybillApplyNewInfo in rsp.WaybillApplyNewCols)
                    {
                        order.Logisticsno = waybillApplyNewInfo.WaybillCode;
                        order.ShortAddress = waybillApplyNewInfo.ShortAddress;
                        Top.Api.Domain.TradeOrderInfo orderInfo = waybillApplyNewInfo.TradeOrderInfo;
                        Top.Api.Domain.WaybillAddress address = orderInfo.ConsigneeAddress;
                        if (address != null)
                        {
                            order.ReCityCode = address.CityCode.ToString();
                        }
                        order.SellShopName = orderParasViewEntity.SellShopName;
                        order.HTKYDestAddress = orderParasViewEntity.Province + orderParasViewEntity.City;
                        order.STODesteAddress = orderParasViewEntity.Province + orderParasViewEntity.City;
                        order.PackageCenterCode = waybillApplyNewInfo.PackageCenterCode;
                        order.PackageCenterName = waybillApplyNewInfo.PackageCenterName;
                        // IsPackage 1 marks an order whose number came from this reissue path.
                        order.IsPackage = 1;

                        
                    }
                    // The counter advances only after a non-empty response. The new value is
                    // stored under the order's code and as the shared PackageId, so the next call
                    // uses the following suffix. A failed request leaves the counter unchanged, so
                    // the next attempt reuses the same suffix.
                    PackageId = PackageId + 1;
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "Package", order.Ordercode, PackageId.ToString());
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "Package", "PackageId", PackageId.ToString());
                }
                else
                {
                    // On failure the order is returned with its old waybill values still in place.
                    Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误：" + rsp.SubErrMsg);
                    Renrafen.CommonUtil.Log.WriteLog("获取面单号接口返回为空物流公司：" + orderParasViewEntity.CpCode + "订单编号:" + orderCodes);
                }

            }
            return order;
        }

        /// <summary>
        /// 根据新的面单号获取分拣信息
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public Bill_order GetDistributeinfo(Bill_order order)
        {
            // shopID is the shop passed to the sorting request. Shops with badge 1 are preferred,
            // shops with badge 11 are the fallback, and the first shop of the chosen list is used.
            // A value of 0 means neither list has a shop.
            int shopID = 0;
            //淘宝订单分拣信息需要淘宝订单
            int[] badges = new int[] { 1 };
            IList<Sys_shop> sysShopList =  ToolServer.ShopData.GetShopsBySys(badges);
            //如果没有淘宝订单分拣需要分销订单
            if(sysShopList.Count<=0)
            {
                int[] badge = new int[] { 11 };
                IList<Sys_shop> fenxiaoShopList = ToolServer.ShopData.GetShopsBySys(badge);
                if(fenxiaoShopList.Count > 0)
                {
                    shopID = Renrafen.CommonUtil.DataConvert.ToInt( fenxiaoShopList[0].Id);
                }
            }
            else
            {
                shopID = Renrafen.CommonUtil.DataConvert.ToInt(sysShopList[0].Id);
            }
            // newOrder is a fresh object. Only its package center code, package center name and
            // short address are ever filled, so the caller has to copy them onto the real order.
            Bill_order newOrder = new Bill_order();
            //快递公司
            string Cp_code = jalrero.OrderSaleQuery.DbEntity.Enum.LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            string consigneeDetailAddress = string.Empty;
            string Consignee_name = string.Empty;
            string consigneeProvince = string.Empty;
            string consigneeCity = string.Empty;
            string consigneeDistrict = string.Empty;

            Sys_sysDistrict City = null;
            // The consignee region is resolved by looking up Receiverdistrictid in the district
            // table and then its parent record.
            Sys_sysDistrict Street = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            if (Street != null)
            {
                City = ToolServer.BaseData.GetDistrictById(Street.Parentid);
                if (City != null)
                {
                    // If the parent has Parentid 0, the looked-up record is taken as a city: its
                    // District is the city, its Parent the province, and the area stays empty.
                    // Otherwise its Parent is the city, its District the area, and the parent's
                    // Parent the province.
                    if (City.Parentid == 0)
                    {
                        // If the parent record is not found, all three consignee fields stay
                        // empty.
                        consigneeCity = Street.District;
                        consigneeProvince = Street.Parent;
                    }
                    else
                    {
                        consigneeCity = Street.Parent;
                        consigneeDistrict = Street.District;
                        consigneeProvince = City.Parent;
                    }
                }
            }
            else
            {
                if (order != null)
                {
                    // The fallback splits the stored district text on single spaces. "P C D" fills
                    // province, city and area, and "P C" fills province and city. Any other number
                    // of parts leaves all three empty.
                    string[] sss = order.Receiverdistrict.Split(' ');
                    if (sss.Length == 3)
                    {
                        consigneeProvince = sss[0];
                        consigneeCity = sss[1];
                        consigneeDistrict = sss[2];
                    }

                    if (sss.Length == 2)
                    {
                        consigneeProvince = sss[0];
                        consigneeCity = sss[1];
                    }
                }
            }

            // The consignee street and name get the same trim and backslash removal as in the
            // request methods above.
            consigneeDetailAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress.Trim().Replace("\\", "");
            Consignee_name = string.IsNullOrEmpty(order.Receivername) ? string.Empty : order.Receivername.Trim().Replace("\\", "");

            #region 发货地址
            // The sender address is looked up by the order's Deliveryaddressid here instead of
            // through GetOrderParas.
            Bill_deliveryAddress bill_DeliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);
            string Province = string.Empty;
            string City1 = string.Empty;
            string District = string.Empty;
            string Streetaddress = string.Empty;
            string Send_name = string.Empty;

            if (bill_DeliveryAddress != null)
            {
                Province = string.IsNullOrEmpty(bill_DeliveryAddress.Province) ? string.Empty : bill_DeliveryAddress.Province.Trim();
                City1 = string.IsNullOrEmpty(bill_DeliveryAddress.City) ? string.Empty : bill_DeliveryAddress.City.Trim();
                District = string.IsNullOrEmpty(bill_DeliveryAddress.District) ? string.Empty : bill_DeliveryAddress.District.Trim();
                Streetaddress = string.IsNullOrEmpty(bill_DeliveryAddress.Streetaddress) ? string.Empty : bill_DeliveryAddress.Streetaddress.Trim().Replace("\\", "");
                Send_name = bill_DeliveryAddress.Contact;
            }
            #endregion

            // The remote sorting request is made only when a shop was found. Otherwise a short
            // address is computed locally.
            if (shopID != 0)
            {
                Top.Api.Request.WlbWaybillIDistributeinfoRequest req = new Top.Api.Request.WlbWaybillIDistributeinfoRequest();
                // The body carries one address pair with the order code, both addresses and the
                // order's current waybill number.
                req.WaybillDistributeInfoRequest = "{\"cp_code\":\"" + Cp_code +"\",\"address_pairs\":[{\"trade_order_code\":\"" + order.Ordercode+"\",\"consignee_address\":{\"address_detail\":\"" + consigneeDetailAddress + "\",\"area\":\"" + consigneeDistrict + "\",\"city\":\"" + consigneeCity + "\",\"province\":\"" + consigneeProvince + "\"},\"shipping_address\":{\"province\":\"" + Province + "\",\"city\":\"" + City1 + "\",\"area\":\"" + District + "\",\"address_detail\":\"" + Streetaddress + "\"},\"waybill_code\":\"" + order.Logisticsno + "\"}]}";
                Top.Api.Response.WlbWaybillIDistributeinfoResponse rsp = ToolServer.Taobao.WuliuNew.WlbWaybillIDistributeinfo(req, shopID);
               
                if (rsp != null) 
                {
                    // An error response is only logged, and newOrder comes back empty. On success,
                    // only the first distribute info entry is read.
                    if (rsp.IsError)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("获取分拣信息接口错误：" + rsp.SubErrMsg);
                    }
                    else
                    {
                        if (rsp.WaybillDistributeInfoResponse != null)
                        {
                            if (rsp.WaybillDistributeInfoResponse.WaybillDistributeInfos != null && rsp.WaybillDistributeInfoResponse.WaybillDistributeInfos.Count > 0)
                            {
                                newOrder.PackageCenterCode = rsp.WaybillDistributeInfoResponse.WaybillDistributeInfos[0].PackageCenterCode;
                                newOrder.PackageCenterName = rsp.WaybillDistributeInfoResponse.WaybillDistributeInfos[0].PackageCenterName;
                                newOrder.ShortAddress = rsp.WaybillDistributeInfoResponse.WaybillDistributeInfos[0].ShortAddress;
                                // A per-entry ErrorMsg is logged after the values have been
                                // copied, so whatever values came back are still returned.
                                if (!string.IsNullOrEmpty(rsp.WaybillDistributeInfoResponse.WaybillDistributeInfos[0].ErrorMsg))
                                {
                                    Renrafen.CommonUtil.Log.WriteLog("订单编号:" + order.Ordercode + "获取分拣信息接口返回后的错误：" + rsp.WaybillDistributeInfoResponse.WaybillDistributeInfos[0].ErrorMsg);
                                }
                            }
                        }
                    }
                } 
            }
            else
            {
                //自动生成的短地址。非正式的
                string deliveryAddress = Province + "," + City1 + "," + District;
                // The local fallback joins the address parts with commas. For example, province P,
                // city C and area D give "P,C,D", and an empty area gives "P,C,".
                string consigneeAddress = consigneeProvince + "," + consigneeCity + "," + consigneeDistrict;
                // The generated short address is the only field set on newOrder in this branch.
                string shortAddress = ZTOSDK.PostDateFunc.GetRemaike2(deliveryAddress, Streetaddress, consigneeAddress, consigneeDetailAddress, false);
                newOrder.ShortAddress = shortAddress;
            }
            // Returns the new object, never the order that was passed in.
            return newOrder;
        }

        /// <summary>
        /// 输出方式（返回打印报文）
        /// </summary>
        /// <returns></returns>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            //过滤出有效打印数据
            IList<Bill_order> printedOrderList = new List<Bill_order>();
            foreach (Bill_order order in billOrderList)
            {
                if (order.Isdeliveryprinted == 0)
                {
                    printedOrderList.Add(order);
                }
            }

            #region 为订单选择打印机选择供应商

            // The list returned by SaveOrder replaces the input, so grouping, printing and the
            // uploaded count all use the returned list.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);

            #endregion

            //当打印时联合，单打时部联合，单打的时候 为null
            Dictionary<string, IList<Bill_order>> printAndUnitedOrders = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);

            // Prints the groups keyed by SaveAndUniteOrder, reading the printer and template from
            // the chooser after grouping. UploadPrintedNums then receives the number of orders in
            // the returned list.
            _ordersPrintDeliveryService.DeliveryPrinted(printAndUnitedOrders, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);


            //上传已打印订单数
            this.UploadPrintedNums(billOrderList.Count,false);
        }

        //输出方式（预览）
        public void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            string ShopIDs = string.Empty;
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (i == 0)
                {
                    ShopIDs = billOrderList[i].Shopid.ToString();
                }
                else
                {
                    if (!ShopIDs.Contains(billOrderList[i].Shopid.ToString()))
                    {
                        ShopIDs = ShopIDs + "," + billOrderList[i].Shopid.ToString();
                    }
                }
            }
            string[] shopIdarray = ShopIDs.Split(',');
            #region 为订单选择打印机选择供应商

            // As in DeliveryPrinted, the list returned by SaveOrder replaces the input before
            // grouping.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);

            #endregion

            //当打印时联合，单打时部联合，单打的时候 为null
            Dictionary<string, IList<Bill_order>> printAndUnitedOrders = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, false, isUnite);

            // Preview differs from DeliveryPrinted in three ways: it passes false as the second
            // argument of SaveAndUniteOrder, it calls the service's preview method, and it uploads
            // no printed count.
            _ordersPrintDeliveryService.DeliveryPrintedView(printAndUnitedOrders, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        //获取二维码
        public string GetQrcodeUrl(int shopid)
        {
            string Url = string.Empty;
            // The request is sent with no fields set, using only the given shop.
            Top.Api.Request.MaPackcodeCreateRequest req = new Top.Api.Request.MaPackcodeCreateRequest();
            
            Top.Api.Response.MaPackcodeCreateResponse resp = ToolServer.Taobao.Ma.MaPackcodeCreate(req,shopid);
            // Both a null response and a non-empty ErrMsg are logged and give an empty string.
            // Only a clean response returns Qrcodeurl.
            if (resp == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("没有可获取的二维码图片链接");
            }
            else if (!string.IsNullOrEmpty(resp.ErrMsg))
            {
                Renrafen.CommonUtil.Log.WriteLog("获取生成包裹码二维码图片链接失败,失败原因：" + resp.ErrMsg);
            }
            else
            {
                Url = resp.Qrcodeurl;
            }
            return Url;
        }
        /// <summary>
        /// 有物流订单打印
        /// 物流公司对应的打印数据（用于物流公司直接打印）  
        /// 打印机名称  单据集合(二级集合)
        /// </summary>
        /// <param name="printNameAndSinglePrintInfo"></param>
        /// <returns></returns>
        public void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            #region 订单物流打印前验证：是否选择物流公司

            // The nested dictionary returned by SaveOrder replaces the argument before
            // LogisticsPrinted receives it.
            printNameAndSinglePrintInfo = _ChooseSalerPresenter.SaveOrder(printNameAndSinglePrintInfo);

            #endregion

            _ordersPrintLogisticsPluralityService.LogisticsPrinted(printNameAndSinglePrintInfo);
            
        }
    }
}
