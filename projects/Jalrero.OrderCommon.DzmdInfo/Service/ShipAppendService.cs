/*
 * Turns an order plus its receiver and sender details into the JSON print-job string that a
 * cloud-print client renders as a shipping label. Each public Get…AppendJson method serves one
 * label layout. It chooses a template address from the page type (one-part or two-part label), a
 * font-size setting and per-user config values. It then joins the province, city, district and
 * street parts into flat addresses and builds a {"documentID", "contents":[…]} document by string
 * concatenation. GetKdnServiceTitle, GetService, GetFMIcon, SetPrdvalue, ReplaceWithSpecialChar
 * and JsonText supply service labels, service fragments, icon flags, reformatted item text, masked
 * phone numbers and escaped text for those methods.
 */
using DevExpress.XtraExport;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntityCountTemplate;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.Common.ModelEntity;
using Jalrero.OrderCommon.Common.Request;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Helper;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.Interface;
using jalrero.DbEntity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.DzmdInfo.IService;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    /// <summary>
    /// Keeps no state besides _cnService, so every call rebuilds its result from its arguments and
    /// config. Several methods do write back into the objects they receive: encrypted waybill
    /// fields and package-centre fields on the order, and masked phone numbers on the receiver and
    /// sender.
    /// </summary>
    public class ShipAppendService
    {
        /// <summary>
        /// Only the second constructor sets this. GetSFAppendJson calls it for orders with a
        /// sub-waybill number, and GetCaiNiaoAppendJson and GetPddDzmdAppendJson call it when
        /// EncryptedData is empty. With the parameterless constructor those paths dereference null
        /// and throw NullReferenceException.
        /// </summary>
        private IOrderPrintByCaiNiaoService _cnService;
        /// <summary>
        /// Leaves _cnService null. Only callers whose inputs never reach a _cnService call can use
        /// an instance built this way.
        /// </summary>
        public ShipAppendService()
        {

        }
        public ShipAppendService(IOrderPrintByCaiNiaoService cnService)
        {
            this._cnService = cnService;
        }
        #region 顺丰拼邮
        /// <summary>
        /// 顺丰拼邮
        /// </summary>
        public string GetShipNetAppendJson(Bill_orders bill_order, ReceiverDetailViewEntity receiver, DeliveryDetailViewEntity delivery, int sysId, string printType, string printText, Boolean isSN, string countRemark, string prdValue, string tradeTime,string prdPage,string ewm,string ewmRemark,string serviceType,string transferDesc,string pageType)
        {
            string cainiaoTemplateURL = string.Empty, printStr = string.Empty;
            // Province, City and Area are trimmed, but the street part is appended exactly as
            // given. For example "A省 " + "B市" + " C区" + "D路1号" gives "A省B市C区D路1号". A null
            // Province, City or Area throws here.
            string receiverAdd = receiver.Province.Trim() + receiver.City.Trim() + receiver.Area.Trim() + receiver.OrderReceiverstreetaddress;
            // The sender parts are joined without trimming, so any spaces stored in the delivery
            // record appear in the printed address.
            string SenderAdd = delivery.DeliveryProvince + delivery.DeliveryCity + delivery.DeliveryDistrict + delivery.DeliveryStreetaddress;

            // The two branches key on different page values. Templates whose name contains "安能"
            // test for "thirdPage", while all other names test for "firstPage"; any other pageType
            // falls to the else template in each branch.
            if (bill_order.Logisticsprinttmpname.Contains("安能"))
            {
                if (pageType == "thirdPage")
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/isv/143811";
                }
                else
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/isv/155179";
                }
            }
            else
            {
                if (pageType == "firstPage")
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/326719/2";
                }
                else
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/isv/144579";
                }
            }

            // The mobile number is preferred. The landline is used only when the mobile is null or
            // empty, and may itself be empty.
            string receiverPhone = string.Empty;
            if (string.IsNullOrEmpty(receiver.ConsigneeMobile))
            {
                receiverPhone = receiver.ConsigneePhone;
            }
            else
            {
                receiverPhone = receiver.ConsigneeMobile;
            }

            // Only the receiver name, phone and address pass through JsonText. Every other value
            // is inserted exactly as given, so it must not contain double quotes or backslashes or
            // the JSON will not parse. Backslashes are stripped from the phone before escaping.
            // printTime is the local clock at the moment the string is built.
            printStr = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + cainiaoTemplateURL + "\",\"data\":{\"serviceContent\":\"" + serviceType + "\",\"serviceName\":\"" + transferDesc + "\",\"fourSegmentCode\":\"" + bill_order.KcSaleCheckInCode + "\",\"ShortAddress\":\"" + bill_order.ShortAddress + "\",\"PackageCenterName\":\"" + bill_order.PackageCenterName + "\",\"packCenterCode\":\"" + bill_order.PackageCenterCode + "\",\"receiverName\":\"" + JsonText(receiver.OrderReceivername) + "\",\"receiverMobile\":\"" + JsonText(receiverPhone.Replace("\\", "")) + "\",\"receiverAddress\":\"" + JsonText(receiverAdd) + "\",\"senderName\":\"" + delivery.DeliveryContact + "\",\"senderMobile\":\"" + delivery.DeleveryPhone + "\",\"senderAddress\":\"" + SenderAdd + "\",\"logisticsNo\":\"" + bill_order.Logisticsno + "\",\"printTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"countRemark\":\"" + countRemark + "\",\"itemInfo\":\"" + prdValue + "\",\"zdyText\":\"" + printText + "\",\"tradeTime\":\"" + tradeTime + "\",\"printNo\":\"" + prdPage + "\",\"ewm\":\"" + ewm + "\",\"ewmRemark\":\"" + ewmRemark + "\"}}]}";
            return printStr;
        }
        #endregion
        #region 新京东快递（BSW）
        /// <summary>
        /// 新京东快递（BSW）
        /// </summary>
        public string GetWJAppendJson(Bill_orders bill_order, ReceiverDetailViewEntity receiver, DeliveryDetailViewEntity delivery, int sysId, string printType, string printText, Boolean isSN, string countRemark, string prdValue, string tradeTime, string prdPage, string ewm, string ewmRemark, string serviceType, string transferDesc,string pageType)
        {
            string cainiaoTemplateURL = string.Empty, printStr = string.Empty;
            string receiverAdd = receiver.Province.Trim() + receiver.City.Trim() + receiver.Area.Trim() + receiver.OrderReceiverstreetaddress;
            string SenderAdd = delivery.DeliveryProvince + delivery.DeliveryCity + delivery.DeliveryDistrict + delivery.DeliveryStreetaddress;

            string isJDBSWTemplate = ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop");
            // An empty or unrecognised font value takes the final else branch, which gives the
            // same template as "Small". On the first-page path, "Middle" and "Big" also share one
            // template.
            string isvContentFont = ConfigData.GetUserConfig("AppConfig", "IsvContentFont", "IsvContentFont", "");
            if (pageType == "firstPage")
            {
                if (isvContentFont == "Small")
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/297594/2";
                }
                else if (isvContentFont == "Middle")
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/437401/1";
                }
                else if (isvContentFont == "Big")
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/437401/1";
                }
                else
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/297594/2";
                }
            }
            else
            {
                if (isvContentFont == "Small")
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/isv/208612/5";
                }
                else if (isvContentFont == "Middle")
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/isv/265503/1";
                }
                else if (isvContentFont == "Big")
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/isv/265303/1";
                }
                else
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/isv/208612/5";
                }
            }
            // The default is "标准快递". Only template names containing "顺丰" that also have a
            // configured ship type go through GetKdnServiceTitle. If that lookup finds no matching
            // entry it returns an empty string, so shippingType is printed blank.
            string shippingType = string.Empty;
            if (bill_order.Logisticsprinttmpname.Contains("顺丰"))
            {
                string ename = "SF";
                string pro_code = string.Empty;
                string expService = ConfigData.GetUserConfig("AppConfig", "KDNShipType", ename + "KDNShipTypeValue", "");
                if (string.IsNullOrEmpty(expService))
                {
                    shippingType = "标准快递";
                }
                else
                {
                    shippingType = GetKdnServiceTitle(ename, expService, ref pro_code);
                }
            }
            else
                shippingType = "标准快递";

            // Unlike the other builders, this one sends the mobile and the landline as separate
            // fields instead of choosing one. Both are escaped and stripped of backslashes.
            printStr = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + cainiaoTemplateURL + "\",\"data\":{\"serviceContent\":\"" + serviceType + "\",\"serviceName\":\"" + transferDesc + "\",\"ShortAddress\":\"" + bill_order.ShortAddress + "\",\"PackageCenterName\":\"" + bill_order.PackageCenterName + "\",\"packCenterCode\":\"" + bill_order.PackageCenterCode + "\",\"receiverName\":\"" + JsonText(receiver.OrderReceivername) + "\",\"receiverMobile\":\"" + JsonText(receiver.ConsigneeMobile.Replace("\\", "")) + "\",\"receiverPhone\":\"" + JsonText(receiver.ConsigneePhone.Replace("\\", "")) + "\",\"receiverAddress\":\"" + JsonText(receiverAdd) + "\",\"senderName\":\"" + delivery.DeliveryContact + "\",\"senderMobile\":\"" + delivery.DeleveryPhone + "\",\"senderAddress\":\"" + SenderAdd + "\",\"logisticsNo\":\"" + bill_order.Logisticsno + "\",\"printTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"shippingType\":\"" + shippingType + "\",\"countRemark\":\"" + countRemark + "\",\"itemInfo\":\"" + prdValue + "\",\"zdyText\":\"" + printText + "\",\"tradeTime\":\"" + tradeTime + "\",\"printNo\":\"" + prdPage + "\"}}]}";

            return printStr;
        }
        #endregion
        #region 新京东快递模板
        /// <summary>
        /// 新京东快递模板
        /// </summary>
        public string GetNewJDShipAppendJson(Bill_orders bill_order, ReceiverDetailViewEntity receiver, DeliveryDetailViewEntity delivery, int sysId, string printType, string printText, Boolean isSN, string countRemark, string prdValue, string tradeTime, string prdPage, string ewm, string ewmRemark, string serviceType, string transferDesc, string pageType)
        {
            #region NewJDAppendInfo

            // The two-part template is the default. Only pageType "firstPage" switches to the
            // one-part layout; any other value, including null, keeps the default.
            string cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/296751/7";
            if (pageType == "firstPage")//一联单模板
            {
                cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/391306/4";
            }

            string jd_service_type = string.Empty;
            string remark = string.Empty;
            //收货地址
            string receiverAdd = receiver.Province.Trim() + receiver.City.Trim() + receiver.Area.Trim() + receiver.OrderReceiverstreetaddress;
            //发货地址
            string SenderAdd = delivery.DeliveryProvince + delivery.DeliveryCity + delivery.DeliveryDistrict + delivery.DeliveryStreetaddress;
            string payType = bill_order.Payacounttype;
            // When sysId is 50, Payacounttype "0" is shown as 货到付款 and any other value as 在线支付.
            // For every other sysId the stored Payacounttype text is printed as it is and also
            // drives the collection check below.
            if (sysId == 50)
            {
                if (bill_order.Payacounttype == "0")
                    payType = "货到付款";
                else
                    payType = "在线支付";
            }
            // A collection amount is printed only for a nonzero Payment on a 货到付款 order. For
            // example, Payment 25.5 prints "￥25.5元"; Payment 0 leaves dsPrice blank.
            if (bill_order.Payment != 0 && payType == "货到付款")//代收
                jd_service_type = "￥" + bill_order.Payment.ToString() + "元";

            // When both remarks exist, the seller remark replaces the buyer remark entirely rather
            // than being appended. A buyer-only order prints "买家备注：…；".
            if (!string.IsNullOrEmpty(bill_order.Buyermessage))//买家备注
                remark = "买家备注：" + bill_order.Buyermessage + "；";
            if (!string.IsNullOrEmpty(bill_order.Orderremark))//卖家备注优先级高于买家备注
                remark = "卖家备注：" + bill_order.Orderremark;
            string receiverPhone = string.Empty;
            if (string.IsNullOrEmpty(receiver.ConsigneeMobile))
            {
                receiverPhone = receiver.ConsigneePhone;
            }
            else
            {
                receiverPhone = receiver.ConsigneeMobile;
            }
            var promiseTimeType = string.Empty;
            // Maps the numeric promise type to its printed label. Type 2 is refined by
            // ExpressOperationMode "2" or "3". Any code without a branch leaves the label empty,
            // and the printed value is then just the transport suffix.
            if (bill_order.JdPromiseType == 1)
                promiseTimeType = "特惠送";
            else if (bill_order.JdPromiseType == 2)
            {
                if (bill_order.ExpressOperationMode == "2")
                    promiseTimeType = "特快送  同城";
                else if (bill_order.ExpressOperationMode == "3")
                    promiseTimeType = "特快送  次晨达";
                else
                    promiseTimeType = "特快送";
            }
            else if (bill_order.JdPromiseType == 4)
                promiseTimeType = "城际闪送";
            else if (bill_order.JdPromiseType == 5)
                promiseTimeType = "同城当日达";
            else if (bill_order.JdPromiseType == 6)
                promiseTimeType = "次晨达";
            else if (bill_order.JdPromiseType == 7)
                promiseTimeType = "微小件";
            else if (bill_order.JdPromiseType == 8)
                promiseTimeType = "生鲜专送";
            else if (bill_order.JdPromiseType == 16)
                promiseTimeType = "生鲜特快";
            else if (bill_order.JdPromiseType == 17)
                promiseTimeType = "生鲜特惠";
            else if (bill_order.JdPromiseType == 21)
                promiseTimeType = "特惠包裹";
            else if (bill_order.JdPromiseType == 21)
                promiseTimeType = "医药冷链";
            else if (bill_order.JdPromiseType == 24)
                promiseTimeType = "特惠小件";

            var cargoTransportMode = string.Empty;
            // JDTransType 0 prints 陆 and every other value prints 航. The label and mode are joined
            // with two spaces, so type 1 with mode 0 prints "特惠送  陆".
            if (bill_order.JDTransType == 0)
                cargoTransportMode = "陆";
            else
                cargoTransportMode = "航";

            var finalTimeLit = string.Empty;
            finalTimeLit = promiseTimeType + "  " + cargoTransportMode;
            string weight = string.Empty;
            // A zero weight is printed as an empty field rather than "0", so the template shows
            // nothing.
            if (bill_order.Weight == 0)
            {
                weight = "";
            }
            else
            {
                weight = DataConvert.ToString(bill_order.Weight);
            }
            #endregion
            string printStr = string.Empty;

            // documentID carries JdLogisticsNo, while the jdLogisticsNo field carries Logisticsno
            // and xjdLogisticsNo repeats JdLogisticsNo. printTime comes from the stored
            // Logisticsprinttime, not the current clock. ewmValue is always sent empty.
            printStr = "{\"documentID\":\"" + bill_order.JdLogisticsNo + "\",\"contents\":[{\"templateURL\":\"" + cainiaoTemplateURL + "\",\"data\":{\"printTime\":\"" + bill_order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"jdLogisticsNo\":\"" + bill_order.Logisticsno + "\",\"weight\":\"" + weight + "\",\"promiseTimeType\":\"" + finalTimeLit + "\",\"sourceName\":\"" + bill_order.StartStation + "\",\"sourceCode\":\"" + bill_order.originalCrossCodeAndTabletrolleyCode + "\",\"targetName\":\"" + bill_order.EndStation + "\",\"targetCode\":\"" + bill_order.destinationCrossCodeAndTabletrolleyCode + "\",\"receiverAddress\":\"" + JsonText(receiverAdd) + "\",\"receiverName\":\"" + JsonText(receiver.OrderReceivername) + "\",\"receiverPhone\":\"" + JsonText(receiverPhone.Replace("\\", "")) + "\",\"xjdLogisticsNo\":\"" + bill_order.JdLogisticsNo + "\",\"senderAddress\":\"" + SenderAdd + "\",\"senderName\":\"" + delivery.DeliveryContact + "\",\"senderPhone\":\"" + delivery.DeleveryPhone + "\",\"dsPrice\":\"" + jd_service_type + "\",\"itemCount\":\"" + bill_order.Nums.ToString() + "\",\"remark\":\"" + JsonText(remark) + "\",\"siteName\":\"" + bill_order.SiteName + "\",\"road\":\"" + bill_order.Road + "\",\"packageNum\":\"" + bill_order.JDPackgeNum + "\",\"payType\":\"" + payType + "\",\"countRemark\":\"" + countRemark + "\",\"zdyContent\":\"" + prdValue + "\",\"printNo\":\"" + prdPage + "\",\"ewmValue\":\"\"}}]}";
            return printStr;
        }
        #endregion
        #region 在用快递
        /// <summary>
        /// 在用快递
        /// </summary>
        public string GetZYKDShipAppendJson(Bill_orders bill_order, ReceiverDetailViewEntity receiver, DeliveryDetailViewEntity delivery, int sysId, string printType, string printText, Boolean isSN, string countRemark, string prdValue, string tradeTime, string prdPage, string ewm, string ewmRemark, string serviceType, string transferDesc)
        {
            // One fixed template serves every page type, because this method takes no pageType
            // argument.
            string cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/350795/2";

            string jd_service_type = string.Empty;
            string payPrice = string.Empty;
            string remark = string.Empty;
            //收货地址
            string receiverAdd = receiver.Province.Trim() + receiver.City.Trim() + receiver.Area.Trim() + receiver.OrderReceiverstreetaddress;
            //发货地址
            string SenderAdd = delivery.DeliveryProvince + delivery.DeliveryCity + delivery.DeliveryDistrict + delivery.DeliveryStreetaddress;

            // The merchant order number is printed with a fixed label prefix, for example "商家订单号："
            // followed by Ordercode.
            string ordercode = "商家订单号：" + bill_order.Ordercode;

            if (bill_order.Payment != 0 && bill_order.Payacounttype == "货到付款")//代收
                payPrice = bill_order.Payment.ToString() + "￥";

            if (!string.IsNullOrEmpty(bill_order.Buyermessage))//买家备注
                remark = "买家备注：" + bill_order.Buyermessage + "；";
            if (!string.IsNullOrEmpty(bill_order.Orderremark))//卖家备注优先级高于买家备注
                remark = "卖家备注：" + bill_order.Orderremark;
            string receiverPhone = string.Empty;
            if (string.IsNullOrEmpty(receiver.ConsigneeMobile))
            {
                receiverPhone = receiver.ConsigneePhone;
            }
            else
            {
                receiverPhone = receiver.ConsigneeMobile;
            }
            string printStr = string.Empty;

            // printTime uses DateTime.ToString() with no format, so its text follows the current
            // culture, unlike the fixed "yyyy-MM-dd HH:mm:ss" used elsewhere. promiseTimeType is
            // filled from OrderSign, payType is the raw Payacounttype, and dsPrice and price are
            // always empty.
            printStr = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + cainiaoTemplateURL + "\",\"data\":{\"printTime\":\"" + bill_order.Logisticsprinttime.ToString() + "\",\"jdLogisticsNo\":\"" + bill_order.JdLogisticsNo + "\",\"promiseTimeType\":\"" + bill_order.OrderSign + "\",\"sourceName\":\"" + bill_order.StartStation + "\",\"sourceCode\":\"" + bill_order.originalCrossCodeAndTabletrolleyCode + "\",\"targetName\":\"" + bill_order.EndStation + "\",\"targetCode\":\"" + bill_order.destinationCrossCodeAndTabletrolleyCode + "\",\"receiverAddress\":\"" + JsonText(receiverAdd) + "\",\"receiverName\":\"" + JsonText(receiver.OrderReceivername) + "\",\"receiverPhone\":\"" + JsonText(receiverPhone.Replace("\\", "")) + "\",\"xjdLogisticsNo\":\"" + bill_order.JdLogisticsNo + "\",\"senderAddress\":\"" + SenderAdd + "\",\"senderName\":\"" + delivery.DeliveryContact + "\",\"senderPhone\":\"" + delivery.DeleveryPhone + "\",\"dsPrice\":\"\",\"price\":\"\",\"itemCount\":\"" + bill_order.Nums.ToString() + "\",\"remark\":\"" + JsonText(remark) + "\",\"siteName\":\"" + bill_order.SiteName + "\",\"road\":\"" + bill_order.Road + "\",\"ordercode\":\"" + ordercode + "\",\"packageNum\":\"" + bill_order.JDPackgeNum + "\",\"payType\":\"" + bill_order.Payacounttype + "\",\"countRemark\":\"" + countRemark + "\",\"printNo\":\"" + prdPage + "\",\"zdyContent\":\"" + prdValue + "\",\"ewmValue\":\"\"}}]}";
            return printStr;
        }
        #endregion
        #region 顺丰模板
        /// <summary>
        /// 顺丰模板
        /// </summary>
        public string GetSFAppendJson(Bill_orders bill_order, ReceiverDetailViewEntity receiver, DeliveryDetailViewEntity delivery, int sysId, string printType, string printText, Boolean isSN, string countRemark, string prdValue, string tradeTime, string prdPage, string ewm, string ewmRemark, string serviceType, string transferDesc,string standardValue,string cpCode)
        {
            string cainiaoTemplateURL = string.Empty, printStr = string.Empty;
            //收货地址
            string receiverAdd = receiver.Province.Trim() + receiver.City.Trim() + receiver.Area.Trim() + receiver.OrderReceiverstreetaddress;
            //发货地址
            string SenderAdd = delivery.DeliveryProvince + delivery.DeliveryCity + delivery.DeliveryDistrict + delivery.DeliveryStreetaddress;

            // Holds extra "data" members that are placed in front of "syscode" or "serviceTitle".
            // Any value stored here must end with a comma, as the one set under expService "242"
            // does, or the JSON breaks.
            string addData = "";
            // Chooses the base template from standardValue. FM150 and FM180 each have two
            // variants, selected by the CaiNiaoShowFMLogo flag being exactly "true". "210" and
            // "FM210" share one template, and any unlisted value takes the final else template.
            if (standardValue == "150")//特惠标品
            {
                cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/isv/216245/2";
            }
            else if (standardValue == "210")//精准送210
            {
                cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/428952/2";
            }
            else if (standardValue == "FM150")//FM150
            {
                if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoShowFMLogo", "") == "true")
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/370419/1";
                else
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/280318/9";

            }
            else if (standardValue == "FM180")//FM180
            {
                if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoShowFMLogo", "") == "true")
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/369923/1";
                else
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/280813/12";
            }
            else if (standardValue == "FM130")//FM130
            {
                cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/390707/1";
            }
            else if (standardValue == "FM210")//FM210
            {
                cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/428952/2";
            }
            else//分流标品、特色服务
            {
                cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/isv/216145/2";
            }

            string service_title = string.Empty;
            string pro_code = string.Empty;
            string ename = "SF";
            string service_title2 = string.Empty;
            // expService "242" runs after the base choice and overrides it for FM150, FM180 and
            // FM130 only. Moving this block above the first selection would let the base choice
            // overwrite it.
            string expService = ConfigData.GetUserConfig("AppConfig", "KDNShipType", ename + "KDNShipTypeValue", "");
            if (expService == "242")
            {
                if (standardValue == "FM150")
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/375304/1";
                }
                else if (standardValue == "FM180")
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/375904/1";
                }
                else if (standardValue == "FM130")//FM130
                {
                    if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoShowFMLogo", "") != "true")
                    {
                        addData = "\"title\":\"丰网速运\",\"TitlePhone\":\"9533855\",";
                    }
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/415856/1";
                }
            }
            // Payment type codes "1", "2" and "3" become display text. Only "1" and "3" also load
            // the monthly account number. Any other configured value, including the empty default,
            // is printed as it stands and leaves monthCode empty.
            string payType = ConfigData.GetUserConfig("AppConfig", "KDNPayType", ename + "KDNPayTypeValue", "");
            string monthCode = string.Empty;
            if (payType == "1")
            {
                payType = "寄方付";
                monthCode = ConfigData.GetUserConfig("AppConfig", "KDNMonthCode", ename + "KDNMonthCodeValue", "");//月结卡号

            }
            else if (payType == "2")
                payType = "收方付";
            else if (payType == "3")
            {
                payType = "第三方付";
                monthCode = ConfigData.GetUserConfig("AppConfig", "KDNMonthCode", ename + "KDNMonthCodeValue", "");//月结卡号
            }
            //解析 expService
            service_title = GetKdnServiceTitle(ename, expService, ref pro_code);
            string eValue = string.Empty;
            if (service_title == "顺丰标快陆运")
                eValue = "E";//e值
            // The additional-service setting is keyed by cpCode and tested with substring checks
            // in a fixed order. The first match wins, so at most one service is printed even when
            // several are configured.
            string serviceNeed = ConfigData.GetUserConfig("AppConfig", "KDNService", cpCode + "KDNServiceValue", "");//附加服务
            //解析serviceNeed
            string insureValue = string.Empty;
            string cardno = string.Empty;
            string kdCreateDate = string.Empty;
            string pkfee = string.Empty;
            string delivery_time = string.Empty;
            string delivery_range = string.Empty;
            string codValue = string.Empty;
            string codPrice = string.Empty;
            string service = string.Empty;
            if (serviceNeed.Contains("COD"))//代收货款 跟保价不能共存
            {
                codValue = "代收货款";
                cardno = ConfigData.GetUserConfig("AppConfig", "KDNCardNo", cpCode + "KDNCardNoValue", "");
                cardno = "卡号：" + monthCode;
                // The collection amount is the order Payment when it is positive. Otherwise it is
                // the configured card value. For example, Payment 30 prints "￥30元", while Payment
                // 0 prints the config text with the same ￥…元 wrapping.
                string kdCreatePrice = bill_order.Payment.ToString();
                if (bill_order.Payment <= 0)
                    kdCreatePrice = ConfigData.GetUserConfig("AppConfig", "KDNCardNo", cpCode + "KDNCardNoValue", "");
                codPrice = "￥" + kdCreatePrice + "元";
                eValue = "COD";
            }
            else if (serviceNeed.Contains("INSURE"))//保价
            {
                service = "保价";
                insureValue = ConfigData.GetUserConfig("AppConfig", "KDNInsure", cpCode + "KDNInsureValue", "");
                insureValue = insureValue + "元";
            }
            else if (serviceNeed.Contains("MSG"))//短信通知
            {
                service = "签收短信通知";
                kdCreateDate = ConfigData.GetUserConfig("AppConfig", "KDNPhone", cpCode + "KDNPhoneValue", "");//短信发送号码
            }
            else if (serviceNeed.Contains("PKFEE"))//包装服务
            {
                service = "包装服务";
                pkfee = ConfigData.GetUserConfig("AppConfig", "KDNPkfee", cpCode + "KDNPkfeeValue", "");
                pkfee = pkfee + "元";
            }
            else if (serviceNeed.Contains("TDELIVERY"))//定时派送
            {
                service = "定时派送";
                delivery_time = ConfigData.GetUserConfig("AppConfig", "KDNDelivery", cpCode + "KDNDeliveryValue", "");
                delivery_range = ConfigData.GetUserConfig("AppConfig", "KDNDeliveryRange", cpCode + "KDNDeliveryRangeValue", "");
            }
            else if (serviceNeed.Contains("FRESH"))//保鲜服务
            {
                service = "保鲜服务";
            }
            else if (serviceNeed.Contains("IN98"))//除大闸蟹外
            {
                service = "大闸蟹";
            }
            else if (serviceNeed.Contains("IN99"))//票据专送
            {
                service = "票据专送";
            }
            else if (serviceNeed.Contains("IN59"))//签收确认
            {
                service = "签收确认";
            }
            string num = string.Empty;
            string MD = string.Empty;
            string shownum = string.Empty;
            string returnno = string.Empty;
            // A sub-waybill order looks up all waybill numbers for the order as one
            // comma-separated string. For "111,222,333" with returnno "222", shownum becomes
            // "2/3", MD becomes "111" and num becomes "1 1 1 ". If the stored value has no comma,
            // shownum and MD stay empty.
            if (!string.IsNullOrEmpty(bill_order.ZDLogisticsno))
            {
                returnno = bill_order.ZDLogisticsno;
                //子单号后四位与新建订单用 "," 隔开。MD类通过子单号拼接
                Bill_LogisticsNoCounts omodel = _cnService.GetLogisticsNoCount(bill_order.Ordercode, sysId);
                if (omodel != null && !string.IsNullOrEmpty(omodel.LogisticsNo))
                {
                    if (omodel.LogisticsNo.Contains(","))
                    {
                        string[] allNo = omodel.LogisticsNo.Split(',');
                        for (int i = 0; i < allNo.Length; i++)
                        {
                            if (allNo[i].ToString() == returnno)
                                shownum = (i + 1).ToString() + "/" + allNo.Length.ToString();
                        }
                        string[] tempno = omodel.LogisticsNo.Split(',');
                        if (tempno.Length > 0)
                        {
                            MD = tempno[0];
                        }
                    }
                }
                // Each character of the master number is followed by a space, including the last
                // one, so the template prints the digits spaced apart.
                if (!string.IsNullOrEmpty(MD))
                {
                    for (int i = 0; i < MD.Length; i++)
                    {
                        num = num + MD[i].ToString() + " ";
                    }
                }
            }
            else
            {
                // An order without a sub-waybill is treated as a single parcel and prints its own
                // waybill number.
                shownum = "1/1";
                returnno = bill_order.Logisticsno;
            }
            // Masking writes back into the caller's receiver and delivery objects, so any later
            // use of them sees the masked numbers. For example, "13812345678" becomes
            // "138****5678".
            if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoSFHideMobile", "") == "true")
            {
                receiver.ConsigneePhone = ReplaceWithSpecialChar(receiver.ConsigneePhone, 3, 4, '*');
                delivery.DeleveryPhone = ReplaceWithSpecialChar(delivery.DeleveryPhone, 3, 4, '*');
            }
            // Any standardValue containing "FM" takes this branch, not only the listed FM codes.
            // It builds a different field set from the non-FM label.
            if (standardValue.Contains("FM"))//FM标品
            {
                string printCount = string.Empty;
                string codStr = string.Empty;
                string twoDimension = string.Empty;
                // A stored PrintCount of 0 prints as the first print. Other counts are printed
                // exactly as stored.
                if (bill_order.PrintCount == 0)//打印次数
                    printCount = "第1次打印";
                else
                    printCount = "第" + bill_order.PrintCount.ToString() + "次打印";
                //因为云栈宣传本单免费，故打印代寄件，付款方式将寄方付改成寄付转第三方，COD类改成到付↑元；此处限制只针对栈打解析过的订单号
                if (payType == "寄方付")
                {
                    //如果有月结卡号则为寄付月结
                    if (!string.IsNullOrEmpty(monthCode))
                        payType = "寄付月结";
                    else
                        payType = "寄付现结";
                }
                else if (payType == "第三方付")
                    payType = "寄付转第三方";
                // A cash-on-delivery order replaces whatever payment text was chosen above with
                // "到付" plus Payment plus "元". For example, Payment 88 prints "到付88元", and codStr
                // marks the label as COD.
                if (bill_order.Payacounttype == "3" || bill_order.Payacounttype == "货到付款" || eValue == "COD")
                {
                    codStr = "COD";
                    string cod = bill_order.Payment.ToString();
                    payType = "到付" + cod + "元";
                }
                // A product code stored on the order overrides the one from the service-title
                // config. The new value also feeds the fallback QR payload built below.
                if (!string.IsNullOrEmpty(bill_order.ProCode))
                {
                    pro_code = bill_order.ProCode;
                }
                if (!string.IsNullOrEmpty(bill_order.TwoDimensionCode))
                {
                    twoDimension = bill_order.TwoDimensionCode;
                }
                else
                {
                    // When no QR text is stored, one is built from QrCodeUrl, pro_code,
                    // Logisticsno and LimitTypeCode. The k1, k3 and k6 slots are left empty.
                    twoDimension = "MMM={'k1':'','k2':'" + bill_order.QrCodeUrl + "','k3':'','k4':'" + pro_code + "','k5':'" + bill_order.Logisticsno + "','k6':'','k7':'" + bill_order.LimitTypeCode + "'}";
                }
                prdValue = SetPrdvalue(sysId,prdValue);
                //产品类型
                string proName = service_title;
                if (!string.IsNullOrEmpty(bill_order.ProName))//优先取接口返回的产品类型，没有取外部LIST配置的
                {
                    proName = bill_order.ProName;
                }
                //是否根据拓展打印图标做改变
                if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaochkSFPrintIcon", "") == "true")
                {
                    // The flags are copied into locals so GetFMIcon fills the copies and leaves
                    // bill_order unchanged. A template is looked up only if at least one flag is
                    // non-empty, and an empty lookup result keeps the current template.
                    string new_abflag = bill_order.abFlag;
                    string new_printIcon = bill_order.printIcon;
                    string new_xbflag = bill_order.xbFlag;
                    GetFMIcon(printText,ref new_abflag,ref new_printIcon , ref new_xbflag);
                    if (!string.IsNullOrEmpty(new_abflag) || !string.IsNullOrEmpty(new_printIcon) || !string.IsNullOrEmpty(new_xbflag))
                    {
                        //获取模板
                        string tmpurl = Jalrero.OrderCommon.Common.GetResponse.GetSFIconTemplate(standardValue, new_abflag, new_printIcon, new_xbflag);
                        if (!string.IsNullOrEmpty(tmpurl))
                            cainiaoTemplateURL = tmpurl;
                    }
                }
                // receiverMobile uses ConsigneePhone, which may already be masked, rather than the
                // mobile field. zdyText goes through PrintCommonService.ConvertJsons, while
                // itemInfo and the other non-receiver values are inserted as they are.
                printStr = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + cainiaoTemplateURL + "\",\"data\":{" + addData + "\"syscode\":\"\",\"printCount\":\"" + printCount + "\",\"printTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"showNum\":\"" + shownum + "\",\"proCode\":\"" + pro_code + "\",\"COD\":\"" + codStr + "\",\"codingMapping\":\"" + bill_order.CodingMapping + "\",\"sfqrCode\":\"" + twoDimension + "\",\"codingMappingOut\":\"" + bill_order.CodingMappingOut + "\",\"service\":\"" + service + "\",\"productNum\":\"" + bill_order.Nums.ToString() + "\",\"weight\":\"" + bill_order.Weight.ToString() + "\",\"totalPrice\":\"" + bill_order.Payment.ToString() + "\",\"payType\":\"" + payType + "\",\"ShortAddress\":\"" + bill_order.ShortAddress + "\",\"receiverName\":\"" + JsonText(receiver.OrderReceivername) + "\",\"receiverMobile\":\"" + JsonText(receiver.ConsigneePhone.Replace("\\", "")) + "\",\"receiverAddress\":\"" + JsonText(receiverAdd) + "\",\"senderName\":\"" + delivery.DeliveryContact + "\",\"senderMobile\":\"" + delivery.DeleveryPhone + "\",\"senderAddress\":\"" + SenderAdd + "\",\"MD\":\"" + num + "\",\"logisticsNo\":\"" + returnno + "\",\"countRemark\":\"" + countRemark + "\",\"itemInfo\":\"" + prdValue + "\",\"printNo\":\"" + prdPage + "\",\"zdyText\":\"" + PrintCommonService.ConvertJsons(printText) + "\",\"proName\":\"" + proName + "\"}}]}";
            }
            else
            {
                //临时处理只是首先匹配\n有换行的情况
                prdValue = SetPrdvalue(sysId,prdValue);
                // deliveryTime joins the delivery time and delivery range with no separator.
                // monthCode, cardNo, codPrice, insureValue and packagePrice are empty unless the
                // payment-type or service branches above set them.
                printStr = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + cainiaoTemplateURL + "\",\"data\":{" + addData + "\"serviceTitle\":\"" + service_title + "\",\"eValue\":\"" + eValue + "\",\"showNum\":\"" + shownum + "\",\"serviceContent\":\"" + serviceType + "\",\"codValue\":\"" + codValue + "\",\"cardNo\":\"" + cardno + "\",\"codPrice\":\"" + codPrice + "\",\"service\":\"" + service + "\",\"insureValue\":\"" + insureValue + "\",\"packagePrice\":\"" + pkfee + "\",\"deliveryTime\":\"" + delivery_time + delivery_range + "\",\"payType\":\"" + payType + "\",\"monthCode\":\"" + monthCode + "\",\"ShortAddress\":\"" + bill_order.ShortAddress + "\",\"receiverName\":\"" + JsonText(receiver.OrderReceivername) + "\",\"receiverMobile\":\"" + JsonText(receiver.ConsigneePhone.Replace("\\", "")) + "\",\"receiverAddress\":\"" + JsonText(receiverAdd) + "\",\"senderName\":\"" + delivery.DeliveryContact + "\",\"senderMobile\":\"" + delivery.DeleveryPhone + "\",\"senderAddress\":\"" + SenderAdd + "\",\"MD\":\"" + num + "\",\"logisticsNo\":\"" + returnno + "\",\"printTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"countRemark\":\"" + countRemark + "\",\"itemInfo\":\"" + prdValue + "\",\"zdyText\":\"" + printText + "\",\"tradeTime\":\"" + tradeTime + "\",\"printNo\":\"" + prdPage + "\"}}]}";
            }

            return printStr;
        }

        /// <summary>
        /// Changes prdvalue only when sysid is 42. It matches the two-character text backslash-n
        /// rather than a real newline, and replaces every occurrence with "/". For example, the
        /// text A\nB becomes "A/B", and text without that sequence comes back unchanged.
        /// </summary>
        private string SetPrdvalue(int sysid,string prdvalue)
        {
            var prdvalue_c = prdvalue;
            if (sysid == 42)
            {
                // Splitting into two or more pieces is the same as the sequence appearing at least
                // once.
                if (prdvalue.Split(new[] { @"\n" }, StringSplitOptions.None).Length >= 2)
                {
                    prdvalue_c = prdvalue.Replace(@"\n", "/");
                }
            }
            return prdvalue_c;
        }
        #endregion

        #region 底单-菜鸟模板
        /// <summary>
        /// 底单-菜鸟模板
        /// </summary>
        public string GetBottomAppendJson(Bill_orders bill_order, ReceiverDetailViewEntity receiver, DeliveryDetailViewEntity delivery, int sysId, string printType, string printText, Boolean isSN, string countRemark, string prdValue, string tradeTime, string prdPage, string ewm, string ewmRemark, string serviceType, string transferDesc)
        {
            // One fixed template is used for every bottom-copy label.
            string cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/isv/226931/1";

            //收货地址
            string receiverAdd = receiver.Province.Trim() + receiver.City.Trim() + receiver.Area.Trim() + receiver.OrderReceiverstreetaddress;
            //发货地址
            string SenderAdd = delivery.DeliveryProvince + delivery.DeliveryCity + delivery.DeliveryDistrict + delivery.DeliveryStreetaddress;

            // An unset Logisticsprinttime formats with year 0001, and that case is printed as an
            // empty time. Any real print time is printed in the fixed format.
            string time = bill_order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : bill_order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
            string packagecode = string.Empty;
            // Commas are trimmed from both ends of KcSaleCheckCode, and the result is sent in the
            // PackageCenterName field.
            if (!string.IsNullOrEmpty(bill_order.KcSaleCheckCode))
                packagecode = bill_order.KcSaleCheckCode.Trim(',');

            string printStr = string.Empty;
            // shippingTitle is always "标准快递". The receiver number comes from ConsigneePhone only,
            // with no fallback to the mobile.
            printStr = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + cainiaoTemplateURL + "\",\"data\":" + "{\"serviceContent\":\"" + serviceType + "\",\"shippingTitle\":\"标准快递\",\"ShortAddress\":\"" + bill_order.ShortAddress + "\",\"PackageCenterName\":\"" + packagecode + "\",\"packCenterCode\":\"" + bill_order.PackageCenterCode + "\",\"receiverName\":\"" + JsonText(receiver.OrderReceivername) + "\",\"receiverMobile\":\"" + JsonText(receiver.ConsigneePhone.Replace("\\", "")) + "\",\"receiverAddress\":\"" + JsonText(receiverAdd) + "\",\"senderName\":\"" + delivery.DeliveryContact + "\",\"senderMobile\":\"" + delivery.DeleveryPhone + "\",\"senderAddress\":\"" + SenderAdd + "\",\"waybillCode\":\"" + bill_order.Logisticsno + "\",\"time\":\"" + time + "\",\"countRemark\":\"" + countRemark + "\",\"itemInfo\":\"" + prdValue + "\",\"printNo\":\"" + prdPage + "\"}}]}";
            return printStr;
        }
        #endregion

        #region 菜鸟模板
        /// <summary>
        /// 菜鸟模板
        /// </summary>
        public string GetCaiNiaoAppendJson(Bill_orders bill_order, ReceiverDetailViewEntity receiver, DeliveryDetailViewEntity delivery, int sysId, string printType, string printText,  string countRemark, string prdValue, string tradeTime, string prdPage, string ewm, string ewmRemark, string serviceType, string cpCode, string pageType, string encyptValue, string routeCode,string printText2,string prdTime, int orderProductCounts)
        {
            // Only ThreePLTiming equal to 1 switches the service fragment to the PROMISED-DELIVERY
            // form with the order's EsDate.
            bool isThreePl = false;
            string cainiaoTemplateURL = string.Empty, smallTmpUrl = string.Empty, tmp_url = string.Empty, prestr = string.Empty;
            if (bill_order.ThreePLTiming == 1)
            {
                isThreePl = true;
            }
            // The caller's serviceType argument is discarded and replaced with the fragment
            // GetService builds from config.
            serviceType = GetService(cpCode, bill_order.ShippingService, isThreePl, bill_order.EsDate);
            // Fills both template addresses through ref. The main template may still be replaced
            // by the one-part, fallback, POSTB, paging and adaptive rules below, which run in that
            // order.
            PrintCommonService.GetTemplateUrl(cpCode, sysId, ref smallTmpUrl, ref cainiaoTemplateURL);
            // The font setting defaults to "Small" here. Its value later decides the paging
            // thresholds and the adaptive override as well as the one-part template.
            string DYYlFont = ConfigData.GetUserConfig("AppConfig", "IsvContentFont", "IsvContentFont", "Small");
            if (pageType == "firstPage")
            {
                if (cpCode == "FW")//丰网
                {
                    if (DYYlFont == "Small")
                        cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/507502/5";
                    else if (DYYlFont == "Middle")
                        cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/507110/2";
                    else if (DYYlFont == "Big")
                        cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/508406/2";
                    else
                        cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/507502/5";
                }
                else
                {
                    // These addresses come from user config, so they can be empty. An empty result
                    // is caught by the fallback just below.
                    if (DYYlFont == "Small")
                        cainiaoTemplateURL = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "IsvYlUrl", "");
                    else if (DYYlFont == "Middle")
                        cainiaoTemplateURL = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "IsvMiddleYLUrl", "");
                    else if (DYYlFont == "Big")
                        cainiaoTemplateURL = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "IsvBigYLUrl", "");
                    else
                        cainiaoTemplateURL = ConfigData.GetUserConfig("AppConfig", "IsvUrl", "IsvYlUrl", "");
                }
            }
            //拼多多一联单模板没有申请自己的模板，现在使用通用的模板【测试用】
            if (string.IsNullOrEmpty(cainiaoTemplateURL))
            {
                // The fallback applies whenever no earlier step produced a template, including a
                // two-part page where GetTemplateUrl returned nothing.
                if (pageType == "firstPage")
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/289203/4";
                else
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/isv/60185/45";
            }
            // For POSTB one-part labels, when PostBFirstPrint is "false" (the default), all custom
            // text is folded into prdValue. The pieces are joined with ";" in the order custom
            // text 1, custom text 2, trade time, page number. For example, an empty prdValue with
            // printText "X" and tradeTime "T" becomes "X;T".
            if (cpCode == "POSTB")
            {
                string isfirstpag = ConfigData.GetUserConfig("AppConfig", "PostBFirstPrint", "PostBFirstPrintValue", "false");
                if (pageType == "firstPage" && isfirstpag == "false")
                {
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/379356/1";//一联单不打印相关商品信息 拼自定义区
                    if (!string.IsNullOrEmpty(printText))//自定义1
                    {
                        if (!string.IsNullOrEmpty(prdValue))//商品信息
                        {
                            prdValue = prdValue + ";" + printText;
                        }
                        else
                        {
                            prdValue += printText;
                        }
                    }
                    if (!string.IsNullOrEmpty(printText2))//自定义2
                    {
                        if (!string.IsNullOrEmpty(prdValue))//商品信息
                        {
                            prdValue = prdValue + ";" + printText2;
                        }
                        else
                        {
                            prdValue += printText2;
                        }
                    }
                    if (!string.IsNullOrEmpty(tradeTime))//交易时间
                    {
                        if (!string.IsNullOrEmpty(prdValue))//商品信息
                        {
                            prdValue = prdValue + ";" + tradeTime;
                        }
                        else
                        {
                            prdValue += tradeTime;
                        }
                    }
                    if (!string.IsNullOrEmpty(prdPage))//页码
                    {
                        if (!string.IsNullOrEmpty(prdValue))//商品信息
                        {
                            prdValue = prdValue + ";" + prdPage;
                        }
                        else
                        {
                            prdValue += prdPage;
                        }
                    }
                    // The literal backslash-n markers are removed so the folded text prints on one
                    // line in the fixed one-part template.
                    prdValue = prdValue.Replace(@"\n", "");
                }
            }

            //判断prdValue是否满足换页条件，条件使用\n或者长度判断，满足条件使用换页模板
            if (PrintCommonService.GetIsPaging(sysId))
            {
                // The length count leaves out the literal backslash-n markers, so only visible
                // characters count toward the limits.
                int prdvaluelen = prdValue.Replace(@"\n", "").Length;
                if (DYYlFont == "Small")
                {
                    int maxLines = 6;
                    if (pageType == "firstPage")
                        maxLines = 5;
                    if (prdValue.Split(new[] { @"\n" }, StringSplitOptions.None).Length > maxLines || prdvaluelen >= 130)//超过130个字符 菜鸟会报50008这个错误
                        cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/303282/10";
                }
                else if (DYYlFont == "Middle")
                {
                    int maxLines = 4;
                    if (pageType == "firstPage")
                        maxLines = 3;
                    if (prdValue.Split(new[] { @"\n" }, StringSplitOptions.None).Length > maxLines || prdvaluelen >= 64)
                        cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/303282/10";
                }
                else if (DYYlFont == "Big")
                {
                    int maxLines = 3;
                    if (pageType == "firstPage")
                        maxLines = 2;
                    if (prdValue.Split(new[] { @"\n" }, StringSplitOptions.None).Length > maxLines || prdvaluelen >= 40)
                        cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/303282/10";
                }
                else
                {
                    int maxLines = 3;
                    if (pageType == "firstPage")
                        maxLines = 2;
                    if (prdValue.Split(new[] { @"\n" }, StringSplitOptions.None).Length > maxLines || prdvaluelen >= 40)
                        cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/303282/10";
                }
                // The check compares template text, so a paging template already chosen by an
                // earlier step also triggers it. In that layout "|" separators become literal line
                // markers.
                if (cainiaoTemplateURL == "http://cloudprint.cainiao.com/template/standard/303282/10")
                    prdValue = prdValue.Replace("|", @"\n");
            }
            //自定义打印元素字体自适应 
            if (DYYlFont == "Adaptive")
            {
                if (cpCode == "FW")//丰网
                {
                    if (pageType == "firstPage")
                        cainiaoTemplateURL = "http://pdd.printtemplates.example/template/菜鸟一联丰网自定义区自适应字体.xml";
                    else
                        cainiaoTemplateURL = "http://pdd.printtemplates.example/template/菜鸟二联丰网自定义区自适应字体.xml";
                }
                else
                {
                    if (pageType == "firstPage")
                        cainiaoTemplateURL = "http://pdd.printtemplates.example/template/菜鸟一联自定义区自适应字体.xml";
                    else
                        cainiaoTemplateURL = "http://pdd.printtemplates.example/template/菜鸟二联自定义区自适应字体.xml";
                }
            }
            // This address belongs to the encrypted standard-label part, which is separate from
            // the custom-area template chosen above.
            tmp_url = PrintCommonService.tmsTemplateUrlGet(cpCode, pageType, bill_order);
            // A missing EncryptedData is filled from the split-encrypted lookup by waybill number
            // and written back to bill_order with Signature and Ver. If the lookup returns null,
            // all three fields stay as they were.
            if (string.IsNullOrEmpty(bill_order.EncryptedData))
            {
                var splitinfo = _cnService.GetSplitEncryptedData(bill_order.Logisticsno);
                if (splitinfo != null)
                {
                    bill_order.EncryptedData = splitinfo.EncryptedData;
                    bill_order.Signature = splitinfo.Signature;
                    bill_order.Ver = splitinfo.Ver;
                }
            }

            // The document has two contents. The first is the encrypted waybill part with the
            // sender address in addData. The second is the custom-area part with the item text and
            // custom fields.
            prestr = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"encrypted\":true,\"encryptedData\":\"" + bill_order.EncryptedData + "\",\"signature\":\"" + bill_order.Signature + "\",\"templateURL\":\"" + tmp_url + "\",\"ver\":\"" + bill_order.Ver + "\",\"addData\":{\"sender\":{\"address\":{\"city\":\"" + delivery.DeliveryCity + "\",\"detail\":\"" + delivery.DeliveryStreetaddress + "\",\"district\":\"" + delivery.DeliveryDistrict + "\",\"province\":\"" + delivery.DeliveryProvince + "\"},\"name\":\"" + delivery.DeliveryContact + "\",\"mobile\":\"" + delivery.DeleveryPhone + "\"}}},{\"templateURL\":\"" + cainiaoTemplateURL + "\",\"data\":{\"countRemark\":\"" + countRemark + "\",\"zdyContent\":\"" + prdValue + "\",\"zdyText\":\"" + printText + "\",\"zdyText1\":\"" + printText2 + "\",\"tradeTime\":\"" + tradeTime + "\",\"printNo\":\"" + prdPage + "\",\"printTime\":\"" + prdTime + "\",\"ewm\":\"" + ewm + "\",\"ewmRemark\":\"" + ewmRemark + "\"}}]}";
            return prestr;
        }
        #endregion

        #region 拼多多自定义区模板
        /// <summary>
        /// 拼多多自定义区模板
        /// </summary>
        public string GetPddDzmdAppendJson(Bill_orders bill_order, ReceiverDetailViewEntity receiver, DeliveryDetailViewEntity delivery, string cpCode, string prdValue, string tradeTime, string prdPage, string countRemark, string countRemarkWater, string printText2, string printText, string ewm, string ewmRemark, string pageType, string encyptValue,string standardValue)
        {
            string cainiaoTemplateURL = string.Empty, pddTemplateURL = string.Empty, smallTmpUrl = string.Empty;
            string line_code = string.Empty;
            if (string.IsNullOrEmpty(bill_order.RouteCode))
                line_code = bill_order.KcSaleCheckInCode;
            else
                line_code = bill_order.RouteCode;

            // The first comma-separated part becomes PackageCenterCode and the second, if present,
            // becomes PackageCenterName, written back to bill_order. For example, "C1,N1" sets
            // code C1 and name N1.
            if (!string.IsNullOrEmpty(bill_order.KcSaleCheckCode))
            {
                string[] packagecode = bill_order.KcSaleCheckCode.Split(',');
                if (packagecode.Length > 0)
                {
                    bill_order.PackageCenterCode = packagecode[0];
                }
                if (packagecode.Length >= 2)
                {
                    bill_order.PackageCenterName = packagecode[1];
                }
            }

            // The config key is cpCode, "_", pageType, "_pddTempalteUrlValue". The default is
            // empty, which leaves the first content without a template.
            pddTemplateURL = ConfigData.GetUserConfig("AppConfig", "pddTempalteUrl", cpCode + "_" + pageType + "_pddTempalteUrlValue", "");

            Sys_shop mshop = ShopData.GetShopById(bill_order.PrintedShopId);
            string app_key = string.Empty;
            if (mshop != null)
                app_key = mshop.UserId.ToString();

            string listvalue = string.Empty;
            // Whether a QR value was supplied selects the QR or non-QR variant of the custom-area
            // template.
            if (!string.IsNullOrEmpty(ewm))
            {
                listvalue = PrintCommonService.GetPddZdyTemplateUrl(true, pageType, bill_order.Logisticsprinttmpname, standardValue);
            }
            else
            {
                listvalue = PrintCommonService.GetPddZdyTemplateUrl(false, pageType, bill_order.Logisticsprinttmpname, standardValue);
            }
            if (string.IsNullOrEmpty(bill_order.EncryptedData))
            {
                var splitinfo = _cnService.GetSplitEncryptedData(bill_order.Logisticsno);
                if (splitinfo != null)
                {
                    bill_order.EncryptedData = splitinfo.EncryptedData;
                    bill_order.Signature = splitinfo.Signature;
                    bill_order.Ver = splitinfo.Ver;
                }
            }

            // Here real line breaks (Environment.NewLine) become "|". This differs from the
            // literal backslash-n handling used by the other builders.
            if (bill_order.Logisticscompany.Contains("丰网") == true)
            {
                prdValue = prdValue.Replace(Environment.NewLine, "|");
            }

            string printStr = string.Empty;
            // zdyText is filled from printText2 and zdyText1 from printText, the reverse of
            // GetCaiNiaoAppendJson. userdata goes through PrintCommonService.ConvertJsons, and
            // both custom texts go through GetConvertStr.
            printStr = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"encrypted\":true,\"encryptedData\":\"" + bill_order.EncryptedData + "\",\"signature\":\"" + bill_order.Signature + "\",\"templateURL\":\"" + pddTemplateURL + "\",\"ver\":\"" + bill_order.Ver + "\",\"addData\":{\"sender\":{\"address\":{\"city\":\"" + delivery.DeliveryCity + "\",\"detail\":\"" + delivery.DeliveryStreetaddress + "\",\"district\":\"" + delivery.DeliveryDistrict + "\",\"province\":\"" + delivery.DeliveryProvince + "\"},\"name\":\"" + delivery.DeliveryContact + "\",\"mobile\":\"" + delivery.DeleveryPhone + "\"}}},{\"templateURL\":\"" + listvalue + "\",\"data\": {\"userdata\": \"" + PrintCommonService.ConvertJsons(prdValue) + "\",\"tradetimedata\":\"" + tradeTime + "\",\"pagedata\":\"" + prdPage + "\",\"countRemark\":\"" + countRemark + "\",\"WNumber\":\"" + countRemarkWater + "\",\"zdyText\":\"" + PrintCommonService.GetConvertStr(printText2) + "\",\"zdyText1\":\"" + PrintCommonService.GetConvertStr(printText) + "\",\"ewm\":\"" + ewm + "\",\"ewmRemark\":\"" + ewmRemark + "\"}}]}";
            return printStr;
        }
        #endregion

        #region 小胖自定义区模板
        /// <summary>
        /// 小胖自定义区模板
        /// </summary>
        public string GetXPAppendJson(Bill_orders bill_order, string items)
        {
            // One fixed template is used, and nothing in the output depends on page type.
            string cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/305027/5";
            string codingMappingOut = string.Empty;
            // The lane code is "S-" followed by the full KcSaleCheckCode. It stays empty when that
            // code is empty.
            if (!string.IsNullOrEmpty(bill_order.KcSaleCheckCode))
                codingMappingOut = "S-" + bill_order.KcSaleCheckCode;

            string phone = string.Empty;
            if (!string.IsNullOrEmpty(bill_order.Receiverphone))
                phone = bill_order.Receiverphone;
            else
                phone = bill_order.Receivermobile;
            phone = bill_order.XPPhone;//地址信息中手机号跟数据库不一致，故采用自己的写法

            string printStr = string.Empty;
            // Several order fields are sent under other names: ShortAddress as firstMileName,
            // Signature as lastMileName, PackageCenterCode as goodsToDeclare, EncryptedData as
            // wareHouseId, PackageCenterName as wareHouseAddress and KcSaleCheckInCode as
            // serviceCode. items is inserted unescaped.
            printStr = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + cainiaoTemplateURL + "\",\"data\":" + "{\"shopeeOrderId\":\"" + bill_order.Ordercode + "\",\"shopeeExpressNo\":\"" + bill_order.Logisticsno + "\",\"firstMileName\":\"" + bill_order.ShortAddress + "\",\"lastMileName\":\"" + bill_order.Signature + "\",\"goodsToDeclare\":\"" + bill_order.PackageCenterCode + "\",\"laneCode\":\"" + codingMappingOut + "\",\"fullName\":\"" + JsonText(bill_order.XPName) + "\",\"fullAddress\":\"" + JsonText(bill_order.Receiverdistrict + bill_order.XPFullAddress) + "\",\"fullTel\":\"" + JsonText(phone) + "\",\"wareHouseId\":\"" + bill_order.EncryptedData + "\",\"wareHouseAddress\":\"" + bill_order.PackageCenterName + "\",\"items\":\"" + items + "\",\"serviceCode\":\"" + bill_order.KcSaleCheckInCode + "\"}}]}";
            return printStr;
        }
        #endregion

        #region Shopee退货途终面单模板
        /// <summary>
        /// Shopee退货途终面单模板
        /// </summary>
        public string GetTHDAppendJson(Bill_orders bill_order)
        {
            string cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/326317/1";

            string printStr = string.Empty;
            // The table rows are literal text inside the string, so only Ordercode and Logisticsno
            // change from one call to the next.
            printStr = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + cainiaoTemplateURL + "\",\"data\":" + "{\"shopeeOrderId\":\"" + bill_order.Ordercode + "\",\"tabletest\": [{ \"lineNo\": \"1\", \"productImg\": \"\", \"productName\": \"测试商品1\", \"productSellProperty\": \"黑色\",\"productOrderCode\":\"123456\",\"productNums\":\"2\"},{ \"lineNo\": \"2\", \"productImg\": \"\", \"productName\": \"测试商品2\", \"productSellProperty\": \"红色\",\"productOrderCode\":\"654321\",\"productNums\":\"1\"}]}}]}";
            return printStr;
        }
        #endregion

        #region 快递鸟获取服务类型
        /// <summary>
        /// Reads system config entries separated by ";", each in the form type_title_code, and
        /// returns the title of the first entry whose type equals expType. For example,
        /// "1_A_P1;2_B_P2" with expType "2" returns "B" and sets proCode "P2". A matched entry
        /// needs at least three "_" parts, or the indexing throws.
        /// </summary>
        public string GetKdnServiceTitle(string cpCode, string expType,ref string proCode)
        {
            string returnValue = string.Empty;
            // proCode is cleared first, so a caller always gets an empty code when cpCode is not
            // "SF" or no entry matches.
            proCode = string.Empty;
            if (cpCode == "SF")//顺丰
            {
                string expService = ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "ServiceTitle", "");
                string[] tempArr = expService.Split(';');
                foreach (string str in tempArr)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        string[] tempArr2 = str.Split('_');
                        if (expType == tempArr2[0])
                        {
                            returnValue = tempArr2[1];
                            proCode = tempArr2[2];
                            break;
                        }
                    }
                }
            }
            return returnValue;
        }
        #endregion
        /// <summary>
        /// 是否是预约派送
        /// </summary>
        /// <param name="cpCode">公司代码</param>
        /// <param name="shippingService">shippingService</param>
        public string GetService(string cpCode, string shippingService, bool isThreePl, string esTime)
        {
            string serviceStr = string.Empty;
            string servieceRY = string.Empty;
            // The result is a bare JSON member, "services":{…}, meant to be placed inside a larger
            // object, not a complete document.
            serviceStr = serviceStr + "\"services\":{";
            // The per-carrier setting is a "_"-separated list of label:value pairs. For cpCode
            // "SF", "保价金额:500_付款方式:月结" produces "SVC-INSURE" with value 500, then a comma, then
            // "PAYMENT-TYPE" with MONTHLY.
            string deliveryService = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cpCode + "ServiceType", "");
            string[] arrService = null;
            if (!string.IsNullOrEmpty(deliveryService))
            {
                arrService = deliveryService.Split('_');
            }
            if (arrService != null && arrService.Length > 0)
            {
                foreach (string str in arrService)
                {
                    // The value is everything after the first ":". A pair without a colon gives
                    // IndexOf -1, so the whole pair becomes the value.
                    string strValue = str.Substring(str.IndexOf(":") + 1, str.Length - (str.IndexOf(":") + 1));
                    if (cpCode == "SF")//顺丰
                    {
                        if (str.Contains("代收货款") && strValue != "0")
                        {
                            // Amount-style services are skipped when the value is exactly "0", so
                            // a zero setting prints nothing.
                            servieceRY = servieceRY + "\"SVC-COD\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                        else if (str.Contains("时效服务"))
                        {
                            string valueTime = string.Empty;
                            // A timing label with no mapping leaves valueTime empty, but the
                            // TIMED-DELIVERY member is still added with an empty value.
                            if (strValue == "顺丰即日")
                                valueTime = "TODAY";
                            else if (strValue == "顺丰次晨")
                                valueTime = "NEXT-MORNING";
                            else if (strValue == "顺丰次日")
                                valueTime = "NEXT-DAY";
                            else if (strValue == "顺丰隔日")
                                valueTime = "SEVERAL-DAYS";

                            // A comma is inserted only when a member already exists, which keeps
                            // the object valid no matter which pair comes first.
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"TIMED-DELIVERY\":{" + "\"value\": \"" + valueTime + "\"" + "}";
                            else
                                servieceRY = servieceRY + "\"TIMED-DELIVERY\":{" + "\"value\": \"" + valueTime + "\"" + "}";

                        }
                        else if (str.Contains("付款方式"))
                        {
                            string valueTime = string.Empty;
                            // "到付" is checked before "月结". A value containing neither still adds
                            // PAYMENT-TYPE with an empty value.
                            if (strValue.Contains("到付"))
                                valueTime = "RECEIVER-PAY";
                            else if (strValue.Contains("月结"))
                                valueTime = "MONTHLY";

                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"PAYMENT-TYPE\":{" + "\"value\": \"" + valueTime + "\"" + "}";
                            else
                                servieceRY = servieceRY + "\"PAYMENT-TYPE\":{" + "\"value\": \"" + valueTime + "\"" + "}";

                        }
                        else if (str.Contains("保价金额") && strValue != "0")
                        {
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"SVC-INSURE\":{" + "\"value\": \"" + strValue + "\"" + "}";
                            else
                                servieceRY = servieceRY + "\"SVC-INSURE\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                    }
                    else if (cpCode == "YTO")//圆通
                    {
                        if (str.Contains("代收货款") && strValue != "0")
                        {
                            servieceRY = servieceRY + "\"SVC-COD\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                    }
                    else if (cpCode == "DBKD")//德邦
                    {
                        if (str.Contains("重包入户"))
                        {
                            servieceRY = servieceRY + "\"DELIVERY-HEAVY\":{}";
                        }
                    }
                    else if (cpCode == "ZTO")//中通
                    {
                        if (str.Contains("优先选"))
                        {
                            servieceRY = servieceRY + "\"SVC-PRIOR-DELIVERY\":{}";
                        }
                        else if (str.Contains("VIP专享"))
                        {
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"SVC-VIP\":{}";
                            else
                                servieceRY = servieceRY + "\"SVC-VIP\":{}";
                        }
                        else if (str.Contains("代收货款") && strValue != "0")
                        {
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"SVC-COD\":{" + "\"value\": \"" + strValue + "\"" + "}";
                            else
                                servieceRY = servieceRY + "\"SVC-COD\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                    }
                    else if (cpCode == "STO")
                    {
                        //这里对申通服务赋值的时候要注意 必须以 "SVC-" 打头,并且给模板所需传值单位应为分 服务没有说明参数的就空着
                        if (str.Contains("保价金额") && strValue != "0")
                        {
                            servieceRY = servieceRY + "\"SVC-INSURE\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                        else if (str.Contains("到付金额") && strValue != "0")
                        {
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"SVC-RECEIVER-PAY\":{" + "\"value\": \"" + strValue + "\"" + "}";
                            else
                                servieceRY = servieceRY + "\"SVC-RECEIVER-PAY\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                        else if (str.Contains("生鲜件"))
                        {
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"SVC-FRESH\":{}";
                            else
                                servieceRY = servieceRY + "\"SVC-FRESH\":{}";
                        }
                    }
                    else if (cpCode == "HTKY")
                    {
                        if (str.Contains("保价金额") && strValue != "0")
                        {
                            servieceRY = servieceRY + "\"SVC-INSURE\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                        else if (str.Contains("到付金额") && strValue != "0")
                        {
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"SVC-RECEIVER-PAY\":{" + "\"value\": \"" + strValue + "\"" + "}";
                            else
                                servieceRY = servieceRY + "\"SVC-RECEIVER-PAY\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                        else if (str.Contains("代收金额") && strValue != "0")
                        {
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"SVC-COD\":{" + "\"value\": \"" + strValue + "\"" + "}";
                            else
                                servieceRY = servieceRY + "\"SVC-COD\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                    }
                    else if (cpCode == "YUNDA")
                    {
                        if (str.Contains("保价金额") && strValue != "0")
                        {
                            servieceRY = servieceRY + "\"SVC-INSURE\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                    }
                    else if (cpCode == "EMS")
                    {
                        if (str.Contains("到付金额") && strValue != "0")
                        {
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + ",\"SVC-RECEIVER-PAY\":{" + "\"value\": \"" + strValue + "\"" + "}";
                            else
                                servieceRY = servieceRY + "\"SVC-RECEIVER-PAY\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                        else if (str.Contains("代收金额") && strValue != "0")
                        {
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"SVC-COD\":{" + "\"value\": \"" + strValue + "\"" + "}";
                            else
                                servieceRY = servieceRY + "\"SVC-COD\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                    }
                    else if (cpCode == "UC")
                    {
                        if (str.Contains("保价金额") && strValue != "0")
                        {
                            servieceRY = servieceRY + "\"SVC-INSURE\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                        else if (str.Contains("到付金额") && strValue != "0")
                        {
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"SVC-RECEIVER-PAY\":{" + "\"value\": \"" + strValue + "\"" + "}";
                            else
                                servieceRY = servieceRY + "\"SVC-RECEIVER-PAY\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                        else if (str.Contains("代收金额") && strValue != "0")
                        {
                            if (!string.IsNullOrEmpty(servieceRY))
                                servieceRY = servieceRY + "," + "\"SVC-COD\":{" + "\"value\": \"" + strValue + "\"" + "}";
                            else
                                servieceRY = servieceRY + "\"SVC-COD\":{" + "\"value\": \"" + strValue + "\"" + "}";
                        }
                    }
                }
            }
            // A promise member is always added, so the services object is never empty. The 3PL
            // form carries esTime and the other form carries shippingService, with a comma only
            // when earlier members exist.
            if (!string.IsNullOrEmpty(servieceRY))
            {
                if (isThreePl)
                    servieceRY += ",\"PROMISED-DELIVERY\":{\"value\":\"" + esTime + "\"}";
                else
                    servieceRY += ",\"SVC-PROMISE-DELIVERY\":{\"promise-type\":\"" + shippingService + "\"}";
            }
            else
            {
                if (isThreePl)
                    servieceRY += "\"PROMISED-DELIVERY\":{\"value\":\"" + esTime + "\"}";
                else
                    servieceRY += "\"SVC-PROMISE-DELIVERY\":{\"promise-type\":\"" + shippingService + "\"}";
            }
            // Closes the braces opened at the start. For a carrier with no configured pairs and no
            // 3PL timing, the result is "services":{"SVC-PROMISE-DELIVERY":{"promise-type":"…"}}.
            serviceStr = serviceStr + servieceRY + "}";

            return serviceStr;
        }

        //转换模板*号处理
        private string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            // Keeps the first startLen and last endLen characters and replaces the middle with
            // specialChar. For example, "13812345678" with 3 and 4 becomes "138****5678". Values
            // that already contain "*" are left as they are, so masking twice changes nothing.
            try
            {
                if (!string.IsNullOrEmpty(value) && !value.Contains("*"))
                {
                    if (value.Length > 1)
                    {
                        // When the value is shorter than startLen plus endLen, the difference is
                        // negative and the value is left unmasked. An exact fit masks nothing
                        // because the middle is empty.
                        int exceptionLength = value.Length - startLen - endLen;
                        if (exceptionLength >= 0)
                        {
                            string exvalue = value.Substring(startLen, exceptionLength);
                            string tmpstr = string.Empty;
                            for (int j = 0; j < exvalue.Length; j++)
                            {
                                tmpstr += specialChar.ToString();
                            }
                            if (exvalue.Length > 0)
                            {
                                // Only the middle part at startLen is masked.
                                value = value.Substring(0, startLen) + tmpstr + value.Substring(startLen + exvalue.Length);
                            }
                        }
                    }
                    else
                    {
                        // A one-character value is not masked; an asterisk is appended after it
                        // instead.
                        value += '*';
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the value is returned as it stood before the
                // failure.
                Log.WriteLog("转换字符*失败，原因：" + ex);
            }
            // Single quotes are removed from every returned value, masked or not.
            return value.Replace("'", "");
        }

        //文本写入JSON字符串值时转义
        private static string JsonText(string value)
        {
            // A null value becomes empty, so callers can concatenate the result directly.
            if (value == null)
                return string.Empty;
            string quoted = JsonConvert.ToString(value);
            // JsonConvert.ToString returns a quoted, escaped JSON string literal, and the outer
            // quotes are dropped so the result fits between the quotes already in the template
            // string. For example, the text a"b becomes a\"b.
            return quoted.Substring(1, quoted.Length - 2);
        }

        /// <summary>
        /// 是否需要菜鸟丰网模板图标
        /// </summary>
        private static void GetFMIcon(string printText,ref string abFlag,ref string printIcon,ref string xbFlag)
        {
            //先判断获取到的路由码是否包含，如果不包含再判断是否是A  B  C区域(即不包含"/特惠晚",abflag取路由码首个中文)
            //避免和网点配置的冲突
            if(abFlag.Contains("A"))
            {
                // A route code containing A, B or E, checked in that order, is reduced to that
                // single letter. Any other value is kept and may be filled from config below.
                abFlag = "A";
            }
            else if (abFlag.Contains("B"))
            {
                abFlag = "B";
            }
            else if (abFlag.Contains("E"))
            {
                abFlag = "E";
            }
            //获取
            if (string.IsNullOrEmpty(printText))
                return;
            //获取配置文件顺丰模板图标
            var printIconConfig = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "FMIcon", "");
            // Config entries are separated by ";" and have the form routeText_key:value,key:value.
            // An entry matches when its route part contains printText. Every matching entry is
            // read, but a flag is set only while it is still empty, so the normalised route code
            // and the earliest matching entry win.
            if (!string.IsNullOrEmpty(printIconConfig))
            {
                var printIconsConfigList = printIconConfig.Split(';');
                foreach (var item in printIconsConfigList)
                {
                    // A matched entry without a "_" part would fail on the index below, so every
                    // entry needs at least one "_".
                    var cnitem = item.Split('_')[0];
                    if (cnitem.Contains(printText))//路由码匹配
                    {
                        if (!string.IsNullOrEmpty(item.Split('_')[1]))//属性内容
                        {
                            var items = item.Split('_')[1].Split(',');
                            foreach (var itemn in items)
                            {
                                // Only the keys abFlag, printIcon and xbFlag are recognised; any
                                // other key in an entry is ignored.
                                if (itemn.Split(':')[0].ToString() == "abFlag")//abFlag图标
                                {
                                    if (string.IsNullOrEmpty(abFlag))
                                        abFlag = itemn.Split(':')[1].ToString();
                                }
                                else if (itemn.Split(':')[0].ToString() == "printIcon")//printIcon图标
                                {
                                    if (string.IsNullOrEmpty(printIcon))
                                        printIcon = itemn.Split(':')[1].ToString();
                                }
                                else if (itemn.Split(':')[0].ToString() == "xbFlag")//xbFlag图标
                                {
                                    if (string.IsNullOrEmpty(xbFlag))
                                        xbFlag = itemn.Split(':')[1].ToString();
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 京东获取模板地址
        /// </summary>
        public static void GetJDURL(int sys_shipTemplateId, string cpCode, ShowImageView ShowImageView, ref string tempUrl, ref string zdyUrl)
        {
            //获取菜鸟普通模板地址
            tempUrl = ConfigData.GetUserConfig("AppConfig", "JDPrintTemplate", sys_shipTemplateId.ToString() + "JDPrintTemplateValue", "");
            //获取菜鸟自定义模板地址
            var pageType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", sys_shipTemplateId.ToString() + "CaiNiaoPrintPageValue", "secondPage");
            // An empty or unknown font setting selects the small-size templates in every branch
            // below.
            var DYYlFont = ConfigData.GetUserConfig("AppConfig", "IsvContentFont", "IsvContentFont", "");
            // The page type is read from per-template config with "secondPage" as the default, and
            // is recorded on the view for its caller.
            ShowImageView.pageType = pageType;
            // The comparison upper-cases cpCode, so "jd" also matches. This carrier always uses
            // middle-size templates whatever the font setting.
            if (cpCode.ToUpper() == "JD")//京东
            {
                ShowImageView.isJd = true;
                if (pageType == "secondPage")
                {
                    zdyUrl = "http://pdd.printtemplates.example/JDtemplate/京东快递二联中号.txt";
                }
                else
                {
                    zdyUrl = "http://pdd.printtemplates.example/JDtemplate/京东快递一联中号.txt";
                }
            }
            else
            {
                ShowImageView.isJd = false;
                if (pageType == "secondPage")
                {
                    // Only the second page has separate "UC"/"EMS" templates; on the first page
                    // these carriers share the common set.
                    if (cpCode == "UC" || cpCode == "EMS")
                    {
                        if (DYYlFont == "Big")
                            zdyUrl = "http://pdd.printtemplates.example/JDtemplate/优速无界二联大号.txt";
                        else if (DYYlFont == "Middle")
                            zdyUrl = "http://pdd.printtemplates.example/JDtemplate/优速无界二联中号.txt";
                        else
                            zdyUrl = "http://pdd.printtemplates.example/JDtemplate/优速无界二联小号.txt";
                    }
                    else
                    {
                        if (DYYlFont == "Big")
                            zdyUrl = "http://pdd.printtemplates.example/JDtemplate/京东无界二联大号.txt";
                        else if (DYYlFont == "Middle")
                            zdyUrl = "http://pdd.printtemplates.example/JDtemplate/京东无界二联中号.txt";
                        else
                            zdyUrl = "http://pdd.printtemplates.example/JDtemplate/京东无界二联小号.txt";
                    }
                }
                else
                {
                    if (DYYlFont == "Big")
                        zdyUrl = "http://pdd.printtemplates.example/JDtemplate/京东无界一联大号.txt";
                    else if (DYYlFont == "Middle")
                        zdyUrl = "http://pdd.printtemplates.example/JDtemplate/京东无界一联中号.txt";
                    else
                        zdyUrl = "http://pdd.printtemplates.example/JDtemplate/京东无界一联小号.txt";
                }
            }
        }
        #region 抖音新订单面单
        /// <summary>
        /// 抖音新订单面单
        /// </summary>
        public string GetMELLEDORAppendJsonByCN(Bill_orders bill_order, ReceiverDetailViewEntity receiver, DeliveryDetailViewEntity delivery, string pageType, Dictionary<string, string> dicService, string productCount, string zdyItemInfo, string printText, string tradeTime, string pageIndex)
        {
            string printStr = string.Empty, listvalue = string.Empty;
            // Only "secondPage" selects the two-part template; every other value, including null,
            // gets the one-part one.
            if (pageType == "secondPage")
            {
                listvalue = "http://cloudprint.cainiao.com/template/standard/437991/2";
            }
            else
            {
                listvalue = "http://cloudprint.cainiao.com/template/standard/437995/1";
            }
            string receiverPhone = string.Empty;
            if (string.IsNullOrEmpty(receiver.ConsigneeMobile))
            {
                receiverPhone = receiver.ConsigneePhone;
            }
            else
            {
                receiverPhone = receiver.ConsigneeMobile;
            }
            //收货地址
            string receiverAdd = receiver.Province.Trim() + receiver.City.Trim() + receiver.Area.Trim() + receiver.OrderReceiverstreetaddress;
            //发货地址
            string SenderAdd = delivery.DeliveryProvince + delivery.DeliveryCity + delivery.DeliveryDistrict + delivery.DeliveryStreetaddress;

            string amount = string.Empty;
            string amountName = string.Empty;
            string serviceName = "标准快递";
            // Insurance is checked before collection, so when both keys exist only the insured
            // amount is printed. A null or empty dictionary keeps "标准快递" and leaves the amount
            // empty.
            if (dicService != null)
            {
                if (dicService.Count > 0)
                {
                    if (dicService.ContainsKey("SVC-INSURE"))
                    {
                        amount = dicService["SVC-INSURE"];
                        amountName = "保价金额";
                        serviceName = "保价";
                    }
                    else if (dicService.ContainsKey("SVC-COD"))
                    {
                        amount = dicService["SVC-COD"];
                        amountName = "代收金额";
                        serviceName = "代收货款";
                    }
                }
            }
            printStr = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + listvalue + "\",\"data\":{\"serviceName\":\"" + serviceName + "\",\"amountName\":\"" + amountName + "\",\"amount\":\"" + amount + "\",\"sort_code\":\"" + bill_order.KcSaleCheckInCode + "\",\"shortAddress\":\"" + bill_order.ShortAddress + "\",\"packageCenterName\":\"" + bill_order.PackageCenterName + "\",\"packCenterCode\":\"" + bill_order.PackageCenterCode + "\",\"extraResp\":\"" + bill_order.ExtraResp + "\",\"receiverName\":\"" + JsonText(receiver.OrderReceivername) + "\",\"receiverMobile\":\"" + JsonText(receiverPhone.Replace("\\", "")) + "\",\"receiverAddress\":\"" + JsonText(receiverAdd) + "\",\"senderName\":\"" + delivery.DeliveryContact + "\",\"senderMobile\":\"" + delivery.DeleveryPhone + "\",\"senderAddress\":\"" + SenderAdd + "\",\"logisticsNo\":\"" + bill_order.Logisticsno + "\",\"printTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"productCount\":\"" + productCount + "\",\"itemInfo\":\"" + zdyItemInfo + "\",\"zdyText\":\"" + printText + "\",\"tradeTime\":\"" + tradeTime + "\",\"printNo\":\"" + pageIndex + "\"}}]}";
            return printStr;
        }
        public string GetMELLEDORAppendJsonByDY(string cpCode, Bill_orders bill_order, DeliveryDetailViewEntity delivery, int sys_shipTemplateId, string countRemark, string zdyContent, string tradeTime, string pageIndex)
        {
            string cainiaoTemplateURL = string.Empty, printStr = string.Empty;
            string pageType = string.Empty;
            // The encrypted-label template is looked up by the shipping-template id, with an empty
            // default.
            string tmpurl = ConfigData.GetUserConfig("AppConfig", "DYPrintTemplate", sys_shipTemplateId.ToString() + "DYPrintTemplateValue", "");
            //获取菜鸟自定义模板地址
            pageType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", sys_shipTemplateId.ToString() + "CaiNiaoPrintPageValue", "secondPage");
            string isDYLargeFont = ConfigData.GetUserConfig("AppConfig", "IsvContentFont", "IsvContentFont", "Small");
            // Both custom texts come from config keyed by the template id, not from the printText
            // argument.
            string zdyText = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", sys_shipTemplateId.ToString() + "PrintText", "");//自定义区文本1
            string zdyText2 = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", sys_shipTemplateId.ToString() + "PrintText2", "");//自定义区文本2

            // The shop is looked up by id first, then among shops of system 50 whose Appkey equals
            // the id as text. If neither lookup finds one, the failure is logged and an empty
            // string is returned, which callers must treat as no print job.
            Sys_shop shopmodel = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(bill_order.PrintedShopId);
            if (shopmodel == null)
            {
                shopmodel = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new int[] { 50 }).FirstOrDefault(p => p.Appkey == DataConvert.ToString(bill_order.PrintedShopId));
                if (shopmodel == null)//丰网issp接口会插入Appkey
                {
                    var noShopMs = "取号店铺信息为空";
                    Log.WriteLog(noShopMs);
                    return "";
                }
            }

            // The params value is built from the shop's decrypted Authcode and the current
            // timestamp, and is sent in the first content.
            string key = Jalrero.OrderCommon.Common.CommonHelper.GetParams("YOUR_APP_ID", "YOUR_APP_SECRET", RijndaelCrypt.DecryptTo(shopmodel.Authcode), Jalrero.OrderCommon.Common.CommonHelper.Timestamp);

            string dyTradeTime = tradeTime;
            // cpCode "fengwang" is checked before pageType, so its templates are used on both page
            // types. Its real line breaks become "|".
            if (cpCode == "fengwang")//丰网
            {
                zdyContent = zdyContent.Replace(Environment.NewLine, "|");
                if (isDYLargeFont == "Big")
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/464808/1";
                else if (isDYLargeFont == "Middle")
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/465606/1";
                else if (isDYLargeFont == "Adaptive")
                    cainiaoTemplateURL = Uri.EscapeUriString("http://pdd.printtemplates.example/template/抖音丰网自定义区自适应字体.xml");
                else
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/464907/1";
            }
            else if (pageType == "firstPage")
            {
                if (isDYLargeFont == "Big")
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/444517/1";
                else if (isDYLargeFont == "Middle")
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/443414/1";
                else if (isDYLargeFont == "Adaptive")
                    cainiaoTemplateURL = Uri.EscapeUriString("http://pdd.printtemplates.example/template/抖音一联自定义区自适应字体.xml");
                else
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/443816/1";
            }
            else
            {
                if (isDYLargeFont == "Big")
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/444908/1";
                else if (isDYLargeFont == "Middle")
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/443615/1";
                else if (isDYLargeFont == "Adaptive")
                    cainiaoTemplateURL = Uri.EscapeUriString("http://pdd.printtemplates.example/template/抖音二联自定义区自适应字体.xml");
                else
                    cainiaoTemplateURL = "http://cloudprint.cainiao.com/template/standard/444810/1";
            }
            // The first content carries params, signature, encrypted data and the sender with a
            // fixed country code CHN, and sets printlogo to true. The second content carries the
            // custom-area data. Only the escaping done above applies; every other value is
            // inserted exactly as given.
            printStr = "{\"documentID\": \"" + bill_order.Logisticsno + "\",\"contents\": [{\"params\": \"" + key + "\",\"signature\": \"" + bill_order.Signature + "\",\"encryptedData\": \"" + bill_order.EncryptedData + "\",\"templateURL\": \"" + tmpurl + "\",\"addData\": {\"senderInfo\": {\"address\": {\"cityName\": \"" + delivery.DeliveryCity + "\",\"countryCode\": \"CHN\",\"detailAddress\": \"" + delivery.DeliveryStreetaddress + "\",\"districtName\":\"" + delivery.DeliveryDistrict + "\",\"provinceName\": \"" + delivery.DeliveryProvince + "\"},\"contact\": {\"mobile\": \"" + delivery.DeleveryPhone + "\",\"name\": \"" + delivery.DeliveryContact + "\"}}},\"config\": {\"printlogo\": true}}, {\"data\": {\"countRemark\":\"" + countRemark + "\",\"zdyContent\":\"" + zdyContent + "\",\"zdyText\":\"" + zdyText + "\",\"zdyText1\":\"" + zdyText2 + "\",\"dyTradeTime\":\"" + dyTradeTime + "\",\"printNo\":\"" + pageIndex + "\"},\"templateURL\": \"" + cainiaoTemplateURL + "\"}]}";
            return printStr;
        }
        #endregion
    }
}
