/*
 * Covers several steps of the order print presenter: opening the batch-edit view, filling
 * logistics companies in one step, matching online logistics partners, sending orders to
 * FQClient's order filter, and reading courier account settings from user config. The batch view
 * and the one-step fill both work through the shared ShipTmpAndLogisticNoPresenter. The ship
 * template chosen there is later read by CheckLogistics to pick a partner. Address and district
 * lookups go through ToolServer.BaseData, and every setting comes from ToolServer.ConfigData under
 * the "AppConfig" section. The ConvertDic overloads move results keyed by Bill_orders over to the
 * Bill_order instances already used as keys in a reason dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using Jalrero.OrderCommon;
using Jalrero.OrderCommon.Common.DbEntity;
using RenrafenCommonUtil;
using System.Collections;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Response;
using Top.Api.Request;
using Top.Api.Util;
using Top.Api;
using FQSDK;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter,IOrdersPrintPresenter
    {

        /// <summary>
        /// Collects the distinct shop ids of the chosen orders in first-seen order, so shop ids 5,
        /// 3, 5 give [5, 3]. It starts the saler chooser with that list, then starts the ship
        /// template presenter on the batch view. When DefaultProvinceCheck is on, billOrderList
        /// must hold at least one order, because element 0 is read.
        /// </summary>
        public void StartBatchEditView(IList<Bill_order> billOrderList)
        {
            IList<int> saleridList = new List<int>();

            for (int i = 0; i < billOrderList.Count; i++)
            {
                // List.Contains is a linear scan, so duplicates are dropped while the first-seen
                // order of shops is kept.
                if (!saleridList.Contains(billOrderList[i].Shopid))
                {
                    saleridList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(BatchEditPrintInfoView.ChooseSalerView1, saleridList);


            // The setting is stored as text with "false" as its default. Only when it converts to
            // true is a template looked up from the orders; otherwise the presenter starts with no
            // preset template.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false")))
            {
                ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false);
            }
            else
            {
                // Only the first order decides the template for the whole batch. A result of 0 is
                // treated as no template, and the same start call is made without an id.
                int tempId = getTempIdByBillorder(billOrderList[0]);
                if (tempId == 0)
                {
                    ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false);
                }
                else
                {
                    ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false, tempId);
                }
            }
        }

        /// <summary>
        /// Lists the children of City through GetDistrictByParentName with level argument 1, then
        /// takes the first entry whose District name equals District exactly. It returns that
        /// entry's Districtcode. It returns an empty string when City has no children or when no
        /// name matches.
        /// </summary>
        private string GetDistrictidByCityAndDistrict(string City, string District)
        {
            IList<Sys_sysDistrict> disList = ToolServer.BaseData.GetDistrictByParentName(1, City);
            if (disList != null && disList.Count > 0)
            {
                Sys_sysDistrict Dis = (disList as List<Sys_sysDistrict>).Find(p => p.District == District);
                if (Dis != null)
                {
                    return Dis.Districtcode;
                }
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// 通过系统中物流公司id获得该物流公司的编码
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetShipCompanyCode(int id)
        {
            // Stays empty when the company is not found or its Value is empty, so callers get an
            // empty string rather than null.
            string CompanyCode = string.Empty;
            Sys_sysShipCompany SSC = ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);//获得物流公司
            if (SSC != null && !string.IsNullOrEmpty(SSC.Value))
            {
                CompanyCode = SSC.Value;
            }

            return CompanyCode;
        }
        /// <summary>
        /// Builds an "online" partner query from the sender's delivery address (source) and the
        /// receiver district code (target), and sends it for the order's shop. It returns the first
        /// partner whose company code equals the code of the company on the current ship template,
        /// or null when none matches.
        /// </summary>
        private Top.Api.Domain.LogisticsPartner CheckLogistics(Bill_order order)
        {
            LogisticsPartnersGetRequest req = new LogisticsPartnersGetRequest();
            req.ServiceType = "online";

            #region 获取start 与 end
            // A Deliveryaddressid of 0 means the order has no sender address, and SourceId is then
            // left unset on the request.
            if (order != null && order.Deliveryaddressid != 0)
            {
                Bill_deliveryAddress dl = _ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                string startCity = string.Empty;
                string startDistrict = string.Empty;
                if (dl != null)
                {
                    if (!string.IsNullOrEmpty(dl.City))
                        startCity = dl.City.Trim();
                    if (!string.IsNullOrEmpty(dl.District))
                        startDistrict = dl.District.Trim();
                }
                // Trimmed city and district names are matched by name against the district table.
                // If either is missing, an empty string may be sent as SourceId.
                string Startid = GetDistrictidByCityAndDistrict(startCity, startDistrict);
                req.SourceId = Startid;
            }
            string endCityDistrict = string.Empty;
            if (ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid) != null)
            {
                endCityDistrict = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            }
            // TargetId is set only when the receiver district resolves to a non-empty code, so the
            // query may go out with no target.
            if (!string.IsNullOrEmpty(endCityDistrict))
            {
                req.TargetId = endCityDistrict;
            }
            #endregion


            LogisticsPartnersGetResponse rsp = ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(req, order.Shopid);

            // Reads the template currently held by ShipTmpAndLogisticNoPresenter, so a template
            // must already be chosen there before this runs.
            string CompanyCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);

            foreach (Top.Api.Domain.LogisticsPartner lp in rsp.LogisticsPartners)
            {
                if (lp.Partner.CompanyCode == CompanyCode)
                {
                    return lp;
                }
            }
            return null;
        }

        /// <summary>
        /// 一键填充方法
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        public object[] SaveLogisticCompany(params object[] parms)//bGetLogiticsCode, bGetLogisticsNo
        {
            // Declared outside the try so the catch block can still return whatever the fill step
            // produced.
            string errilogStr = string.Empty;
            Dictionary<string, IList<Bill_order>> errReasonDic = null;
            try
            {
                // parms must be laid out as [0] the order list, [1] whether to get the logistics
                // company code, and [2] whether to get a logistics number. The flags pass through
                // DataConvert.ToBoolean, so text or numbers are accepted.
                IList<Bill_order> billOrderList = parms[0] as IList<Bill_order>;//获取选择的订单
                bool bGetLogiticsCode = DataConvert.ToBoolean(parms[1]);
                bool bGetLogisticsNo = DataConvert.ToBoolean(parms[2]);

                errReasonDic = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, bGetLogiticsCode, bGetLogisticsNo,out errilogStr);

                // Callers unpack a two-element array: index 0 is the reason-to-orders dictionary
                // and index 1 is the error text.
                return new object[] { errReasonDic, errilogStr };
            }
            catch (Exception ex)
            {
                // The message is logged and returned as the error text, with an empty dictionary
                // if the fill step threw before returning.
                Log.WriteLog(ex.Message);
                if (errReasonDic == null) errReasonDic = new Dictionary<string, IList<Bill_order>>();
                if (string.IsNullOrEmpty(errilogStr)) errilogStr = ex.Message;
                return new object[] { errReasonDic, errilogStr };
            }
        }
        

        /// <summary>
        /// Re-keys each entry by the Bill_order that GetConvertOrder returns for it. It uses the
        /// indexer instead of Add, so when two keys convert to equal orders the later value
        /// replaces the earlier one instead of throwing.
        /// </summary>
        private Dictionary<Bill_order, string> ConvertDic(Dictionary<Bill_orders, string> dic)
        {
            Dictionary<Bill_order, string> resultDic = new Dictionary<Bill_order, string>();
            foreach (var key in dic.Keys)
            {
                resultDic[GetConvertOrder(key)] = dic[key];
            }
          return resultDic;
        }
        /// <summary>
        /// Pairs each Bill_orders key with a Bill_order key of reasonDic that has the same
        /// Ordercode. The result is then keyed by the same instances as reasonDic. Keys with no
        /// match are dropped: if dic holds codes A and B and reasonDic holds only A, the result has
        /// just A. The cost grows with the product of the two key counts.
        /// </summary>
        private Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> ConvertDic(
            Dictionary<Bill_order, string> reasonDic,
            Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner> dic)
        {
            Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> resultDic = new Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>();
            foreach (var key in dic.Keys)
            {
                foreach (var item in reasonDic.Keys)
                {
                    if(key.Ordercode==item.Ordercode)
                    {
                        resultDic[item] = dic[key];
                        // Stops at the first reasonDic key with the matching code, so a duplicated
                        // Ordercode in reasonDic only ever receives one value.
                        break;
                    }
                }
            }
            return resultDic;
        }
        /// <summary>
        /// Uses the same Ordercode matching as the overload above, here for per-order boolean
        /// results.
        /// </summary>
        private Dictionary<Bill_order, bool> ConvertDic(
            Dictionary<Bill_order, string> reasonDic,
            Dictionary<Bill_orders, bool> dic)
        {
            Dictionary<Bill_order, bool> resultDic = new Dictionary<Bill_order, bool>();
            foreach (var key in dic.Keys)
            {
                foreach (var item in reasonDic.Keys)
                {
                    if (key.Ordercode == item.Ordercode)
                    {
                        resultDic[item] = dic[key];
                        break;
                    }
                }
            }
            return resultDic;
        }


        /// <summary>
        /// 获取丰桥筛选订单的结果
        /// </summary>
        /// <param name="_billOrderList">所有订单</param>
        /// <param name="rightList">正确的订单</param>
        /// <param name="wrongList">错误的订单</param>
        public void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList)
        {
            // Both lists are replaced with new instances, so anything the caller passed in is
            // dropped. Each order then costs one FQClient request.
            rightList = new List<Bill_order>();
            wrongList = new List<Bill_order>();
            foreach (Bill_order order in _billOrderList)
            {
                //快递公司类型
                string kdType = "SF";

                string DAddress = string.Empty;
                string dProvince = string.Empty;
                string dCity = string.Empty;
                string dCounty = string.Empty;
                string dstreet = string.Empty;
                string dStreetAddress = string.Empty;

                Sys_sysDistrict dis = null, dis1 = null;
                dis1 = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);

                //得到等级地址（省市县）
                string ClientCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNClientCode", kdType + "KDNClientCodeValue", "");

                // Resolves names from the receiver district and its parent. If the parent's own
                // Parentid is 0, the receiver district is a city, so city is its District and
                // province its Parent. Otherwise it is a county, so city is its Parent and
                // province is the grandparent name taken from dis.Parent.
                if (dis1 != null)
                {
                    dis = ToolServer.BaseData.GetDistrictById(dis1.Parentid);
                    if (dis != null)
                    {
                        if (dis.Parentid == 0)//parentid=0则代表这是市级
                        {
                            dCity = dis1.District;
                            dProvince = dis1.Parent;
                        }
                        else
                        {
                            dCity = dis1.Parent;
                            dCounty = dis1.District;
                            dProvince = dis.Parent;
                        }
                    }

                }
                else if (order != null)
                {
                    // When the district id does not resolve, the stored text is split on single
                    // spaces. Three parts give province, city and county; two give province and
                    // city; any other count leaves all three empty, and the address is then only
                    // the street.
                    string[] str = order.Receiverdistrict.Split(' ');
                    if (str.Length == 3)
                    {
                        dProvince = str[0];
                        dCity = str[1];
                        dCounty = str[2];
                    }
                    else if (str.Length == 2)
                    {
                        dProvince = str[0];
                        dCity = str[1];
                    }
                }
                dstreet = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress;
                // Parts are joined without separators: province "P", city "C", county "X" and
                // street "S" give "PCXS".
                DAddress = dProvince + dCity + dCounty + dstreet;





                // Filter type 1 is sent with the order code as the order id and the configured
                // client code. The reply is XML text that is parsed below.
                string result = FQClient.OrderFilter(new OrderFilterRequest() 
                { FilterType = 1, Orderid = order.Ordercode, DAddress = DAddress }, ClientCode, "YOUR_FQ_CHECKWORD");
                // The same XML is parsed up to three ways: first as a head, then on "OK" as a
                // body, or otherwise as an error object.
                if ((FQClient.Xml2Object(typeof(OrderFilterResponseHead), result) as OrderFilterResponseHead).Head == "OK")
                {
                    OrderFilterResponseBody filterResult = FQClient.Xml2Object(typeof(OrderFilterResponseBody), result) as OrderFilterResponseBody;
                    if (filterResult != null)
                    {
                        OrderFilterResponse body = filterResult.Body;
                        if (body != null)
                        {
                            OrderFilter filter = body.OrderFilter;
                            // Only a filter result of "2" counts as accepted. Any other value
                            // stores the response remark in ErrorMsg and moves the order to
                            // wrongList.
                            if (filter.FilterResult == "2")
                            {
                                rightList.Add(order);
                            }
                            else
                            {
                                order.ErrorMsg = filter.Remark;
                                wrongList.Add(order);
                            }
                        }
                    }
                }
                else
                {
                    // When the head is not "OK", the order goes into neither list. Its ErrorMsg is
                    // set and the error is logged, so callers must check ErrorMsg to find these
                    // orders.
                    OrderFilterResponseError err = FQClient.Xml2Object(typeof(OrderFilterResponseError), result) as OrderFilterResponseError;
                    if (err != null)
                    {
                        Log.WriteLog("筛选丰桥订单接口报错，错误原因：" + err.Error);
                        order.ErrorMsg = err.Error;
                    }
                }

            }
        }

        /// <summary>
        /// 得到账户信息
        /// </summary>
        /// <param name="kdName"></param>
        /// <returns></returns>
        public string GetAccount(string kdName)
        {
            // For each known kdName, the kdDefaultInfo setting gives the account slot. A value of
            // "1" or "0" reads the base keys, such as ytAccount and ytPassword. Any other value is
            // padded to two digits and appended, so "2" reads ytAccount02 and ytPassword02. An
            // unrecognized kdName reads nothing and returns "/".
            string account = string.Empty;
            string password = string.Empty;
            string gylPassword = string.Empty;
            if (kdName == "圆通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "中通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "申通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "韵达")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "安能")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世")
            {
                // This branch and the next check against a default of "0", so when no slot is
                // configured they fall back to the base keys. Besides account and password, they
                // also read a customer code into gylPassword.
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword", "");
                    gylPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    gylPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世供应链")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "0")
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword", "");
                    gylPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode", "");
                }
                else
                {
                    account = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    gylPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                }
            }

            // Only this kdName gets the customer code as a third "/"-separated part; every other
            // name returns "account/password".
            if (kdName == "百世供应链")
            {
                return account + "/" + password + "/" + gylPassword;
            }
            return account + "/" + password;
        }
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }


    }
}
