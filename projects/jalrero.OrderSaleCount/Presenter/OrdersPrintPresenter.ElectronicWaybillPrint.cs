/*
 * Requests electronic waybill numbers from courier SDKs (ZTOSDK, OBTEVO, YunDaSDK) for batches of
 * orders, writes them back onto the orders and passes the orders on for printing. Both public
 * print methods follow the same path: save the orders, let ShipTmpAndLogisticNoPresenter group
 * them, load the courier account from user config (opening the account dialog once if it is
 * missing), then send one request per group. Each request is built from the first order of its
 * group: GetDeleveryDetail supplies the sender and GetReceiverDetail supplies the receiver. The
 * returned number is stored on every order in the group and saved. LogisticsPrintedViewDzmd then
 * refreshes a grid and calls LogisticsPrintedView. LogisticsPrintedDzmd prints directly, or for
 * YunDaSDK sends the returned PDF data to a local print service.
 */
using System.Windows.Forms;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using jalrero.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.Net;
using OBTEVO;
using jalrero.OrderSaleCount.IView;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using jalrero.DbEntity.OrderWithGoodsAggregationView;
using YunDaSDK;
namespace jalrero.OrderSaleCount.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 发货与快递单联打,电子面单
        /// <summary>
        /// 发货与快递单联打,电子面单
        /// </summary>
        /// <param name="kdName">快递公司名称</param>
        /// <param name="_billOrderList">要打印的订单集</param>
        /// <param name="isUnite">快递和邮政面单模板是否合并生成快递号</param>
        /// <param name="isLogisticsAndDelivery">是否发货与快递联打,true为发货与快递联打</param>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // The saved list replaces the argument, so grouping and later counts use what
            // SaveOrder returns. Saving and grouping happen before the credential check, so they
            // have already run even when the method returns early for lack of an account.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList);

            //自动保存物流公司
            var dicOrderAndLogic = new Dictionary<string, IList<Bill_order>>();
            var errMsg = "";
            // Each dictionary entry is one group of orders that shares a single waybill request
            // below. A non-empty errMsg does not stop those requests; it only decides at the end
            // whether the grid is refreshed and printing runs.
            dicOrderAndLogic = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out errMsg);

            string kdAccout = string.Empty;
            string kdPassword = string.Empty;
            // GetAccount always returns "account_password", so an unconfigured courier gives "_".
            // Splitting that yields two empty parts, which sends control into the prompt below.
            // Example: "A1" and "p9" come back as "A1_p9" and split into "A1" and "p9".
            string kdAccAndPwd = GetAccount(kdName);
            if (!string.IsNullOrEmpty(kdAccAndPwd))
            {
                var kdAccArr = kdAccAndPwd.Split('_');
                if (kdAccArr.Length > 0)
                {
                    kdAccout = kdAccArr[0];
                    kdPassword = kdAccArr[1];
                }
            }
            if (string.IsNullOrEmpty(kdAccout) || string.IsNullOrEmpty(kdPassword))
            {
                // The account dialog is opened once and the config is read again afterwards. If
                // either part is still empty, the method ends without requesting numbers or
                // printing.
                AddKdInfoPresenter.Start(kdName);
                kdAccAndPwd = GetAccount(kdName);
                if (!string.IsNullOrEmpty(kdAccAndPwd))
                {
                    var kdAccArr = kdAccAndPwd.Split('_');
                    if (kdAccArr.Length > 0)
                    {
                        kdAccout = kdAccArr[0];
                        kdPassword = kdAccArr[1];
                    }
                }
                if (string.IsNullOrEmpty(kdAccout) || string.IsNullOrEmpty(kdPassword))
                {
                    return;
                }
            }

            // Only the two courier names handled here request numbers. Any other name goes
            // straight to the grid refresh and print call with the orders as grouped.
            if (kdName == "中通")
            {
                foreach (var key in dicOrderAndLogic.Keys)
                {
                    // An empty group falls back to a blank Bill_order, so the request is still
                    // built, but from default field values.
                    var orderList = dicOrderAndLogic[key];
                    Bill_order order = null;
                    if (orderList.Count > 0)
                    {
                        order = orderList[0];
                    }
                    else
                    {
                        order = new Bill_order();
                    }
                    string wayBillNo = string.Empty;
                    foreach (Bill_order billorder in orderList)
                    {
                        // The order codes are joined into one comma list sent as the request ID.
                        // Example: codes "A" and "B" give "A,B," and then "A,B" after Trim.
                        wayBillNo += billorder.Ordercode + ",";
                    }
                    if (!string.IsNullOrEmpty(wayBillNo))
                    {
                        wayBillNo = wayBillNo.Trim(',');
                    }
                    // One request per group, built from the group's first order. The answer is
                    // either "number_extra", a plain message without '_', or empty when nothing
                    // could be parsed.
                    var logisticsInfo = GetZTOResponse(order, kdAccout, kdPassword, wayBillNo);
                    if (!string.IsNullOrEmpty(logisticsInfo))
                    {
                        // Text without '_' is the courier's error message. It is shown, and this
                        // group keeps its old logistics number.
                        if (!logisticsInfo.Contains("_"))
                        {
                            LogisticsSinglePrintView.ShowMsg(logisticsInfo);
                        }
                        else
                        {
                            string logisticsNo = string.Empty;
                            string shortAddress = string.Empty;
                            // The first part is the waybill number and the second is the short
                            // address stored in ShortAddress. Example: "123_X9" gives number "123"
                            // and short address "X9".
                            var logisticsArr = logisticsInfo.Split('_');
                            if (logisticsArr.Length > 0)
                            {
                                logisticsNo = logisticsArr[0];
                                shortAddress = logisticsArr[1];
                            }
                            order.Logisticsno = logisticsNo;
                            order.ShortAddress = shortAddress;
                            // Every order in the group gets the same number and short address,
                            // because one request covers them all.
                            if (orderList.Count > 1)
                            {
                                for (int i = 1; i < orderList.Count; i++)
                                {
                                    orderList[i].Logisticsno = logisticsNo;
                                    orderList[i].ShortAddress = shortAddress;
                                }
                            }

                            //更新物流单号
                            var orderListUpdate = new List<Bill_order>();
                            foreach (var o in orderList)
                            {
                                o.Logisticsno = logisticsNo;
                                orderListUpdate.Add(o);
                            }
                            // This persists the numbers just set on the group's orders.
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orderList);
                        }
                    }
                }
            }
            else if (kdName == "圆通")
            {
                foreach (var key in dicOrderAndLogic.Keys)
                {
                    var orderList = dicOrderAndLogic[key];
                    Bill_order order = null;
                    if (orderList.Count > 0)
                    {
                        order = orderList[0];
                    }
                    else
                    {
                        order = new Bill_order();
                    }
                    string wayBillNo = string.Empty;
                    foreach (Bill_order billorder in orderList)
                    {
                        wayBillNo += billorder.Ordercode + ",";
                    }
                    if (!string.IsNullOrEmpty(wayBillNo))
                    {
                        wayBillNo = wayBillNo.Trim(',');
                    }
                    // Same flow as the branch above, through GetYTOResponse. Here the second part
                    // of the result is the response's bigPen value.
                    var logisticsInfo = GetYTOResponse(order, kdAccout, kdPassword, wayBillNo);
                    if (!string.IsNullOrEmpty(logisticsInfo))
                    {
                        if (!logisticsInfo.Contains("_"))
                        {
                            LogisticsSinglePrintView.ShowMsg(logisticsInfo);
                        }
                        else
                        {
                            string logisticsNo = string.Empty;
                            string shortAddress = string.Empty;
                            var logisticsArr = logisticsInfo.Split('_');
                            if (logisticsArr.Length > 0)
                            {
                                logisticsNo = logisticsArr[0];
                                shortAddress = logisticsArr[1];
                            }
                            order.Logisticsno = logisticsNo;
                            order.ShortAddress = shortAddress;
                            if (orderList.Count > 1)
                            {
                                for (int i = 1; i < orderList.Count; i++)
                                {
                                    orderList[i].Logisticsno = logisticsNo;
                                    orderList[i].ShortAddress = shortAddress;
                                }
                            }
                            //更新物流单号
                            var orderListUpdate = new List<Bill_order>();
                            foreach (var o in orderList)
                            {
                                o.Logisticsno = logisticsNo;
                                orderListUpdate.Add(o);
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orderList);
                        }
                    }
                }
            }

            // errMsg comes only from the grouping step. Groups whose request failed are still
            // refreshed and printed with whatever number they already had.
            if (string.IsNullOrEmpty(errMsg))
            {
                // isLogisticsAndDelivery picks which view's grid shows the groups; both receive
                // the same dictionary.
                if (isLogisticsAndDelivery)
                {
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicOrderAndLogic);
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(dicOrderAndLogic);
                }
                // Runs after the grid refresh, with the same groups and the current ShipTemplate.
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicOrderAndLogic, ShipTmpAndLogisticNoPresenter.ShipTemplate, false);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(errMsg);
            }
        }
        #endregion

        /// <summary>
        /// Loads the sender address by id. A missing record yields a DeliveryDetail of empty
        /// strings rather than null. Province, city and district are trimmed, and backslashes are
        /// removed from the street address.
        /// </summary>
        public DeliveryDetail GetDeleveryDetail(int deliveryaddressid)
        {
            Bill_deliveryAddress model = _manageDeleveryService.GetBillDeliveryAddress(deliveryaddressid);
            string province = string.Empty;
            string city = string.Empty;
            string district = string.Empty;
            string deliveryStreetaddress = string.Empty;
            string deliveryContact = string.Empty;
            string deliveryPhone = string.Empty;
            if (model != null)
            {
                //发货地址
                province = string.IsNullOrEmpty(model.Province) ? string.Empty : model.Province.Trim();
                city = string.IsNullOrEmpty(model.City) ? string.Empty : model.City.Trim();
                district = string.IsNullOrEmpty(model.District) ? string.Empty : model.District.Trim();
                deliveryStreetaddress = string.IsNullOrEmpty(model.Streetaddress) ? string.Empty : model.Streetaddress.Trim().Replace("\\", "");
                deliveryContact = model.Contact;
                // Mobile wins when present. Otherwise the telephone is trimmed and cut to 19
                // characters; for example, a 25-character number keeps its first 19.
                if (string.IsNullOrEmpty(model.Mobile))
                {
                    if (!string.IsNullOrEmpty(model.Telephone))
                    {
                        if (model.Telephone.Trim().Length > 19)
                        {
                            deliveryPhone = model.Telephone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            deliveryPhone = model.Telephone.Trim();
                        }
                    }
                }
                else
                {
                    deliveryPhone = model.Mobile.Trim();
                }
            }
            return new DeliveryDetail
            {
                DeliveryProvince = province,
                DeliveryCity = city,
                DeliveryDistrict = district,
                DeliveryStreetaddress = deliveryStreetaddress,
                DeliveryContact = deliveryContact,
                DeleveryPhone = deliveryPhone
            };
        }

        /// <summary>
        /// Works out province, city and area from the receiver's district id by climbing the
        /// district table. When the id does not resolve, it falls back to the stored district text.
        /// </summary>
        public ReceiverDetail GetReceiverDetail(Bill_order order)
        {
            string reStreetaddress = string.Empty;
            string reName = string.Empty;
            string province = string.Empty;
            string city = string.Empty;
            string area = string.Empty;
            string consigneephone = string.Empty;

            Sys_sysDistrict three = null;
            // Example: if the id is a county whose parent is a city whose parent is a province,
            // the second lookup returns the city row, whose own parent is not 0.
            Sys_sysDistrict two = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            if (two != null)
            {
                three = ToolServer.BaseData.GetDistrictById(two.Parentid);
                if (three != null)
                {
                    // A parent id of 0 means "three" is top level. The order's district is then
                    // itself city level, so there is no area and two.Parent serves as the
                    // province.
                    if (three.Parentid == 0)
                    {
                        city = two.District;
                        province = two.Parent;
                    }
                    else
                    {
                        // Otherwise "two" is a county: its parent name is the city, and the city
                        // row's parent name is the province.
                        city = two.Parent;
                        area = two.District;
                        province = three.Parent;
                    }
                }
            }
            //旺旺导入地址改造
            else if (order != null)
            {
                // Splits on single spaces. "P C D" gives province, city and area; "P C" leaves
                // area empty; any other part count leaves all three empty.
                var reArr = order.Receiverdistrict.Split(' ');
                if (reArr.Length == 3)
                {
                    province = reArr[0];
                    city = reArr[1];
                    area = reArr[2];
                }
                else if (reArr.Length == 2)
                {
                    province = reArr[0];
                    city = reArr[1];
                }
            }
            // Backslashes are stripped from the street address and name, as in GetDeleveryDetail.
            reStreetaddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress.Trim().Replace("\\", "");
            reName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : order.Receivername.Trim().Replace("\\", "");
            // Same phone rule as the sender: mobile first, otherwise the telephone cut to 19
            // characters.
            if (string.IsNullOrEmpty(order.Receivermobile))
            {
                if (!string.IsNullOrEmpty(order.Receiverphone))
                {
                    if (order.Receiverphone.Trim().Length > 19)
                    {
                        consigneephone = order.Receiverphone.Trim().Substring(0, 19);
                    }
                    else
                    {
                        consigneephone = order.Receiverphone.Trim();
                    }
                }
            }
            else
            {
                consigneephone = order.Receivermobile.Trim();
            }
            return new ReceiverDetail
            {
                OrderReceiverstreetaddress = reStreetaddress,
                OrderReceivername = reName,
                Province = province,
                City = city,
                Area = area,
                ConsigneePhone = consigneephone
            };
        }

        /// <summary>
        /// Returns "Mailno_Mark" on success and the response Remark on failure. It returns an empty
        /// string when the response does not parse or carries no Keys, and the callers then skip
        /// the group silently.
        /// </summary>
        public string GetZTOResponse(Bill_order order, string kdAccount, string kdPassword, string orderCodes)
        {
            ZTOSDK.OrderEntity orderEntity = new ZTOSDK.OrderEntity();
            // orderCodes is the comma list built by the caller, so one ID covers every order in
            // the group.
            orderEntity.ID = orderCodes;//客户自定义的ID,可以重新获取,不少于3位,多个用,分割。   
            var deliveryModel = GetDeleveryDetail(order.Deliveryaddressid);
            ZTOSDK.Sender sender = new ZTOSDK.Sender();
            sender.Name = deliveryModel.DeliveryContact;//发货人姓名
            // Example: "P", "C" and "D" give "P,C,D". An empty district still leaves a trailing
            // comma, as in "P,C,".
            sender.City = string.Concat(deliveryModel.DeliveryProvince, "," + deliveryModel.DeliveryCity, "," + deliveryModel.DeliveryDistrict);
            sender.Address = deliveryModel.DeliveryStreetaddress;//发货人地址
            sender.Mobile = deliveryModel.DeleveryPhone;
            // The single chosen phone goes into both Mobile and Phone.
            sender.Phone = deliveryModel.DeleveryPhone;
            orderEntity.Sender = sender;

            ReceiverDetail receiverDetail = GetReceiverDetail(order);
            ZTOSDK.Receiver receiver = new ZTOSDK.Receiver();
            receiver.Name = receiverDetail.OrderReceivername;//收货人姓名
            receiver.City = string.Concat(receiverDetail.Province, "," + receiverDetail.City, "," + receiverDetail.Area);
            receiver.Address = receiverDetail.OrderReceiverstreetaddress;//收货人地址
            receiver.Mobile = receiverDetail.ConsigneePhone;
            receiver.Phone = receiverDetail.ConsigneePhone;
            orderEntity.Receiver = receiver;

            {
                // A single item line built from the group's first order only: its product name,
                // ItemNums and buyer message.
                List<ZTOSDK.Item> itemList = new List<ZTOSDK.Item>();
                ZTOSDK.Item sonItem = new ZTOSDK.Item();
                sonItem.Name = order.Productname;
                sonItem.Quantity = order.ItemNums.ToString();
                sonItem.Remark = order.Buyermessage;

                itemList.Add(sonItem);
                orderEntity.ItemList = itemList;
            }
            string identtifier = string.Empty;//快递单号与路店信息
            string jsonStr = ZTOSDK.PostDateFunc.GetMailNo(kdAccount, kdPassword, orderEntity);
            // The same JSON is parsed twice: first to check Result against the text "true", then
            // as ResponseKeysEntity to read the number and mark.
            var jsonReturn = ZTOSDK.JsonClassDic.JsonStringToEntity(jsonStr, typeof(ZTOSDK.ResponseEntity)) as ZTOSDK.ResponseEntity;
            if (jsonReturn != null)
            {
                if (jsonReturn.Result == "true")
                {
                    var ztoReturnOrder = ZTOSDK.JsonClassDic.JsonStringToEntity(jsonStr, typeof(ZTOSDK.ResponseKeysEntity)) as ZTOSDK.ResponseKeysEntity;
                    if (ztoReturnOrder != null)
                    {
                        var ztoReturnMsg = ztoReturnOrder.Keys;
                        if (ztoReturnMsg != null)
                        {
                            identtifier = ztoReturnMsg.Mailno + "_" + ztoReturnMsg.Mark;
                        }
                    }
                }
                else
                {
                    // On failure, Remark becomes the return value. Callers show it as a message
                    // because it normally has no '_'.
                    identtifier = jsonReturn.Remark;
                }
            }
            return identtifier;
        }

        /// <summary>
        /// The account goes into ClientId and the password into ParternId. The return contract
        /// matches GetZTOResponse, with bigPen in place of Mark.
        /// </summary>
        public string GetYTOResponse(Bill_order order, string kdAccount, string kdPassword, string orderCodes)
        {
            OBTEVO.RequestOrder requestOrder = new OBTEVO.RequestOrder();
            requestOrder.ClientId = kdAccount;
            requestOrder.ParternId = kdPassword;
            requestOrder.TxLogisticID = orderCodes;
            requestOrder.Remark = order.Buyermessage;
            DeliveryDetail deliveryDetail = this.GetDeleveryDetail(order.Deliveryaddressid);
            OBTEVO.Sender sender = new OBTEVO.Sender();
            sender.Name = deliveryDetail.DeliveryContact;
            sender.Phone = deliveryDetail.DeleveryPhone;
            sender.Mobile = deliveryDetail.DeleveryPhone;
            sender.Prov = deliveryDetail.DeliveryProvince;
            // City holds "C,D" while Address repeats everything without separators. Example: "P",
            // "C", "D" and "S" give "PCDS".
            sender.City = deliveryDetail.DeliveryCity + "," + deliveryDetail.DeliveryDistrict;
            sender.Address = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict + deliveryDetail.DeliveryStreetaddress;
            requestOrder.Sender = sender;

            ReceiverDetail receiverDetail = this.GetReceiverDetail(order);
            OBTEVO.Receiver receiver = new OBTEVO.Receiver();
            receiver.Name = receiverDetail.OrderReceivername;
            receiver.Phone = receiverDetail.ConsigneePhone;
            receiver.Mobile = receiverDetail.ConsigneePhone;
            receiver.Prov = receiverDetail.Province;
            receiver.City = receiverDetail.City + "," + receiverDetail.Area;
            receiver.Address = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + receiverDetail.OrderReceiverstreetaddress;
            requestOrder.Receiver = receiver;

            List<OBTEVO.Item> list = new List<OBTEVO.Item>();
            OBTEVO.Item item = new OBTEVO.Item();
            item.ItemName = order.Productname;
            // This request uses Nums and ItemPrice, whereas the ZTOSDK request uses ItemNums.
            item.Number = order.Nums.ToString();
            item.ItemValue = order.ItemPrice.ToString();
            list.Add(item);
            requestOrder.ItemList = list;

            string identtifier = string.Empty;//快递单号与路店信息
            string resultStr = OBTEVO.InterfaceAPI.MailNoGet(requestOrder);
            // The XML result is deserialized twice: once as ResponseOrder for success and reason,
            // once as ResponseOrderMessage for mailNo and bigPen.
            var ytoReturnOrder = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.ResponseOrder), resultStr) as OBTEVO.ResponseOrder;
            if (ytoReturnOrder != null)
            {
                if (ytoReturnOrder.success == "true")
                {
                    var ytoReturnMsg = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.ResponseOrderMessage), resultStr) as OBTEVO.ResponseOrderMessage;
                    if (ytoReturnMsg != null)
                    {
                        var orderMsg = ytoReturnMsg.orderMessage;
                        if (orderMsg != null)
                        {
                            identtifier = orderMsg.mailNo + "_" + orderMsg.bigPen;
                        }
                    }

                }
                else
                {
                    // On failure, reason is returned and shown by the caller.
                    identtifier = ytoReturnOrder.reason;
                }
            }
            return identtifier;
        }

        #region 物流和发货联打，电子面单

        /// <summary>
        /// 快递打印物流和发货联打 触发
        /// </summary>
        /// <param name="kdName">快递公司名称</param>
        /// <param name="_billOrderList">要打印的订单集</param>
        /// <param name="isUnite">快递和邮政面单模板是否合并生成快递号</param>
        /// <param name="isLogisticsAndDelivery">是否发货与快递联打,true为发货与快递联打</param>
        public void LogisticsPrintedDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // The preparation is the same as in LogisticsPrintedViewDzmd: save, group, then load
            // or prompt for the account. From here on this method prints directly instead of
            // refreshing a grid.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList);
            //自动保存物流公司
            var dicOrderAndLogic = new Dictionary<string, IList<Bill_order>>();
            var errMsg = "";
            dicOrderAndLogic = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out errMsg);

            string kdAccout = string.Empty;
            string kdPassword = string.Empty;
            string kdAccAndPwd = GetAccount(kdName);
            if (!string.IsNullOrEmpty(kdAccAndPwd))
            {
                var kdAccArr = kdAccAndPwd.Split('_');
                if (kdAccArr.Length > 0)
                {
                    kdAccout = kdAccArr[0];
                    kdPassword = kdAccArr[1];
                }
            }

            if (string.IsNullOrEmpty(kdAccout) || string.IsNullOrEmpty(kdPassword))
            {
                AddKdInfoPresenter.Start(kdName);
                kdAccAndPwd = GetAccount(kdName);
                if (!string.IsNullOrEmpty(kdAccAndPwd))
                {
                    var kdAccArr = kdAccAndPwd.Split('_');
                    if (kdAccArr.Length > 0)
                    {
                        kdAccout = kdAccArr[0];
                        kdPassword = kdAccArr[1];
                    }
                }

                if (string.IsNullOrEmpty(kdAccout) || string.IsNullOrEmpty(kdPassword))
                {
                    return;
                }
            }
            // Builds the YunDaSDK order XML itself and, on success, prints the PDF data the
            // courier returns. This branch never calls LogisticsPrinted or UploadPrintedNums and
            // does not show errMsg.
            if (kdName == "韵达")
            {
                foreach (var key in dicOrderAndLogic.Keys)
                {
                    var orderList = dicOrderAndLogic[key];
                    Bill_order order = null;
                    if (orderList.Count > 0)
                    {
                        order = orderList[0];
                    }
                    else
                    {
                        order = new Bill_order();
                    }

                    YunDaSDK.Orders orders = new YunDaSDK.Orders();
                    List<YunDaSDK.Order> listOrder = new List<YunDaSDK.Order>();
                    string wayBillNo = string.Empty;
                    foreach (Bill_order billorder in orderList)
                    {
                        wayBillNo += billorder.Ordercode + ",";
                    }
                    if (!string.IsNullOrEmpty(wayBillNo))
                    {
                        wayBillNo = wayBillNo.Trim(',');
                    }

                    YunDaSDK.Order orderData = new YunDaSDK.Order();
                    // The comma list of order codes serves as both the serial number and the
                    // customer order number.
                    orderData.order_serial_no = wayBillNo;//订单号，由客户自定义
                    orderData.khddh = wayBillNo;//客户订单号  
                    DeliveryDetail deliveryDetail = this.GetDeleveryDetail(order.Deliveryaddressid);
                    YunDaSDK.Sender sender = new YunDaSDK.Sender();
                    sender.name = deliveryDetail.DeliveryContact;//发件人姓名
                    // City and address are plain concatenations with no separators. Example: "P",
                    // "C" and "D" give "PCD".
                    sender.city = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict;//发件人城市名称
                    sender.address = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict + deliveryDetail.DeliveryStreetaddress;//发件人详细地址
                    sender.mobile = deliveryDetail.DeleveryPhone;//发件人手机
                    sender.phone = deliveryDetail.DeleveryPhone;//发件人电话
                    orderData.sender = sender;

                    ReceiverDetail receiverDetail = this.GetReceiverDetail(order);
                    YunDaSDK.Receiver receiver = new YunDaSDK.Receiver();
                    receiver.name = receiverDetail.OrderReceivername;
                    receiver.city = receiverDetail.Province + receiverDetail.City + receiverDetail.Area;//收方城市名称
                    receiver.address = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + receiverDetail.OrderReceiverstreetaddress;//收方详细地址
                    receiver.mobile = receiverDetail.ConsigneePhone;//收方手机
                    receiver.phone = receiverDetail.ConsigneePhone;//收方电话
                    orderData.receiver = receiver;


                    // One item built from the first order of the group, using ItemNums.
                    List<YunDaSDK.Item> listItem = new List<YunDaSDK.Item>();
                    YunDaSDK.Items items = new YunDaSDK.Items();
                    YunDaSDK.Item item = new YunDaSDK.Item();
                    item.name = order.Productname;//商品名称
                    item.number = order.ItemNums;//商品数量
                    item.remark = order.Buyermessage;//备注（买家留言信息）
                    listItem.Add(item);
                    items.item = listItem;
                    orderData.items = items;
                    #region 打印添加内容
                    // cus_area1 holds one line per product of the first order, made of its
                    // non-empty short title, outer code and sales property joined by '-', then the
                    // quantity. Example: title "T", code "X", no property and 2 pieces give
                    // "T-X-2" plus a newline.
                    var stringPrintInfo = string.Empty;
                    var listBillOrderProduct = _batchEditPrintInfoService.GetOrderProductList(order.Id);
                    foreach (var product in listBillOrderProduct)
                    {
                        if (!string.IsNullOrEmpty(product.Shorttitle))
                        {
                            stringPrintInfo += product.Shorttitle + "-";
                        }
                        if (!string.IsNullOrEmpty(product.Outercode))
                        {
                            stringPrintInfo += product.Outercode + "-";
                        }
                        if (!string.IsNullOrEmpty(product.Productsellproperty))
                        {
                            stringPrintInfo += product.Productsellproperty + "-";
                        }
                        // A quantity of 0 is left out, so that line ends with '-'.
                        if (product.Nums != 0)
                        {
                            stringPrintInfo += product.Nums;
                        }
                        stringPrintInfo += "\n";
                    }
                    // The summary uses the order's Nums. Example: Nums 3 adds "共3件" after the last
                    // product line.
                    stringPrintInfo += "共" + order.Nums + "件";
                    orderData.cus_area1 = stringPrintInfo;

                    // cus_area2 joins the buyer message and seller remark with a full-width
                    // semicolon.
                    var stringRemark = string.Empty;
                    if (!string.IsNullOrEmpty(order.Buyermessage))
                    {
                        stringRemark += "买家留言：" + order.Buyermessage;
                    }
                    if (!string.IsNullOrEmpty(order.Orderremark))
                    {
                        stringRemark += "；卖家备注：" + order.Orderremark;
                    }
                    if (!string.IsNullOrEmpty(stringRemark))
                    {
                        // Trim strips the leading '；' left when only a seller remark exists.
                        // Example: remark "R" alone gives "；卖家备注：R", which becomes "卖家备注：R".
                        stringRemark = stringRemark.Trim('；');
                    }
                    orderData.cus_area2 = stringRemark;
                    #endregion
                    listOrder.Add(orderData);
                    orders.order = listOrder;

                    // The Orders object is serialized to XML and sent with the account as
                    // partnerid and the password.
                    RequestVO requestOrderVO = new RequestVO
                    {
                        partnerid = kdAccout,
                        password = kdPassword,
                        version = "1.0",
                        request = "data",
                        xmldata = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), orders)
                    };
                    string ydPrintInfo = YunDaSDK.InterfaceAPI.CreateOrder(requestOrderVO);
                    // When the response cannot be deserialized, the group is skipped with no
                    // message and no number stored.
                    ResponseVO ydReturnOrder = YunDaSDK.DataTransform.Deserialize(typeof(ResponseVO), ydPrintInfo) as YunDaSDK.ResponseVO;
                    if (ydReturnOrder == null)
                    {
                        continue;
                    }
                    ResponseData ydReturnMsg = ydReturnOrder.responseData;
                    // Status "0" means failure and msg is shown. Any other status is treated as
                    // success.
                    if (ydReturnMsg.status == "0")
                    {
                        LogisticsSinglePrintView.ShowMsg(ydReturnMsg.msg);
                    }
                    else
                    {
                        //更新物流单号
                        var orderListUpdate = new List<Bill_order>();
                        foreach (var o in orderList)
                        {
                            o.Logisticsno = ydReturnMsg.mail_no;
                            orderListUpdate.Add(o);
                        }
                        // The numbers are saved before printing starts, so they stay stored even
                        // if the print service is unreachable.
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orderList);
                        // pdf_info from the response is passed unchanged to the local print
                        // service.
                        CallDirectPrintService(ydReturnMsg.pdf_info);
                    }
                }
            }
            else if (kdName == "中通")
            {
                foreach (var key in dicOrderAndLogic.Keys)
                {
                    var orderList = dicOrderAndLogic[key];
                    Bill_order order = null;
                    if (orderList.Count > 0)
                    {
                        order = orderList[0];
                    }
                    else
                    {
                        order = new Bill_order();
                    }
                    string wayBillNo = string.Empty;
                    foreach (Bill_order billorder in orderList)
                    {
                        wayBillNo += billorder.Ordercode + ",";
                    }
                    if (!string.IsNullOrEmpty(wayBillNo))
                    {
                        wayBillNo = wayBillNo.Trim(',');
                    }
                    var logisticsInfo = GetZTOResponse(order, kdAccout, kdPassword, wayBillNo);
                    if (!string.IsNullOrEmpty(logisticsInfo))
                    {
                        if (!logisticsInfo.Contains("_"))
                        {
                            LogisticsSinglePrintView.ShowMsg(logisticsInfo);
                        }
                        else
                        {
                            string logisticsNo = string.Empty;
                            string shortAddress = string.Empty;
                            var logisticsArr = logisticsInfo.Split('_');
                            if (logisticsArr.Length > 0)
                            {
                                logisticsNo = logisticsArr[0];
                                shortAddress = logisticsArr[1];
                            }
                            order.Logisticsno = logisticsNo;
                            order.ShortAddress = shortAddress;
                            if (orderList.Count > 1)
                            {
                                for (int i = 1; i < orderList.Count; i++)
                                {
                                    orderList[i].Logisticsno = logisticsNo;
                                    orderList[i].ShortAddress = shortAddress;
                                }
                            }

                            //更新物流单号
                            var orderListUpdate = new List<Bill_order>();
                            foreach (var o in orderList)
                            {
                                o.Logisticsno = logisticsNo;
                                orderListUpdate.Add(o);
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orderList);
                        }
                    }
                }
                // Runs once after all groups. errMsg from grouping decides whether printing
                // happens; individual request failures do not.
                if (string.IsNullOrEmpty(errMsg))
                {
                    //直接调用打印方法
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(dicOrderAndLogic, ShipTmpAndLogisticNoPresenter.ShipTemplate);
                }
                else
                {
                    _logisticsSinglePrintView.ShowMsg(errMsg);
                }
                // Reports the saved list's count whether or not printing ran or every request
                // succeeded.
                UploadPrintedNums(_billOrderList.Count);
            }
            else if (kdName == "圆通")
            {
                foreach (var key in dicOrderAndLogic.Keys)
                {
                    var orderList = dicOrderAndLogic[key];
                    Bill_order order = null;
                    if (orderList.Count > 0)
                    {
                        order = orderList[0];
                    }
                    else
                    {
                        order = new Bill_order();
                    }
                    string wayBillNo = string.Empty;
                    foreach (Bill_order billorder in orderList)
                    {
                        wayBillNo += billorder.Ordercode + ",";
                    }
                    if (!string.IsNullOrEmpty(wayBillNo))
                    {
                        wayBillNo = wayBillNo.Trim(',');
                    }
                    var logisticsInfo = GetYTOResponse(order, kdAccout, kdPassword, wayBillNo);
                    if (!string.IsNullOrEmpty(logisticsInfo))
                    {
                        if (!logisticsInfo.Contains("_"))
                        {
                            LogisticsSinglePrintView.ShowMsg(logisticsInfo);
                        }
                        else
                        {
                            string logisticsNo = string.Empty;
                            string shortAddress = string.Empty;
                            var logisticsArr = logisticsInfo.Split('_');
                            if (logisticsArr.Length > 0)
                            {
                                logisticsNo = logisticsArr[0];
                                shortAddress = logisticsArr[1];
                            }
                            order.Logisticsno = logisticsNo;
                            order.ShortAddress = shortAddress;
                            if (orderList.Count > 1)
                            {
                                for (int i = 1; i < orderList.Count; i++)
                                {
                                    orderList[i].Logisticsno = logisticsNo;
                                    orderList[i].ShortAddress = shortAddress;
                                }
                            }
                            //更新物流单号
                            var orderListUpdate = new List<Bill_order>();
                            foreach (var o in orderList)
                            {
                                o.Logisticsno = logisticsNo;
                                orderListUpdate.Add(o);
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orderList);
                        }
                    }
                }
                if (string.IsNullOrEmpty(errMsg))
                {
                    //直接调用打印方法
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(dicOrderAndLogic, ShipTmpAndLogisticNoPresenter.ShipTemplate);
                }
                else
                {
                    _logisticsSinglePrintView.ShowMsg(errMsg);
                }
                UploadPrintedNums(_billOrderList.Count);
            }
            else
            {
                // Names without a branch end here, including the fourth name that GetAccount can
                // read ("stAccount"/"stPassword").
                LogisticsSinglePrintView.ShowMsg("暂时不支持此电子面单（网点账号）版！");
            }
        }
        #endregion

        /// <summary>
        /// Reads the account and password for a courier name from user config section
        /// AppConfig/kdInfo, with "" as the default. It joins them with '_'. An unknown name gives
        /// "_", which callers read as two empty parts.
        /// </summary>
        public string GetAccount(string kdName)
        {
            string kdAccount = string.Empty;
            string kdPassword = string.Empty;
            if (kdName == "圆通")
            {
                kdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                kdPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
            }
            else if (kdName == "中通")
            {
                kdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                kdPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");
            }
            else if (kdName == "申通")
            {
                kdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                kdPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");
            }
            else if (kdName == "韵达")
            {
                kdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                kdPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");
            }
            return kdAccount + "_" + kdPassword;
        }

        //韵达电子面单传参打印
        public void CallDirectPrintService(string pdfInfo)
        {
            // Sends the PDF data as a form POST to a print service on the local machine, along
            // with two fixed template fields. The response body is not read.
            WebClient wc = new WebClient();
            NameValueCollection postValues = new NameValueCollection();
            postValues.Add("tname", "mailtmp_s2");
            postValues.Add("docname", "mailpdfm1");
            postValues.Add("value", pdfInfo);
            try
            {
                wc.UploadValues("http://localhost:9090/ydecx/service/mailpx/printDirect.pdf", "POST", postValues);
            }
            catch (Exception ex)
            {
                // Only an exception whose message equals the cannot-connect text produces a prompt
                // to start the print service. Any other exception ends the method without a
                // message.
                if (ex.Message == "无法连接到远程服务器")
                {
                    LogisticsSinglePrintView.ShowMsg("请先启动韵达服务软件");
                }
            }
        }
    }
}
