/*
 * Requests electronic waybill numbers from courier web services for groups of sale orders, writes
 * the returned numbers back onto those orders and then hands the groups to printing. Both print
 * methods follow the same order: save the orders, group them with AutoSaveLogisticCompany, load
 * the courier account with GetAccount (prompting once if it is missing), then send one courier
 * request per group. GetDeleveryDetail and GetReceiverDetail turn the sender address record and
 * the order's receiver fields into plain strings, which GetZTOResponse, GetYTOResponse and the
 * YunDaSDK branch map onto each SDK's request types. The ZTOSDK and OBTEVO helpers return either
 * "mailNo_code" or an error text, and callers tell the two apart by the underscore. The YunDaSDK
 * path instead sends the returned PDF data to a local print service through
 * CallDirectPrintService.
 */
using jalrero.OrderSaleQuery.Common;
using Jalrero.OrderCommon.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.IView;
using jalrero.OrderSaleQuery.View;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using YunDaSDK;
using OBTEVO;
using ZTOSDK;
using System.Net;
using System.Collections.Specialized;

namespace jalrero.OrderSaleQuery.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 电子面单打印
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // Orders are saved first, and the returned list replaces the argument, so every later
            // step works on the saved objects. Saving and grouping both run before the credential
            // check, so they take effect even when the method returns early for missing
            // credentials.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);

            Dictionary<string, IList<Bill_order>> dictOrder = new Dictionary<string, IList<Bill_order>>();
            string rmsg = string.Empty;
            // AutoSaveLogisticCompany turns the orders into keyed lists, each of which gets one
            // waybill below, and reports a problem through rmsg. rmsg is only checked at the end,
            // so waybills are still requested for every group even when it is set.
            dictOrder = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out rmsg);
            string signId = string.Empty;
            string pwd = string.Empty;

            // GetAccount always returns the account and password joined by an underscore, so the
            // split yields at least two parts. With nothing stored it returns "_", which splits
            // into two empty strings and leaves signId and pwd empty.
            string kdAccount = GetAccount(kdName);
            string[] kdArray;
            if (!string.IsNullOrEmpty(kdAccount))
            {
                kdArray = kdAccount.Split('_');
                if (kdArray.Length > 0)
                {
                    // kdArray[0] is the account and kdArray[1] the password because GetAccount
                    // builds the string as account, underscore, password.
                    signId = kdArray[0];
                    pwd = kdArray[1];
                }
            }
            // A missing account or password opens the account entry flow for this courier name,
            // and the stored values are read again afterwards.
            if (string.IsNullOrEmpty(signId) || string.IsNullOrEmpty(pwd))
            {
                AddKdInfoPresenter.Start(kdName);
                // Re-reading after the prompt picks up whatever the entry flow stored in the user
                // config.
                kdAccount = GetAccount(kdName);
                if (!string.IsNullOrEmpty(kdAccount))
                {
                    kdArray = kdAccount.Split('_');
                    if (kdArray.Length > 0)
                    {
                        signId = kdArray[0];
                        pwd = kdArray[1];
                    }
                }
                //由于该条记录为网点账号，只能弹出一次，故返回判断
                if (string.IsNullOrEmpty(signId) || string.IsNullOrEmpty(pwd))
                {
                    // Credentials are still missing after the one prompt, so the method stops
                    // without requesting waybills or printing anything.
                    return;
                }
            }

            IList<Bill_order> list;
            // Each group becomes one waybill request, and every order in a group ends up with the
            // same logistics number.
            foreach (string key in dictOrder.Keys)
            {
                list = dictOrder[key];

                Bill_order orderTmp = null;
                // The first order supplies the sender, receiver and item data for the whole group.
                // An empty group gets a blank order, so the request code still has an object to
                // read, and its order-code string stays empty.
                if (list.Count > 0)
                {
                    orderTmp = list[0];
                }
                else
                {
                    orderTmp = new Bill_order();
                }

                // Order codes are joined with commas: codes A1 and A2 give "A1,A2,", and trimming
                // then gives "A1,A2", which the request sends as its order identifier.
                string tids = string.Empty;
                foreach (Bill_order order in list)
                {
                    tids += order.Ordercode + ",";
                }
                if (!string.IsNullOrEmpty(tids))
                {
                    tids = tids.Trim(',');
                }

                if (kdName == "中通")
                {
                    // GetZTOResponse returns "mailNo_mark" on success, the service's error text on
                    // failure, or an empty string when the reply could not be read. In the empty
                    // case nothing is shown or saved for this group.
                    string responseStr = GetZTOResponse(orderTmp, signId, pwd, tids);
                    if (!string.IsNullOrEmpty(responseStr))
                    {
                        // A reply without an underscore is treated as an error message and shown,
                        // and the group keeps its old logistics numbers.
                        if (!responseStr.Contains("_"))
                        {
                            LogisticsSinglePrintView.ShowMsg(responseStr);
                        }
                        else
                        {
                            string mailNo = string.Empty;
                            string sShortAddress = string.Empty;
                            // The reply is split on the underscore, so "123_ABC" gives mail number
                            // "123" and short address "ABC". The Contains check above guarantees
                            // at least two parts.
                            string[] responeArray = responseStr.Split('_');
                            if (responeArray.Length > 0)
                            {
                                mailNo = responeArray[0];
                                sShortAddress = responeArray[1];
                            }

                            orderTmp.Logisticsno = mailNo;
                            orderTmp.ShortAddress = sShortAddress;

                            // The remaining orders in the group receive the same mail number and
                            // short address as the first, because one waybill covers the whole
                            // group.
                            if (list.Count > 1)
                            {
                                for (int i = 1; i < list.Count; i++)
                                {
                                    // Index 0 is skipped because it is orderTmp, which was set
                                    // just above.
                                    list[i].Logisticsno = mailNo;
                                    list[i].ShortAddress = sShortAddress;
                                }
                            }

                            IList<Bill_order> billOrderList = new List<Bill_order>();
                            foreach (Bill_order order in list)
                            {
                                order.Logisticsno = mailNo;
                                billOrderList.Add(order);
                            }

                            // Persists the new logistics numbers. The list holds the same objects
                            // as dictOrder, so the grid and the print service below see the
                            // updated values too.
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(list);
                        }
                    }
                }
                else if (kdName == "圆通")
                {
                    // Handled like the GetZTOResponse branch, except that the second part of
                    // GetYTOResponse's reply is the package center code, which is stored into
                    // ShortAddress.
                    string responseStr = GetYTOResponse(orderTmp, signId, pwd, tids);
                    if (!string.IsNullOrEmpty(responseStr))
                    {
                        if (!responseStr.Contains("_"))
                        {
                            LogisticsSinglePrintView.ShowMsg(responseStr);
                        }
                        else
                        {
                            string mailNo = string.Empty;
                            string sShortAddress = string.Empty;
                            string[] responeArray = responseStr.Split('_');
                            if (responeArray.Length > 0)
                            {
                                mailNo = responeArray[0];
                                sShortAddress = responeArray[1];
                            }

                            orderTmp.Logisticsno = mailNo;
                            orderTmp.ShortAddress = sShortAddress;

                            if (list.Count > 1)
                            {
                                for (int i = 1; i < list.Count; i++)
                                {
                                    list[i].Logisticsno = mailNo;
                                    list[i].ShortAddress = sShortAddress;
                                }
                            }

                            IList<Bill_order> billOrderList = new List<Bill_order>();
                            foreach (Bill_order order in list)
                            {
                                order.Logisticsno = mailNo;
                                billOrderList.Add(order);
                            }

                            // Saving happens group by group, so numbers from groups handled before
                            // a failing group stay saved.
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(list);
                        }
                    }
                }
            }

            //物流单打印数据及布局保存
            if (string.IsNullOrEmpty(rmsg))
            {
                // Printing happens only when grouping reported no message; otherwise the message
                // is shown and nothing is printed, although waybill numbers may already have been
                // saved above. A kdName other than the two handled above sends no requests and
                // still reaches this step with its groups unchanged.
                if (isLogisticsAndDelivery)
                {
                    // Either the combined delivery-and-logistics view or the logistics-only view
                    // is refreshed with the grouped orders before the print service runs.
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(dictOrder);
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(dictOrder);
                }
                // The print service receives the groups together with the shipping template
                // currently held by ShipTmpAndLogisticNoPresenter.
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dictOrder,
                    ShipTmpAndLogisticNoPresenter.ShipTemplate, false);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(rmsg);
            }
        }

        /// <summary>
        /// 获取发件人详细信息
        /// </summary>
        /// <param name="deliveryaddressid">发货地址id</param>
        public DeliveryDetail GetDeleveryDetail(int deliveryaddressid)
        {
            // The sender address record is looked up by the order's delivery address id. When no
            // record is found, every field of the result stays empty.
            Bill_deliveryAddress deleveryModel = _manageDeleveryService.GetBillDeliveryAddress(deliveryaddressid);

            //发货人地址部分信息（省、市、区、街道）信息
            string DeliveryProvince = string.Empty;
            string DeliveryCity = string.Empty;
            string DeliveryDistrict = string.Empty;
            string DeliveryStreetaddress = string.Empty;
            string DeliveryContact = string.Empty;
            string DeleveryPhone = string.Empty;

            if (deleveryModel != null)
            {
                // Each address part is trimmed, and a null or empty part becomes an empty string,
                // so callers can join the parts without null checks.
                DeliveryProvince = string.IsNullOrEmpty(deleveryModel.Province) ? string.Empty : deleveryModel.Province.Trim();
                DeliveryCity = string.IsNullOrEmpty(deleveryModel.City) ? string.Empty : deleveryModel.City.Trim();
                DeliveryDistrict = string.IsNullOrEmpty(deleveryModel.District) ? string.Empty : deleveryModel.District.Trim();

                // Backslashes are removed from the street address, so a street written as No.5\Rd
                // becomes No.5Rd.
                DeliveryStreetaddress = string.IsNullOrEmpty(deleveryModel.Streetaddress) ? string.Empty : deleveryModel.Streetaddress.Trim().Replace("\\", "");
                // The contact is copied without trimming and may be null, unlike the other fields.
                DeliveryContact = deleveryModel.Contact;

                //发货人电话（手机、座机）
                if (string.IsNullOrEmpty(deleveryModel.Mobile))
                {
                    // The mobile number wins when present and is only trimmed. The landline is
                    // used only when there is no mobile and is cut to 19 characters, so a
                    // 25-character number keeps its first 19.
                    if (!string.IsNullOrEmpty(deleveryModel.Telephone))
                    {
                        if (deleveryModel.Telephone.Trim().Length > 19)
                        {
                            DeleveryPhone = deleveryModel.Telephone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            DeleveryPhone = deleveryModel.Telephone.Trim();
                        }
                    }
                }
                else
                {
                    DeleveryPhone = deleveryModel.Mobile.Trim();
                }
            }

            // Each courier request later puts this one phone value into both its mobile and its
            // phone fields.
            DeliveryDetail reDeliveryDetail = new DeliveryDetail()
            {
                DeliveryProvince = DeliveryProvince,
                DeliveryCity = DeliveryCity,
                DeliveryDistrict = DeliveryDistrict,
                DeliveryStreetaddress = DeliveryStreetaddress,
                DeliveryContact = DeliveryContact,
                DeleveryPhone = DeleveryPhone
            };
            // The caller always gets an object back, even when the address id matches nothing.
            return reDeliveryDetail;
        }

        /// <summary>
        /// 获取收件人详细信息
        /// </summary>
        /// <param name="order">收件信息</param>
        public ReceiverDetail GetReceiverDetail(Bill_order order)
        {
            string OrderReceiverstreetaddress = string.Empty;
            string OrderReceivername = string.Empty;
            string Province = string.Empty;
            string City = string.Empty;
            string Area = string.Empty;
            string oConsigneePhone = string.Empty;

            Sys_sysDistrict district = null;
            
            // The receiver district is looked up by id and then its parent, to work out how deep
            // it sits in the district tree.
            Sys_sysDistrict districtReceiver =
                ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            
            if (districtReceiver != null)
            {
                district = ToolServer.BaseData.GetDistrictById(districtReceiver.Parentid);
                // If the parent record is missing, all three region fields stay empty even though
                // the district itself was found.
                if (district != null)
                {                    
                    // A parent whose own Parentid is 0 sits at the top level, so the receiver
                    // district is a city: City is the district's name, Province is its Parent
                    // field, and Area stays empty. Otherwise the district is an area under a city,
                    // and the province comes from the parent record's Parent field.
                    if (district.Parentid == 0)
                    {
                        City = districtReceiver.District;
                        Province = districtReceiver.Parent;
                    }
                    else
                    {                        
                        City = districtReceiver.Parent;
                        Area = districtReceiver.District;
                        Province = district.Parent;
                    }
                }
            }
            else if (order != null)
            {
                // Without a district record, the space-separated Receiverdistrict text is used: "P
                // C A" fills all three parts, "P C" fills province and city, and any other count
                // leaves them empty.
                string[] districtArray = order.Receiverdistrict.Split(' ');
                if (districtArray.Length == 3)
                {
                    Province = districtArray[0];
                    City = districtArray[1];
                    Area = districtArray[2];
                }
                else if (districtArray.Length == 2)
                {
                    Province = districtArray[0];
                    City = districtArray[1];
                }
            }

            //收货人-详细地址
            OrderReceiverstreetaddress =
                string.IsNullOrEmpty(order.Receiverstreetaddress)
                    ? string.Empty
                    : order.Receiverstreetaddress.Trim().Replace("\\", "");

            //收货人-姓名
            OrderReceivername = string.IsNullOrEmpty(order.Receivername)
                                    ? string.Empty
                                    : order.Receivername.Trim().Replace("\\", "");

            //收货人-电话（手机、座机）
            if (string.IsNullOrEmpty(order.Receivermobile))
            {
                // The receiver phone follows the same rule as the sender's: the mobile is
                // preferred and only trimmed, and the landline is cut to 19 characters.
                if (!string.IsNullOrEmpty(order.Receiverphone))
                {
                    if (order.Receiverphone.Trim().Length > 19)
                    {
                        oConsigneePhone = order.Receiverphone.Trim().Substring(0, 19);
                    }
                    else
                    {
                        oConsigneePhone = order.Receiverphone.Trim();
                    }
                }
            }
            else
            {
                oConsigneePhone = order.Receivermobile.Trim();
            }

            // The name and street address reach this point trimmed and cleared of backslashes.
            ReceiverDetail reReceiverDetail = new ReceiverDetail()
            {
                OrderReceiverstreetaddress = OrderReceiverstreetaddress,
                OrderReceivername = OrderReceivername,
                Province = Province,
                City = City,
                Area = Area,
                ConsigneePhone = oConsigneePhone
            };
            return reReceiverDetail;
        }

        /// <summary>
        /// Builds one ZTOSDK order for a group. It returns "Mailno_Mark" on success, the service's
        /// Remark on failure, or an empty string when the reply cannot be parsed or has no keys.
        /// orderCodes becomes the order ID, so the comma-joined codes of the whole group travel in
        /// one request.
        /// </summary>
        public string GetZTOResponse(Bill_order order, string kdAccount, string kdPassword, string orderCodes)
        {
            OrderEntity ze = new OrderEntity();
            ze.ID = orderCodes;

            DeliveryDetail deleveryDetail = GetDeleveryDetail(order.Deliveryaddressid);

            ZTOSDK.Sender s = new ZTOSDK.Sender();
            s.Name = deleveryDetail.DeliveryContact;
            // Region parts are joined with commas, so province P, city C and district D give
            // "P,C,D"; an empty district still leaves a trailing comma, as in "P,C,".
            s.City = deleveryDetail.DeliveryProvince + "," + deleveryDetail.DeliveryCity + "," + deleveryDetail.DeliveryDistrict;
            s.Address = deleveryDetail.DeliveryStreetaddress;
            s.Mobile = deleveryDetail.DeleveryPhone;
            s.Phone = deleveryDetail.DeleveryPhone;
            ze.Sender = s;

            ReceiverDetail receiverDetail = GetReceiverDetail(order);

            ZTOSDK.Receiver r = new ZTOSDK.Receiver();
            r.Name = receiverDetail.OrderReceivername;
            r.City = receiverDetail.Province + "," + receiverDetail.City + "," + receiverDetail.Area;
            r.Address = receiverDetail.OrderReceiverstreetaddress;
            r.Mobile = receiverDetail.ConsigneePhone;
            r.Phone = receiverDetail.ConsigneePhone;

            ze.Receiver = r;

            List<ZTOSDK.Item> ei = new List<ZTOSDK.Item>();
            // Only one item line is sent, built from the first order's product name, ItemNums and
            // buyer message, however many orders share the group.
            ZTOSDK.Item i = new ZTOSDK.Item();
            i.Name = order.Productname;
            i.Quantity = order.ItemNums.ToString();
            i.Remark = order.Buyermessage;

            ei.Add(i);
            ze.ItemList = ei;

            string reString = string.Empty;
            // kdAccount and kdPassword are the signId and pwd read by GetAccount. The JSON reply
            // is parsed twice: first to read Result, then as ResponseKeysEntity to reach the mail
            // number and mark.
            string re = PostDateFunc.GetMailNo(kdAccount, kdPassword, ze);
            ResponseEntity reMessage = JsonClassDic.JsonStringToEntity(re, typeof(ResponseEntity)) as ResponseEntity;
            if (reMessage != null)
            {
                // Result is compared with the string "true"; any other value returns Remark, which
                // callers display as an error.
                if (reMessage.Result == "true")
                {
                    ResponseKeysEntity rkTmp = JsonClassDic.JsonStringToEntity(re, typeof(ResponseKeysEntity)) as ResponseKeysEntity;
                    if (rkTmp != null)
                    {
                        ResponseKeys rk = rkTmp.Keys;
                        if (rk != null)
                        {
                            // Mail number and mark are joined with the same underscore that
                            // callers split on.
                            reString = rk.Mailno + "_" + rk.Mark;
                        }
                    }
                }
                else
                {
                    reString = reMessage.Remark;
                }
            }
            return reString;
        }

        /// <summary>
        /// Builds an OBTEVO request for one group, putting the account into ClientId, the password
        /// into ParternId and the comma-joined order codes into TxLogisticID. It returns
        /// "mailNo_packageCenterCode" on success, the reason text on failure, or an empty string
        /// when the XML reply cannot be read.
        /// </summary>
        public string GetYTOResponse(Bill_order order, string kdAccount, string kdPassword, string orderCodes)
        {
            RequestOrder o = new RequestOrder();
            o.ClientId = kdAccount;
            o.ParternId = kdPassword;
            o.TxLogisticID = orderCodes;
            o.Remark = order.Buyermessage;

            DeliveryDetail deleveryDetail = GetDeleveryDetail(order.Deliveryaddressid);

            OBTEVO.Sender sender = new OBTEVO.Sender();
            sender.Name = deleveryDetail.DeliveryContact;
            sender.Phone = deleveryDetail.DeleveryPhone;
            sender.Mobile = deleveryDetail.DeleveryPhone;
            sender.Prov = deleveryDetail.DeliveryProvince;
            // City carries city and district joined by a comma. Address repeats province, city and
            // district with no separators before the street, so P, C, D and "1 Rd" give "PCD1 Rd".
            sender.City = deleveryDetail.DeliveryCity + "," + deleveryDetail.DeliveryDistrict;
            sender.Address = deleveryDetail.DeliveryProvince + deleveryDetail.DeliveryCity + deleveryDetail.DeliveryDistrict + deleveryDetail.DeliveryStreetaddress;
            o.Sender = sender;

            ReceiverDetail receiverDetail = GetReceiverDetail(order);

            OBTEVO.Receiver receiver = new OBTEVO.Receiver();
            receiver.Name = receiverDetail.OrderReceivername;
            receiver.Phone = receiverDetail.ConsigneePhone;
            receiver.Mobile = receiverDetail.ConsigneePhone;
            receiver.Prov = receiverDetail.Province;
            receiver.City = receiverDetail.City + "," + receiverDetail.Area;
            receiver.Address = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + receiverDetail.OrderReceiverstreetaddress;
            o.Receiver = receiver;

            List<OBTEVO.Item> items = new List<OBTEVO.Item>();
            OBTEVO.Item item = new OBTEVO.Item();
            item.ItemName = order.Productname;
            // This item uses Nums and ItemPrice, while the GetZTOResponse request uses ItemNums.
            item.Number = order.Nums.ToString();
            item.ItemValue = order.ItemPrice.ToString();
            items.Add(item);
            o.ItemList = items;

            string reString = string.Empty;
            // The XML reply is parsed twice: once as ResponseOrder to read success and reason, and
            // on success again as ResponseOrderMessage to read the mail number and distribution
            // info.
            string response = OBTEVO.InterfaceAPI.MailNoGet(o);
            ResponseOrder responseObject = OBTEVO.InterfaceAPI.Xml2Object(typeof(ResponseOrder), response) as ResponseOrder;
            if (responseObject != null)
            {
                // success is compared with the string "true"; any other value returns reason as an
                // error text.
                if (responseObject.success == "true")
                {
                    ResponseOrderMessage re = OBTEVO.InterfaceAPI.Xml2Object(typeof(ResponseOrderMessage), response) as ResponseOrderMessage;
                    if (re != null)
                    {
                        ResponseOrderMessage reTmp = re as ResponseOrderMessage;
                        if (reTmp != null)
                        {
                            // The package center code becomes the second part, which callers store
                            // into ShortAddress.
                            reString = reTmp.mailNo + "_" + reTmp.distributeInfo.packageCenterCode;
                        }
                    }
                }
                else
                {
                    reString = responseObject.reason;
                }
            }
            return reString;
        }

        /// <summary>
        /// 电子面单-单物流
        /// </summary>
        public void LogisticsPrintedDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // Runs the same save, group and credential steps as LogisticsPrintedViewDzmd,
            // including the early return when no account is stored after one prompt.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);

            Dictionary<string, IList<Bill_order>> dictOrder = new Dictionary<string, IList<Bill_order>>();
            string rmsg = string.Empty;
            dictOrder = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out rmsg);
            string signId = string.Empty;
            string pwd = string.Empty;

            string kdAccount = GetAccount(kdName);
            string[] kdArray;
            if (!string.IsNullOrEmpty(kdAccount))
            {
                kdArray = kdAccount.Split('_');
                if (kdArray.Length > 0)
                {
                    signId = kdArray[0];
                    pwd = kdArray[1];
                }
            }
            if (string.IsNullOrEmpty(signId) || string.IsNullOrEmpty(pwd))
            {
                AddKdInfoPresenter.Start(kdName);
                kdAccount = GetAccount(kdName);
                if (!string.IsNullOrEmpty(kdAccount))
                {
                    kdArray = kdAccount.Split('_');
                    if (kdArray.Length > 0)
                    {
                        signId = kdArray[0];
                        pwd = kdArray[1];
                    }
                }
                //由于该条记录为网点账号，只能弹出一次，故返回判断
                if (string.IsNullOrEmpty(signId) || string.IsNullOrEmpty(pwd))
                {
                    return;
                }
            }

            // The YunDaSDK branch builds and sends its own request per group and prints each
            // returned PDF through the local service. It does not show rmsg or call
            // LogisticsPrinted or UploadPrintedNums, which the other two branches do.
            if (kdName == "韵达")
            {
                IList<Bill_order> list;
                foreach (string key in dictOrder.Keys)
                {
                    list = dictOrder[key];

                    Bill_order orderTmp = null;
                    if (list.Count > 0)
                    {
                        orderTmp = list[0];
                    }
                    else
                    {
                        orderTmp = new Bill_order();
                    }

                    YunDaSDK.Orders orders = new YunDaSDK.Orders();
                    List<YunDaSDK.Order> orderList = new List<YunDaSDK.Order>();
                    string tids = string.Empty;
                    foreach (Bill_order order in list)
                    {
                        tids += order.Ordercode + ",";
                    }
                    if (!string.IsNullOrEmpty(tids))
                    {
                        tids = tids.Trim(',');
                    }
                    // One YunDaSDK order per group carries the comma-joined codes as both
                    // order_serial_no and khddh.
                    YunDaSDK.Order o = new YunDaSDK.Order();
                    o.order_serial_no = tids;
                    o.khddh = tids;

                    //创建订单model对象
                    DeliveryDetail deleveryDetail = GetDeleveryDetail(orderTmp.Deliveryaddressid);
                    YunDaSDK.Sender sender = new YunDaSDK.Sender();//发件人
                    sender.name = deleveryDetail.DeliveryContact;
                    // This SDK gets province, city and district joined without separators in city,
                    // and the same text followed by the street in address.
                    sender.city = deleveryDetail.DeliveryProvince + deleveryDetail.DeliveryCity + deleveryDetail.DeliveryDistrict;
                    sender.address = deleveryDetail.DeliveryProvince + deleveryDetail.DeliveryCity + deleveryDetail.DeliveryDistrict + deleveryDetail.DeliveryStreetaddress;
                    sender.mobile = deleveryDetail.DeleveryPhone;
                    sender.phone = deleveryDetail.DeleveryPhone;
                    o.sender = sender;

                    ReceiverDetail receiverDetail = GetReceiverDetail(orderTmp);
                    YunDaSDK.Receiver receiver = new YunDaSDK.Receiver();
                    receiver.name = receiverDetail.OrderReceivername;
                    receiver.city = receiverDetail.Province + receiverDetail.City + receiverDetail.Area;
                    receiver.address = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + receiverDetail.OrderReceiverstreetaddress;
                    receiver.mobile = receiverDetail.ConsigneePhone;
                    receiver.phone = receiverDetail.ConsigneePhone;
                    o.receiver = receiver;

                    List<YunDaSDK.Item> itemList = new List<YunDaSDK.Item>();
                    YunDaSDK.Items items = new YunDaSDK.Items();
                    YunDaSDK.Item item = new YunDaSDK.Item();
                    item.name = orderTmp.Productname;
                    // As in the other requests, one item line from the first order stands for the
                    // whole group.
                    item.number = orderTmp.ItemNums;
                    item.remark = orderTmp.Buyermessage;
                    itemList.Add(item);
                    items.item = itemList;
                    o.items = items;

                    string cus_area1 = string.Empty;
                    // cus_area1 lists the first order's products, one line each. A line holds the
                    // non-empty short title, outer code and sale property, each followed by "-",
                    // then the quantity if it is not zero. For example, short title T, outer code
                    // X1, no property and quantity 2 give "T-X1-2\n".
                    IList<Bill_orderProduct> orderProductList = _batchEditPrintInfoService.GetOrderProductList(orderTmp.Id);
                    foreach (Bill_orderProduct curOrderProduct in orderProductList)
                    {
                        if (!string.IsNullOrEmpty(curOrderProduct.Shorttitle))
                        {
                            cus_area1 += curOrderProduct.Shorttitle + "-";
                        }
                        if (!string.IsNullOrEmpty(curOrderProduct.Outercode))
                        {
                            cus_area1 += curOrderProduct.Outercode + "-";
                        }
                        if (!string.IsNullOrEmpty(curOrderProduct.Productsellproperty))
                        {
                            cus_area1 += curOrderProduct.Productsellproperty + "-";
                        }
                        if (curOrderProduct.Nums != 0)
                        {
                            cus_area1 += curOrderProduct.Nums;
                        }
                        cus_area1 += "\n";
                    }
                    // After the product lines, a total line with the order's Nums is appended, so
                    // Nums 3 gives "共3件".
                    cus_area1 += "共" + orderTmp.Nums + "件";

                    o.cus_area1 = cus_area1;

                    string cus_area2 = string.Empty;
                    // cus_area2 joins the buyer message and seller remark with "；". Trimming that
                    // character removes the leading separator when only the remark exists, so
                    // remark R alone gives "卖家备注：R" rather than "；卖家备注：R".
                    if (!string.IsNullOrEmpty(orderTmp.Buyermessage))
                    {
                        cus_area2 += "买家留言：" + orderTmp.Buyermessage;
                    }
                    if (!string.IsNullOrEmpty(orderTmp.Orderremark))
                    {
                        cus_area2 += "；卖家备注：" + orderTmp.Orderremark;
                    }
                    if (!string.IsNullOrEmpty(cus_area2))
                    {
                        cus_area2 = cus_area2.Trim('；');
                    }
                    o.cus_area2 = cus_area2;

                    orderList.Add(o);

                    orders.order = orderList;

                    RequestVO vOrders = new YunDaSDK.RequestVO();

                    vOrders.partnerid = signId;
                    vOrders.password = pwd;
                    vOrders.version = "1.0";
                    vOrders.request = "data";
                    // The order set is serialized to XML and sent with the partner id and password
                    // from GetAccount and fixed version and request values.
                    vOrders.xmldata = DataTransform.obj2Xml(typeof(YunDaSDK.Orders), orders);
                    string url = YunDaSDK.InterfaceAPI.CreateOrder(vOrders);
                    // The string returned by CreateOrder is deserialized as a ResponseVO. If that
                    // object or its responseData is null, the group is skipped with no message.
                    ResponseVO dataObject = DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), url) as ResponseVO;
                    if (dataObject == null || dataObject.responseData == null)
                    {
                        continue;
                    }

                    ResponseData reData = dataObject.responseData;
                    // Status "0" counts as failure, and its msg is shown. Any other status assigns
                    // mail_no to every order in the group, saves it, and then sends pdf_info to
                    // CallDirectPrintService.
                    if (reData.status == "0")
                    {
                        LogisticsSinglePrintView.ShowMsg(reData.msg);
                    }
                    else
                    {
                        IList<Bill_order> billOrderList = new List<Bill_order>();
                        foreach (Bill_order order in list)
                        {
                            order.Logisticsno = reData.mail_no;
                            billOrderList.Add(order);
                        }
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(list);

                        // Printing happens only after the numbers are saved, so a failed local
                        // print still leaves the orders with their mail numbers.
                        CallDirectPrintService(reData.pdf_info);
                    }
                }
            }
            else
            {
                // The ZTOSDK and OBTEVO branches handle each group as LogisticsPrintedViewDzmd
                // does. They then call LogisticsPrinted instead of refreshing a grid, and report
                // the printed count.
                if (kdName == "中通")
                {
                    IList<Bill_order> list;
                    foreach (string key in dictOrder.Keys)
                    {
                        list = dictOrder[key];

                        Bill_order orderTmp = null;
                        if (list.Count > 0)
                        {
                            orderTmp = list[0];
                        }
                        else
                        {
                            orderTmp = new Bill_order();
                        }

                        string tids = string.Empty;
                        foreach (Bill_order order in list)
                        {
                            tids += order.Ordercode + ",";
                        }
                        if (!string.IsNullOrEmpty(tids))
                        {
                            tids = tids.Trim(',');
                        }
                        // GetZTOResponse works as above: a reply with an underscore is
                        // "mailNo_mark", and one without is an error text to show.
                        string responseStr = GetZTOResponse(orderTmp, signId, pwd, tids);
                        if (!string.IsNullOrEmpty(responseStr))
                        {
                            if (!responseStr.Contains("_"))
                            {
                                LogisticsSinglePrintView.ShowMsg(responseStr);
                            }
                            else
                            {
                                string mailNo = string.Empty;
                                string sShortAddress = string.Empty;
                                string[] responeArray = responseStr.Split('_');
                                if (responeArray.Length > 0)
                                {
                                    mailNo = responeArray[0];
                                    sShortAddress = responeArray[1];
                                }

                                orderTmp.Logisticsno = mailNo;
                                orderTmp.ShortAddress = sShortAddress;

                                if (list.Count > 1)
                                {
                                    for (int i = 1; i < list.Count; i++)
                                    {
                                        list[i].Logisticsno = mailNo;
                                        list[i].ShortAddress = sShortAddress;
                                    }
                                }

                                IList<Bill_order> billOrderList = new List<Bill_order>();
                                foreach (Bill_order order in list)
                                {
                                    order.Logisticsno = mailNo;
                                    billOrderList.Add(order);
                                }

                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(list);
                            }
                        }
                    }
                    //物流单打印数据及布局保存
                    if (string.IsNullOrEmpty(rmsg))
                    {
                        // The print service is called with the groups and the current ship
                        // template, without refreshing either grid view.
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(dictOrder,
                            ShipTmpAndLogisticNoPresenter.ShipTemplate, false);
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(rmsg);
                    }
                    // Reports the count of all saved orders, not the number of groups or of
                    // waybills obtained, and runs even when rmsg was shown instead of printing.
                    UploadPrintedNums(_billOrderList.Count, true);

                }
                else if (kdName == "圆通")
                {
                    IList<Bill_order> list;
                    foreach (string key in dictOrder.Keys)
                    {
                        list = dictOrder[key];

                        Bill_order orderTmp = null;
                        if (list.Count > 0)
                        {
                            orderTmp = list[0];
                        }
                        else
                        {
                            orderTmp = new Bill_order();
                        }

                        string tids = string.Empty;
                        foreach (Bill_order order in list)
                        {
                            tids += order.Ordercode + ",";
                        }
                        if (!string.IsNullOrEmpty(tids))
                        {
                            tids = tids.Trim(',');
                        }
                        // GetYTOResponse replies with "mailNo_packageCenterCode" or with an error
                        // text that has no underscore.
                        string responseStr = GetYTOResponse(orderTmp, signId, pwd, tids);
                        if (!string.IsNullOrEmpty(responseStr))
                        {
                            if (!responseStr.Contains("_"))
                            {
                                LogisticsSinglePrintView.ShowMsg(responseStr);
                            }
                            else
                            {
                                string mailNo = string.Empty;
                                string sShortAddress = string.Empty;
                                string[] responeArray = responseStr.Split('_');
                                if (responeArray.Length > 0)
                                {
                                    mailNo = responeArray[0];
                                    sShortAddress = responeArray[1];
                                }

                                orderTmp.Logisticsno = mailNo;
                                orderTmp.ShortAddress = sShortAddress;

                                if (list.Count > 1)
                                {
                                    for (int i = 1; i < list.Count; i++)
                                    {
                                        list[i].Logisticsno = mailNo;
                                        list[i].ShortAddress = sShortAddress;
                                    }
                                }

                                IList<Bill_order> billOrderList = new List<Bill_order>();
                                foreach (Bill_order order in list)
                                {
                                    order.Logisticsno = mailNo;
                                    billOrderList.Add(order);
                                }

                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(list);
                            }
                        }
                    }
                    //物流单打印数据及布局保存
                    if (string.IsNullOrEmpty(rmsg))
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(dictOrder,
                            ShipTmpAndLogisticNoPresenter.ShipTemplate, false);
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(rmsg);
                    }
                    UploadPrintedNums(_billOrderList.Count, true);

                }
                else
                {
                    // Any other courier name, including one that GetAccount has keys for, only
                    // gets this message, after the save and grouping steps have already run.
                    LogisticsSinglePrintView.ShowMsg("暂时不支持此电子面单（网点账号）版！");
                }
            }

        }

        /// <summary>
        /// 获取用户快递账号信息
        /// </summary>
        public string GetAccount(string kdName)
        {
            // Reads the account and password from the user config section "kdInfo" under keys
            // chosen by kdName. An unknown name leaves both empty, so the result is "_" alone.
            string signId = string.Empty;
            string pwd = string.Empty;
            if (kdName == "圆通")
            {
                signId = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                pwd = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
            }
            else if (kdName == "中通")
            {
                signId = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                pwd = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");
            }
            else if (kdName == "申通")
            {
                signId = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                pwd = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");
            }
            else if (kdName == "韵达")
            {
                signId = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                pwd = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");
            }
            // The separator is added even when both parts are empty, so the result is never null
            // or empty.
            return signId + "_" + pwd;
        }

        public void CallDirectPrintService(string pdfInfo)
        {
            // Posts the PDF data as a form field named value, along with fixed template and
            // document names, to a print service on the local machine.
            WebClient wc = new WebClient();
            NameValueCollection collection = new NameValueCollection();
            collection.Add("tname", "mailtmp_s2");
            collection.Add("docname", "mailpdfm1");
            collection.Add("value", pdfInfo);
            try
            {
                // UploadValues waits for the local service to answer, and its reply is not read.
                wc.UploadValues("http://localhost:9090/ydecx/service/mailpx/printDirect.pdf", "POST", collection);
            }
            catch (Exception ex)
            {
                // Only a connection failure, recognized by its exact exception message text,
                // prompts the user to start the service. Every other exception is caught and
                // dropped without notice.
                if (ex.Message == "无法连接到远程服务器")
                {
                    LogisticsSinglePrintView.ShowMsg("请先启动韵达服务软件");
                }
            }

        }
    }
}
