/*
 * Requests electronic waybill numbers from the Cainiao cloud print service and drives printing for
 * groups of orders. GetAPIDZMD wraps the grouped orders in a CNPrint settings object and wraps
 * that in a CNWaybilliiGetAndPrint runner. It then registers handlers that fill the shared
 * IWaybilliiGetAndPrint state in steps: carrier code and per-shop branch data, template URLs,
 * sender and recipient addresses, and finally the waybill request itself. The request handler
 * looks that state up by shop id and order code, so the earlier handlers must have filled it for
 * every order in the batch. Helper methods normalise recipient addresses, strip characters from
 * text and map platform ids to channel codes.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class NewCaiNiaoWaybillAndPrint
    {
        public class CNPrint : BaseIWaybilliiGetAndPrint
        {
            /// <summary>
            /// Init resets the print flags and defaults, so caller options must be set after it
            /// runs. DocumentCount starts at 20 and is replaced by the user config value when one
            /// is stored; a stored "50" gives 50.
            /// </summary>
            public void Init()
            {
                PrintToolEnum = PrintToolEnum.Interop_CaiNiaoPrintX;
                BatchWaybyiiget = 1;
                DocumentCount = 20;
                IsPrint = true;
                IsRun = true;
                IsWayByIIGet = true;
                string n = ToolServer.ConfigData.GetUserConfig("AppConfig", "DocumentNum", "DocumentNumValue", "");
                if (!string.IsNullOrEmpty(n))
                {
                    this.DocumentCount = DataConvert.ToInt(n);
                }
            }

            public CNPrint(Dictionary<string, IList<Bill_orders>> _billorders)
            {
                // Values are cast with as, so each incoming IList must already be a
                // List<Bill_orders> to be carried over. Keys are copied unchanged.
                Dictionary<string, List<Bill_orders>> _dic = new Dictionary<string, List<Bill_orders>>();
                foreach (KeyValuePair<string, IList<Bill_orders>> pai in _billorders)
                {
                    _dic.Add(pai.Key, (pai.Value) as List<Bill_orders>);
                }
                this.DicPrintNoAndOrderList = _dic;
            }

            public override bool CallbackOnMessage(string message)
            {
                // Logs a fixed message and reports every callback message as handled.
                Log.WriteLog("组件回调");
                return true;
            }
        }

        public class CNWaybilliiGetAndPrint : BaseWaybilliiGetAndPrint
        {
            public CNWaybilliiGetAndPrint(IWaybilliiGetAndPrint waybilliiGetAndPrint)
                : base(waybilliiGetAndPrint)
            {
            }

            /// <summary>
            /// Adds nothing to the base run; the handler lists registered in GetAPIDZMD supply the
            /// work.
            /// </summary>
            public override void Start()
            {
                base.Start();
            }
        }

        IOrderPrintByCaiNiaoDao _CaiNiaodao;

        private int _SysId;

        /// <summary>
        /// Creates the DAO on first use; the address handler uses it to load sender delivery
        /// addresses.
        /// </summary>
        public IOrderPrintByCaiNiaoDao CaiNiaodao
        {
            get
            {
                if (_CaiNiaodao == null)
                    _CaiNiaodao = new Dao.OrderPrintByCaiNiaoDao();
                return _CaiNiaodao;
            }
        }

        public void GetAPIDZMD(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, Sys_shipTemplate CurrentShipTemplate, string PrinterName, DZMDEnum dzmdenum, int SysId, int LeftOffSet, int TopOffSet, bool IsPrint, bool IsOnlyGet)
        {
            CNPrint cp = new CNPrint(dicPrintNoAndOrderList);
            cp.SysId = SysId;
            // Init runs after SysId is set and before the caller's options, because it overwrites
            // IsPrint and PrintToolEnum with defaults.
            cp.Init();
            cp.IsPrint = IsPrint;
            cp.LeftOffSet = LeftOffSet;
            cp.TopOffSet = TopOffSet;
            cp.PrintToolEnum = PrintToolEnum.Interop_CaiNiaoPrintX;
            cp.PageSize = PageSize.Simplified;
            cp.Template = CurrentShipTemplate;
            CNWaybilliiGetAndPrint w = new CNWaybilliiGetAndPrint(cp);
            w.StartExecuting.Add((IPresenter.IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1) =>
            {
                // OrderRelationship maps a shop id to branch and account data that the request
                // handler later uses for the sender address, user_id and the calling shop. It is
                // rebuilt on every run.
                obj.OrderRelationship = new Dictionary<int, DZMDWaybillDelivery>();
                List<Sys_shop> exitsShopId = new List<Sys_shop>();
                // Collects the distinct shops of the batch by looking only at the first order of
                // each non-empty group; a shop that appears only in later orders of a group is not
                // added.
                foreach(var item in obj.DicPrintNoAndOrderList)
                {
                    if (item.Value.Count > 0)
                    {
                        if (exitsShopId.Find(a => a.Id == item.Value[0].Shopid) == null)
                        {
                            Sys_shop shop = ToolServer.ShopData.GetShopById(item.Value[0].Shopid);
                            if (shop != null)
                                exitsShopId.Add(shop);
                        }
                    }
                }
                string _CPCodes = string.Empty;
                // The carrier code is derived in three steps from the template's ship company id.
                // Each step takes the previous result as input.
                _CPCodes = LogisticsCompanyGetter.GetLogisticsCompany(obj.Template.Shipcompanyid);
                _CPCodes = PrintCommonService.GetCPCode(_CPCodes);
                _CPCodes = PrintCommonService.GetCPCodeByBrandCode(_CPCodes);
                obj.CpCode = _CPCodes;
                // When the IsSetDzmdShop setting is false, which is also the default when it is
                // unset, a shop for taking numbers must be configured. An id of zero or below
                // stops this handler with a message and a false result.
                if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "false")))
                {
                    int shopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", ""));
                    if (shopId <= 0)
                    {
                        XtraMessageBox.Show("当前未设置取号店铺!请重新设置取号店铺!");
                        return false;
                    }
                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                    // Loads that shop's carrier subscriptions, which hold the branches, their
                    // addresses and their remaining quantities.
                    List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> applysubscriptioninfoes = GetDzmdApiInfo.IsBuyService(obj.Template.Shipcompanyid, shopId);
                  
                    string sendAddress = "";  //目前设置好的地址
                    // Branch data is filled only when a sender address is set. The code looks for
                    // the subscription whose first branch account lists that exact
                    // province+city+district+detail string, and every collected shop then shares
                    // the same delivery entry.
                    if (!string.IsNullOrEmpty(sendAddress))
                    {
                        //快递公司下拥有当前取号地址的网点
                        CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain branch = applysubscriptioninfoes.Find(a => a.BranchAccountCols[0].ShippAddressCols.Find(c => c.Province + c.City + c.District + c.Detail == sendAddress) != null);
                        //在云打印提供的地址中查找(在API的返回参数中)
                        CainiaoWaybillIiSearchResponse.AddressDtoDomain ds = branch.BranchAccountCols[0].ShippAddressCols.Find(c => c.Province + c.City + c.District + c.Detail == sendAddress);
                        //2代表是加盟网点   加盟网点是要单独续费的
                        if (branch.CpType == 2 && branch.BranchAccountCols[0].Quantity <= 0)
                        {
                            XtraMessageBox.Show("当前网点为加盟,且剩余单号数为0!请先充值单号!");
                            return false;
                        }
                        // The handler also stops when the configured address is not found among
                        // the branch's addresses.
                        if (ds == null)
                        {
                            XtraMessageBox.Show("未获取到当前设置的取号网点信息!");
                            return false;
                        }

                        // Combines the shop's user id and auth code with the branch's counts and
                        // the matched address; BranchCode and Country stay empty.
                        DZMDWaybillDelivery dzmddelivery = new DZMDWaybillDelivery()
                        {
                            BranchCode = "",
                            CancelQuantity = branch.BranchAccountCols[0].CancelQuantity,
                            Country = "",
                            CPCode = _CPCodes,
                            MailID = shop.UserId.ToString(),
                            PrintQuantity = branch.BranchAccountCols[0].PrintQuantity,
                            Token = shop.Authcode,
                            ShopId = shop.Id,
                            Province = ds.Province,
                            City = ds.City,
                            District = ds.District,
                            Quantity = branch.BranchAccountCols[0].Quantity,
                            DetailAddress = ds.Detail
                        };

                        foreach (Sys_shop ss in exitsShopId)
                        {
                            // Dictionary.Add throws on a repeated shop id, and the distinct list
                            // built above prevents that.
                            obj.OrderRelationship.Add(ss.Id, dzmddelivery);
                        }

                    }
                }
                return true;
            });
            w.StartExecuting.Add((IPresenter.IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1) =>
            {
                // Fixed standard and custom template addresses for the cloud print component.
                obj.StdtemplatesUrl = "http://cloudprint.cainiao.com/template/standard/275609/15";
                obj.CustomaresUrl = "http://cloudprint.cainiao.com/template/standard/300079/14";
                return true;
            });
            w.StartExecuting.Add((IPresenter.IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1) =>
            {
                // Consigner and Recipient are keyed by order code, and the request handler looks
                // up both by each order's code.
                obj.Consigner = new Dictionary<string, Bill_delivery>();
                obj.Recipient = new Dictionary<string, Recipient>();
                Dictionary<int, Bill_delivery> billDeliverys = new Dictionary<int, Bill_delivery>();
                foreach (KeyValuePair<string, List<Bill_orders>> obj1Item in obj.DicPrintNoAndOrderList)
                {
                    foreach (Bill_orders order in obj1Item.Value)
                    {
                        // The sender address is fetched once per shop, using the Deliveryaddressid
                        // of the first order seen for that shop. Later orders of the same shop
                        // reuse it even if their own Deliveryaddressid differs. Consigner.Add
                        // throws if an order code appears twice across groups.
                        if (!billDeliverys.ContainsKey(order.Shopid))
                        {
                            Bill_delivery delivery = CaiNiaodao.GetBillDeliveryAddress(obj.SysId, order.Deliveryaddressid);
                            obj.Consigner.Add(order.Ordercode, delivery);
                            billDeliverys.Add(order.Shopid, delivery);
                        }
                        else
                        {
                            obj.Consigner.Add(order.Ordercode, billDeliverys[order.Shopid]);
                        }
                        if (!obj.Recipient.ContainsKey(order.Ordercode))
                        {
                            // Each order code gets its recipient address only once.
                            obj.Recipient.Add(order.Ordercode,  GetOrderRecipientAddress(obj.SysId, order));
                        }
                    }
                }

                return true;
            });
            w.WaybilliiGetExecuting.Add((IPresenter.IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1) => //获取真实单号
            {
                StringBuilder sb = new StringBuilder();
                List<Bill_orders> orders = new List<Bill_orders>();
                // Only the first group passed for this call is used, because the loop breaks after
                // taking it.
                foreach (List<Bill_orders> orderlist in obj1.Values)
                {
                    orders = orderlist;
                    break;
                }
                List<string> ordercodes = new List<string>();
                foreach(Bill_orders o in orders)
                {
                    ordercodes.Add(o.Ordercode);
                }
                Dictionary<string, Object> param = new Dictionary<string, Object>();
                param.Add("cp_code", obj.CpCode);
                // The sender address comes from the branch entry of the first order's shop, and
                // the name and mobile come from that order's consigner, so all orders in the batch
                // share one sender. A shop missing from OrderRelationship throws
                // KeyNotFoundException.
                param.Add("sender", new { address = new { province = obj.OrderRelationship[orders[0].Shopid].Province, city = obj.OrderRelationship[orders[0].Shopid].City, district = obj.OrderRelationship[orders[0].Shopid].District, detail = obj.OrderRelationship[orders[0].Shopid].DetailAddress }, mobile = obj.Consigner[orders[0].Ordercode].Mobile, name = obj.Consigner[orders[0].Ordercode].Deliveryname });
                List<Dictionary<string, object>> wirelessservices = new List<Dictionary<string, object>>();
                foreach (Bill_orders order in orders)
                {
                    Dictionary<string, object> param1 = new Dictionary<string, object>();
                    // LogisticsServices is parsed for each order, and only its logistics_services
                    // entry is used; when it is absent, an empty object takes its place.
                    Dictionary<string, object> services = JsonConvert.DeserializeObject<Dictionary<string, object>>(obj.LogisticsServices);
                    param1.Add("logistics_services", services.ContainsKey("logistics_services") ? services["logistics_services"] : new object());
                    param1.Add("object_id", order.Ordercode);
                    // Every entry lists all order codes of the batch, and the item count equals
                    // the batch size. For a batch of 3 orders, each of the 3 entries carries the
                    // same 3 codes and count 3. GetSourceFrom receives 0 for isTmall, so sysId 1
                    // yields "TB".
                    param1.Add("order_info", new { order_channels_type = GetSourceFrom(obj.SysId, 0), trade_order_list = ordercodes });
                    param1.Add("package_info", new { items = new List<object>() { new { count = ordercodes.Count, name = "商品" } } });
                    Dictionary<string, object> rec = new Dictionary<string, object>();
                    // Town is added to the address only when the order has one; otherwise the
                    // anonymous type has no town field at all.
                    if (!string.IsNullOrEmpty(order.Town))
                    {
                        rec.Add("address", new { province = obj.Recipient[order.Ordercode].Province, city = obj.Recipient[order.Ordercode].City, district = obj.Recipient[order.Ordercode].District, detail = obj.Recipient[order.Ordercode].DetailAddress, town = order.Town });
                    }
                    else
                    {
                        rec.Add("address", new { province = obj.Recipient[order.Ordercode].Province, city = obj.Recipient[order.Ordercode].City, district = obj.Recipient[order.Ordercode].District, detail = obj.Recipient[order.Ordercode].DetailAddress });
                    }
                    rec.Add("mobile", obj.Recipient[order.Ordercode].Mobile);
                    rec.Add("name", obj.Recipient[order.Ordercode].Name);
                    rec.Add("phone", obj.Recipient[order.Ordercode].Phone);
                    //判断地址是否加密过
                    if (!string.IsNullOrEmpty(order.OAID) && (order.Receivername.Contains("*") || order.Receivermobile.Contains("*") || order.Receiverphone.Contains("*") || order.Receiverstreetaddress.Contains("*")))
                    {
                        // When any receiver field contains an asterisk, the order's OAID is sent,
                        // or failing that its CAID, in both cases with the order code as tid. With
                        // no asterisk in those fields, neither id is sent.
                        rec.Add("oaid", order.OAID);
                        rec.Add("tid", order.Ordercode);
                    }
                    else if (!string.IsNullOrEmpty(order.CAID) && (order.Receivername.Contains("*") || order.Receivermobile.Contains("*") || order.Receiverphone.Contains("*") || order.Receiverstreetaddress.Contains("*")))
                    {
                        rec.Add("caid", order.CAID);
                        rec.Add("tid", order.Ordercode);
                    }
                    param1.Add("recipient", rec);
                    param1.Add("template_url", obj.Template);
                    param1.Add("user_id", obj.OrderRelationship[order.Shopid].MailID);
                    wirelessservices.Add(param1);
                }
               
                // need_encrypt is sent as the string "true". The request body is the JSON of
                // param, and the call is made for the ShopId stored with the first order's branch
                // entry.
                param.Add("need_encrypt", "true");
                CainiaoWaybillIiGetRequest waybilliGetParam = new CainiaoWaybillIiGetRequest();
                waybilliGetParam.ParamWaybillCloudPrintApplyNewRequest = JsonConvert.SerializeObject(param);
                CainiaoWaybillIiGetResponse cainiaoWaybillIiGetResponse = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiGet(waybilliGetParam, obj.OrderRelationship[orders[0].Shopid].ShopId);
                // A null response, a null module list and an empty module list all still lead to a
                // true result.
                if (cainiaoWaybillIiGetResponse != null)
                {
                    IList<CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain> CainiaoCloudPrintResponseDomainlist = cainiaoWaybillIiGetResponse.Modules;
                    if (CainiaoCloudPrintResponseDomainlist != null)
                    {
                        if (CainiaoCloudPrintResponseDomainlist.Count > 0)
                        {
                            foreach (CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain model in CainiaoCloudPrintResponseDomainlist)
                            {
                                JObject json = (JObject)JsonConvert.DeserializeObject(model.PrintData);
                            }
                        }
                    }
                }
                return true;
            });
            w.Start();
        }

        /// <summary>
        /// Reads the sender address saved for this shop under a per-shop key. When that is empty,
        /// it falls back to a shared key whose value has the form shopId_address, and it uses the
        /// shared value only if the id part matches.
        /// </summary>
        public string GetAddress(int shopid)
        {
            string sendGoodsAddress = string.Empty;
            sendGoodsAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", shopid.ToString() + "SaveSendGoodsAddress", "");
            if (string.IsNullOrEmpty(sendGoodsAddress))
            {
                string oldShopSendGoodsAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
                if (!string.IsNullOrEmpty(oldShopSendGoodsAddress))
                {
                    string[] list = oldShopSendGoodsAddress.Split('_');
                    // For shopid 12 and a shared value "12_Addr", the split gives ["12", "Addr"],
                    // so "Addr" is returned and also saved under the key "12SaveSendGoodsAddress"
                    // for later calls.
                    if (list.Length != 0 && DataConvert.ToInt(list[0]) == Convert.ToInt32(shopid))
                    {
                        sendGoodsAddress = list[1];
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress", shopid.ToString() + "SaveSendGoodsAddress", sendGoodsAddress);
                    }
                }
            }
            return sendGoodsAddress;
        }

        /// <summary>
        /// Maps a platform sysId to the order channel code the waybill request expects. sysId 1 is
        /// split by isTmall into "TM" for 1 and "TB" otherwise, and any id not listed, such as 99,
        /// falls through to "OTHERS".
        /// </summary>
        private string GetSourceFrom(int sysId, int isTmall)
        {
            string order_channels_type = string.Empty;

            if (sysId == 1)
            {
                if (isTmall == 1)
                {
                    order_channels_type = "TM";
                }
                else
                {
                    order_channels_type = "TB";
                }
            }
            else if (sysId == 26)
            {
                order_channels_type = "PIN_DUO_DUO";
            }
            else if (sysId == 38)
            {
                order_channels_type = "BEI_BEI";
            }
            else if (sysId == 37)
            {
                order_channels_type = "CHU_CHU_JIE";
            }
            else if (sysId == 9)
            {
                order_channels_type = "JD";
            }
            else if (sysId == 13)
            {
                order_channels_type = "DD";
            }
            else if (sysId == 5)
            {
                order_channels_type = "AMAZON";
            }
            else if (sysId == 12)
            {
                order_channels_type = "SN";
            }
            else if (sysId == 19)
            {
                order_channels_type = "WPH";
            }
            else if (sysId == 20)
            {
                order_channels_type = "PELBETEC";
            }
            else if (sysId == 10)
            {
                order_channels_type = "YHD";
            }
            else if (sysId == 7)
            {
                order_channels_type = "1688";
            }
            else if (sysId == 34)
            {
                order_channels_type = "FAN_LI";
            }
            else if (sysId == 24)
            {
                order_channels_type = "JUAN_PI";
            }
            else if (sysId == 32)
            {
                order_channels_type = "MENG_DIAN";
            }
            else if (sysId == 15)
            {
                order_channels_type = "MEI_LI_SHUO";
            }
            else if (sysId == 18)
            {
                order_channels_type = "WEI_DIAN";
            }
            else if (sysId == 22)
            {
                order_channels_type = "YOU_ZAN";
            }
            else if (sysId == 21)
            {
                order_channels_type = "ZHE_800";
            }
            else
            {
                order_channels_type = "OTHERS";
            }
            return order_channels_type;
        }

        /// <summary>
        /// Fills province, city and district from the order's district text or district table, then
        /// adds the cleaned street address and the mobile and phone numbers cut to length.
        /// </summary>
        private Recipient GetOrderRecipientAddress(int sysid, Bill_orders order)
        {
            Recipient _Recipient = new Recipient();
            string[] ArrOrderDistric = order.Receiverdistrict.Split(' ');
            // A district string of exactly three space-separated parts, such as "P C D", is used
            // as province, city and district directly, without passing through GetConvertStr.
            if (ArrOrderDistric.Length == 3)
            {
                _Recipient.Province = ArrOrderDistric[0];
                _Recipient.City = ArrOrderDistric[1];
                _Recipient.District = ArrOrderDistric[2];
            }    //拆分地址名称，保证发件人/收件人地址 = 订单中的地址
            else
            {
                Sys_sysDistrict ParentInfo = null;
                // Otherwise the district row is looked up by id, and its parent row decides
                // whether the address has two levels or three.
                Sys_sysDistrict _sysDistrict = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                if (_sysDistrict != null)
                {
                    ParentInfo = ToolServer.BaseData.GetDistrictById(_sysDistrict.Parentid);
                    if (ParentInfo != null)
                    {
                        // A parent with Parentid 0 is top level, so this row is treated as a city:
                        // its own name becomes City, its Parent name becomes Province, and
                        // District stays empty.
                        if (ParentInfo.Parentid == 0)
                        {
                            _Recipient.City = GetConvertStr(_sysDistrict.District);
                            _Recipient.Province = GetConvertStr(_sysDistrict.Parent);
                        }    //直辖市
                        else
                        {
                            // In the three-level case, the row's Parent is the city and the parent
                            // row's Parent is the province.
                            _Recipient.City = GetConvertStr(_sysDistrict.Parent);
                            _Recipient.District = GetConvertStr(_sysDistrict.District);
                            _Recipient.Province = GetConvertStr(ParentInfo.Parent);
                        }
                    }
                }
                else if (order != null)
                {
                    // Without a district row, the text is split again; two parts fill only
                    // province and city, and any other count leaves all three empty.
                    string[] arrDistrict = order.Receiverdistrict.Split(' ');
                    if (arrDistrict.Length == 3)
                    {
                        _Recipient.Province = GetConvertStr(arrDistrict[0]);
                        _Recipient.City = GetConvertStr(arrDistrict[1]);
                        _Recipient.District = GetConvertStr(arrDistrict[2]);
                    }
                    else if (arrDistrict.Length == 2)
                    {
                        _Recipient.Province = GetConvertStr(arrDistrict[0]);
                        _Recipient.City = GetConvertStr(arrDistrict[1]);
                    }
                }
            }

            _Recipient.DetailAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : GetConvertStr(order.Receiverstreetaddress);
            // Mobile and phone are cut to at most 19 characters, so a 20-character value keeps its
            // first 19.
            _Recipient.Mobile = order.Receivermobile.Length > 19 ? order.Receivermobile.Substring(0, 19) : order.Receivermobile;
            _Recipient.Phone = order.Receiverphone.Length > 19 ? order.Receiverphone.Substring(0, 19) : order.Receiverphone; 
       
            return _Recipient;
        }
        /// <summary>
        /// Removes double quotes and backslashes, turns each line feed into a carriage return, and
        /// removes one specific emoji character, in that order. For example, a"b\c becomes abc.
        /// </summary>
        public string GetConvertStr(string strContent)
        {
            if (strContent.Contains(@""""))
            {
                strContent = strContent.Replace(@"""", "");
            }                                   //双引号

            if (strContent.Contains(@"\"))
            {
                strContent = strContent.Replace(@"\", "");
            }
            if (strContent.Contains(@"\/"))
            {
                strContent = strContent.Replace(@"\/", "");
            }
            if (strContent.Contains("\n"))
            {
                strContent = strContent.Replace("\n", "\r");
            }

            if (strContent.Contains("🙄"))
            {
                strContent = strContent.Replace("🙄", "");
            }
            return strContent;
        }
        /// <summary>
        /// Serialises the text as a JSON string and drops the surrounding quote characters, leaving
        /// only the escaped content. For example, a"b gives "a\"b" and returns a\"b.
        /// </summary>
        public static string ConvertJsons(string values)
        {
            string strs = JsonConvert.SerializeObject(values);
            return strs.Substring(1, strs.Length - 2);
        }

        /// <summary>
        /// With IsQuotes true, the serialised string keeps its surrounding quotes; otherwise the
        /// result matches the single-argument overload.
        /// </summary>
        public static string ConvertJsons(string values, bool IsQuotes)
        {
            string strs = JsonConvert.SerializeObject(values);
            if (IsQuotes)
            {
                return strs;
            }
            else
            {
                return strs.Substring(1, strs.Length - 2);
            }

        }
    }
}
