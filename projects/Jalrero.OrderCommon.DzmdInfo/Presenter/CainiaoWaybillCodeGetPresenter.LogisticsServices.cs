/*
 * Builds the "logistics_services" JSON member that lists value-added delivery options for a
 * waybill request, choosing what to add from the carrier code it is given. For four codes it reads
 * fixed per-carrier settings from the user config's AppConfig/TBService section. For any other
 * code it reads one underscore-separated "label:value" list from the CaiNiaoPrint section. Each
 * enabled option adds one "KEY":{...} entry. The method keeps no state: every call rereads the
 * config and returns a new string, which the caller splices into a larger JSON body because it is
 * a bare key-value pair with no outer braces.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Tool;
using jalrero.DbEntity;
using jalrero.Controls;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class OrderPrintByCaiNiaoPresenter
    {

        /// <summary>
        /// Returns the string "\"logistics_services\":{...}" with zero or more entries inside the
        /// braces. It builds the text by concatenation, so values are inserted exactly as stored in
        /// config. For example, cpCode "SURE" with only the delivery-type setting "A" yields
        /// "\"logistics_services\":{\"SVC-DELIVERY-TYPE\":{\"value\": \"A\"}}". The price argument
        /// is read only as the fallback insured amount.
        /// </summary>
        public string GetService(string cpCode, decimal price)
        {
            // result holds the opening key and, later, the closing brace. tmp collects the entries
            // in between, so the wrapper is written once whichever branch runs.
            string result = string.Empty;
            string tmp = string.Empty;
            // This opens the object, and the closing brace is appended at the end. When no setting
            // matches, the method returns "\"logistics_services\":{}".
            result += "\"logistics_services\":{";
            // Carrier codes are compared exactly and case-sensitively. Only one of these branches
            // runs per call.
            if (cpCode == "SURE")
            {
                //顺丰速运
                string DeliveryTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", "SURETBServiceDeliveryTypeValue");
                // Every key in this branch uses the literal prefix "SURE". The later fixed
                // branches instead build their keys from the remapped cpCode.
                string PaymentTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", "SURETBServicePaymentTypeValue");
                string SInsureValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", "SURETBServiceSInsureValue");
                string SInsureCheckedValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", "SURETBServiceSInsureCheckedValue");
                string TransPortTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", "SURETBServiceTransPortTypeValue");
                string DeliveryReceiptValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", "SURETBServiceDeliveryReceiptValue");
                // Each option is appended only when its setting is non-empty. The first option
                // written here has no leading comma, and each later option in this branch starts
                // with one.
                if (!string.IsNullOrEmpty(DeliveryTypeValue))
                {
                    tmp += "\"SVC-DELIVERY-TYPE\":{\"value\": \"" + DeliveryTypeValue + "\"}";
                }
                if (!string.IsNullOrEmpty(PaymentTypeValue))
                {
                    tmp += ",\"PAYMENT-TYPE\":{\"value\": \"" + PaymentTypeValue + "\"}";
                }
                if (!string.IsNullOrEmpty(TransPortTypeValue))
                {
                    tmp += ",\"SVC-TRANSPORT-TYPE\":{\"value\": \"" + TransPortTypeValue + "\"}";
                }
                if (!string.IsNullOrEmpty(DeliveryReceiptValue))
                {
                    tmp += ",\"SVC-DELIVERY-RECEIPT\":{\"value\": \"" + DeliveryReceiptValue + "\"}";
                }
                // Insurance is turned on only by the exact lowercase text "true". Values such as
                // "True" or "1" leave it off.
                if (!string.IsNullOrEmpty(SInsureCheckedValue) && SInsureCheckedValue == "true")
                {
                    if (!string.IsNullOrEmpty(SInsureValue))
                    {
                        tmp += ",\"SVC-INSURE\":{\"value\": \"" + SInsureValue + "\"}";
                    }
                    else
                    {
                        // When insurance is checked but no amount is configured, the caller's
                        // price is used. The decimal is concatenated in its default string form,
                        // so 128.5m becomes "128.5" under a culture that uses a dot.
                        tmp += ",\"SVC-INSURE\":{\"value\": \"" + price + "\"}";
                    }
                }
            }
            else if (cpCode == "CN7000001021040")
            {
                // cpCode is reassigned here only so the config key names below begin with "YDKY".
                // It is a by-value parameter, so the caller's variable is unchanged.
                cpCode = "YDKY";
                string YDKYDeliveryTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryTypeValue");
                string YDKYPaymentTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServicePaymentTypeValue");
                string YDKYSInsureValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureValue");
                string YDKYSInsureCheckedValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureCheckedValue");
                string YDKYProductTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceProductTypeValue");
                // Keys in this branch carry the YDKY segment. SVC-INSURE keeps the shared name
                // used by the other carriers.
                if (!string.IsNullOrEmpty(YDKYDeliveryTypeValue))
                {
                    tmp += "\"SVC-YDKY-DELIVERY-TYPE\":{\"value\": \"" + YDKYDeliveryTypeValue + "\"}";
                }
                if (!string.IsNullOrEmpty(YDKYPaymentTypeValue))
                {
                    tmp += ",\"SVC-YDKY-PAYMENT-TYPE\":{\"value\": \"" + YDKYPaymentTypeValue + "\"}";
                }
                if (!string.IsNullOrEmpty(YDKYProductTypeValue))
                {
                    tmp += ",\"SVC-YDKY-PRODUCT-TYPE\":{\"value\": \"" + YDKYProductTypeValue + "\"}";
                }
                // This follows the same insurance rule as the other fixed branches: the exact text
                // "true" enables it, the configured amount is preferred, and price is the
                // fallback.
                if (!string.IsNullOrEmpty(YDKYSInsureCheckedValue) && YDKYSInsureCheckedValue == "true")
                {
                    if (!string.IsNullOrEmpty(YDKYSInsureValue))
                    {
                        tmp += ",\"SVC-INSURE\":{\"value\": \"" + YDKYSInsureValue + "\"}";
                    }
                    else
                    {
                        tmp += ",\"SVC-INSURE\":{\"value\": \"" + price + "\"}";
                    }
                }
                // These two entries are added on every call for this code, after the configurable
                // ones. Their values are fixed and are not read from config.
                tmp += ",\"SVC-YDKY-BIZ-TYPE\":{\"value\": \"ECOMMERCE\"}";

                tmp += ",\"SVC-YDKY-DELIVERY-RECEIPT\":{\"value\": \"SIGNED\"}";
            }
            else if (cpCode == "CN7000001009020")
            {
                
                // The code is remapped to "DBKY" in the same way, and that prefix selects this
                // branch's config keys.
                cpCode = "DBKY";
              
                string DeliveryTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryTypeValue");
                string PaymentTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServicePaymentTypeValue");
                string SInsureValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureValue");
                string SInsureCheckedValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureCheckedValue");
                string TransPortTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTransPortTypeValue");
                string DeliveryReceiptValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryReceiptValue");
                // This flag gates the whole cash-on-delivery block. The four detail settings are
                // read only when the flag is "true".
                string CashOnDeliveryValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryValue");
                if (!string.IsNullOrEmpty(DeliveryTypeValue))
                {
                    // In this branch the delivery, payment and transport keys have no SVC- prefix,
                    // while the receipt and insurance keys keep it.
                    tmp += "\"DELIVERY-TYPE\":{\"value\": \"" + DeliveryTypeValue + "\"}";
                }
                if (!string.IsNullOrEmpty(PaymentTypeValue))
                {
                    tmp += ",\"PAYMENT-TYPE\":{\"value\": \"" + PaymentTypeValue + "\"}";
                }
                if (!string.IsNullOrEmpty(TransPortTypeValue))
                {
                    tmp += ",\"TRANSPORT-TYPE\":{\"value\": \"" + TransPortTypeValue + "\"}";
                }
                if (!string.IsNullOrEmpty(DeliveryReceiptValue))
                {
                    tmp += ",\"SVC-DELIVERY-RECEIPT\":{\"value\": \"" + DeliveryReceiptValue + "\"}";
                }
                if (!string.IsNullOrEmpty(SInsureCheckedValue) && SInsureCheckedValue == "true")
                {
                    if (!string.IsNullOrEmpty(SInsureValue))
                    {
                        tmp += ",\"SVC-INSURE\":{\"value\": \"" + SInsureValue + "\"}";
                    }
                    else
                    {
                        tmp += ",\"SVC-INSURE\":{\"value\": \"" + price + "\"}";
                    }
                }
                // Cash on delivery is added only when the flag is exactly "true". Its price, name,
                // account and refund-type settings are read only then.
                if (!string.IsNullOrEmpty(CashOnDeliveryValue) && CashOnDeliveryValue == "true")
                {
                    string CashOnDeliveryPriceValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryPriceValue");
                    string CashOnDeliveryNameValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryNameValue");
                    string CashOnDeliveryAccountValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryAccountValue");
                    string CashOnDeliveryRefundTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryRefundTypeValue");
                    // The SVC-COD object carries four fields, and each is inserted verbatim even
                    // if empty. For example, an empty account setting produces "account":"" rather
                    // than omitting the field.
                    tmp += ",\"SVC-COD\":{\"value\": \"" + CashOnDeliveryPriceValue + "\",\"name\":\"" + CashOnDeliveryNameValue + "\",\"account\":\"" + CashOnDeliveryAccountValue + "\",\"refunds\":\"" + CashOnDeliveryRefundTypeValue + "\"}";
                }
            }
            else if (cpCode == "CN7000001000869")
            {
                // The code is remapped to "ANKY", and that prefix forms the config key names read
                // in this branch.
                cpCode = "ANKY";
                //安能物流
                string DeliveryTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryTypeValue");
                string PaymentTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServicePaymentTypeValue");
                string ProductTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceProductTypeValue");
                string SInsureValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureValue");
                string SInsureCheckedValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureCheckedValue");
                if (!string.IsNullOrEmpty(DeliveryTypeValue))
                {
                    // These keys use the ANE56 segment. Insurance follows the same
                    // checked/amount/price rule as the other fixed branches.
                    tmp += "\"SVC-ANE56-DELIVERY-TYPE\":{\"value\": \"" + DeliveryTypeValue + "\"}";
                }
                if (!string.IsNullOrEmpty(PaymentTypeValue))
                {
                    tmp += ",\"SVC-ANE56-PAYMENT-TYPE\":{\"value\": \"" + PaymentTypeValue + "\"}";
                }
                if (!string.IsNullOrEmpty(ProductTypeValue))
                {
                    tmp += ",\"SVC-ANE56-PRODUCT-TYPE\":{\"value\": \"" + ProductTypeValue + "\"}";
                }
                if (!string.IsNullOrEmpty(SInsureCheckedValue) && SInsureCheckedValue == "true")
                {
                    if (!string.IsNullOrEmpty(SInsureValue))
                    {
                        tmp += ",\"SVC-INSURE\":{\"value\": \"" + SInsureValue + "\"}";
                    }
                    else
                    {
                        tmp += ",\"SVC-INSURE\":{\"value\": \"" + price + "\"}";
                    }
                }
            }
            else
            {
                // For all other codes, one setting named cpCode + "ServiceType" holds a list of
                // "label:value" items joined by '_'. An example is "代收货款:100_保价金额:0".
                string Services = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cpCode + "ServiceType");
                string[] ddServices = null;
                // When the setting is empty, ddServices stays null, the loop is skipped, and the
                // result is the empty braces.
                if (!string.IsNullOrEmpty(Services))
                {
                    ddServices = Services.Split('_');
                }
                // Split returns at least one element for a non-empty string, so the loop runs
                // whenever the setting has text.
                if (ddServices != null && ddServices.Length > 0)
                {
                    foreach (string item in ddServices)
                    {
                        // value is everything after the first colon, so "保价金额:2000" gives "2000"
                        // and "a:b:c" gives "b:c". With no colon, IndexOf returns -1, the start
                        // becomes 0 and the length becomes the whole item, so value is the entire
                        // item.
                        string value = item.Substring(item.IndexOf(":") + 1, (item.Length - (item.IndexOf(":") + 1)));
                        //顺丰速运
                        if (cpCode == "SF")
                        {
                            // Labels are matched with Contains on the whole item, value included.
                            // A value of exactly "0" means the service is not wanted. Something
                            // like "0.00" does not match and is still written.
                            if (item.Contains("代收货款") && value != "0")
                            {
                                tmp += "\"SVC-COD\":{\"value\": \"" + value + "\"}";
                            }
                            else if (item.Contains("时效服务"))
                            {
                                // The label's value is mapped to a fixed API code. Any other value
                                // leaves TIMEDELIVERY empty, and the entry is still appended with
                                // an empty value.
                                string TIMEDELIVERY = string.Empty;
                                if (value == "顺丰即日")
                                {
                                    TIMEDELIVERY = "TODAY";
                                }
                                else if (value == "顺丰次晨")
                                {
                                    TIMEDELIVERY = "NEXT-MORNING";
                                }
                                else if (value == "顺丰次日")
                                {
                                    TIMEDELIVERY = "NEXT-DAY";
                                }
                                else if (value == "顺丰隔日")
                                {
                                    TIMEDELIVERY = "SEVERAL-DAYS";
                                }
                                // The comma is written only when tmp already holds an entry. This
                                // keeps the separators correct whatever order the items come in.
                                if (!string.IsNullOrEmpty(tmp))
                                {
                                    tmp += ",\"TIMED-DELIVERY\":{\"value\": \"" + TIMEDELIVERY + "\"}";
                                }
                                else
                                {
                                    tmp += "\"TIMED-DELIVERY\":{\"value\": \"" + TIMEDELIVERY + "\"}";
                                }
                            }
                            else if (item.Contains("付款方式"))
                            {
                                // The match uses Contains, so any value that includes 到付 becomes
                                // RECEIVER-PAY and any that includes 月结 becomes MONTHLY. When
                                // neither appears, the value is written as an empty string.
                                string PAYMENTTYPE = string.Empty;
                                if (value.Contains("到付"))
                                {
                                    PAYMENTTYPE = "RECEIVER-PAY";
                                }
                                else if (value.Contains("月结"))
                                {
                                    PAYMENTTYPE = "MONTHLY";
                                }
                                if (!string.IsNullOrEmpty(tmp))
                                {
                                    tmp += ",\"PAYMENT-TYPE\":{\"value\": \"" + PAYMENTTYPE + "\"}";
                                }
                                else
                                {
                                    tmp += "\"PAYMENT-TYPE\":{\"value\": \"" + PAYMENTTYPE + "\"}";
                                }
                            }
                            else if (item.Contains("保价金额"))
                            {
                                // Only the exact text "0" suppresses the insurance entry. Any
                                // other value is passed through unchanged as the insured amount.
                                if (value != "0")
                                {
                                    if (!string.IsNullOrEmpty(tmp))
                                    {
                                        tmp += ",\"SVC-INSURE\":{\"value\": \"" + value + "\"}";
                                    }
                                    else
                                    {
                                        tmp += "\"SVC-INSURE\":{\"value\": \"" + value + "\"}";
                                    }
                                }
                            }
                        }
                        // 圆通速递
                        else if (cpCode == "YTO")
                        {
                            // For this code only the cash-on-delivery item is read, and a value of
                            // "0" skips it. Every other item is ignored.
                            if (item.Contains("代收货款"))
                            {
                                if (value != "0")
                                {
                                    tmp += "\"SVC-COD\":{\"value\": \"" + value + "\"}";
                                }
                            }
                        }
                        //德邦快递
                        else if (cpCode == "DBKD")
                        {
                            // This service is a bare flag object with no value. The presence of
                            // the label alone adds it, and the part after the colon is ignored.
                            if (item.Contains("重包入户"))
                            {
                                tmp += "\"DELIVERY-HEAVY\":{}";
                            }
                        }
                        //中通快递
                        else if (cpCode == "ZTO")
                        {
                            // The first two labels are flags whose value part is ignored. The
                            // cash-on-delivery label needs a value other than "0".
                            if (item.Contains("优先选"))
                            {
                                tmp += "\"SVC-PRIOR-DELIVERY\":{}";
                            }
                            else if (item.Contains("VIP专享"))
                            {
                                if (!string.IsNullOrEmpty(tmp))
                                {
                                    tmp += ",\"SVC-VIP\":{}";
                                }
                                else
                                {
                                    tmp += "\"SVC-VIP\":{}";
                                }
                            }
                            else if (item.Contains("代收货款"))
                            {
                                if (value != "0")
                                {
                                    if (!string.IsNullOrEmpty(tmp))
                                    {
                                        tmp += ",\"SVC-COD\":{\"value\": \"" + value + "\"}";
                                    }
                                    else
                                    {
                                        tmp += "\"SVC-COD\":{\"value\": \"" + value + "\"}";
                                    }
                                }
                            }
                        }
                        //申通快递
                        else if (cpCode == "STO")
                        {
                            // For this code, insurance and receiver-pay amounts are read. Either
                            // one is skipped when its value is exactly "0".
                            if (item.Contains("保价金额") && value != "0")
                            {
                                tmp += "\"SVC-INSURE\":{\"value\": \"" + value + "\"}";
                            }
                            else if (item.Contains("到付金额"))
                            {
                                if (value != "0")
                                {
                                    if (!string.IsNullOrEmpty(tmp))
                                    {
                                        tmp += ",\"SVC-RECEIVER-PAY\":{\"value\": \"" + value + "\"}";
                                    }
                                    else
                                    {
                                        tmp += "\"SVC-RECEIVER-PAY\":{\"value\": \"" + value + "\"}";
                                    }
                                }
                            }
                        }
                        //汇通快递
                        else if (cpCode == "HTKY")
                        {
                            // This code uses the label 代收金额 for cash on delivery rather than 代收货款.
                            // A list written with the other label adds nothing here.
                            if (item.Contains("保价金额") && value != "0")
                            {
                                tmp += "\"SVC-INSURE\":{\"value\": \"" + value + "\"}";
                            }
                            else if (item.Contains("到付金额") && value != "0")
                            {
                                if (!string.IsNullOrEmpty(tmp))
                                {
                                    tmp += ",\"SVC-RECEIVER-PAY\":{\"value\": \"" + value + "\"}";
                                }
                                else
                                {
                                    tmp += "\"SVC-RECEIVER-PAY\":{\"value\": \"" + value + "\"}";
                                }
                            }
                            else if (item.Contains("代收金额"))
                            {
                                if (value != "0")
                                {
                                    if (!string.IsNullOrEmpty(tmp))
                                    {
                                        tmp += ",\"SVC-COD\":{\"value\": \"" + value + "\"}";
                                    }
                                    else
                                    {
                                        tmp += "\"SVC-COD\":{\"value\": \"" + value + "\"}";
                                    }
                                }
                            }
                        }
                        //韵达快递
                        else if (cpCode == "YUNDA")
                        {
                            // For this code only the insurance amount is read, and a value of "0"
                            // leaves it out.
                            if (item.Contains("保价金额"))
                            {
                                if (value != "0")
                                {
                                    tmp += "\"SVC-INSURE\":{\"value\": \"" + value + "\"}";
                                }
                            }
                        }
                        //EMS
                        else if (cpCode == "EMS")
                        {
                            // Only the receiver-pay and cash-on-delivery amounts are read, each
                            // with the same "0" rule and comma guard.
                            if (item.Contains("到付金额") && value != "0")
                            {
                                if (!string.IsNullOrEmpty(tmp))
                                {
                                    tmp += ",\"SVC-RECEIVER-PAY\":{\"value\": \"" + value + "\"}";
                                }
                                else
                                {
                                    tmp += "\"SVC-RECEIVER-PAY\":{\"value\": \"" + value + "\"}";
                                }
                            }
                            else if (item.Contains("代收金额"))
                            {
                                if (value != "0")
                                {
                                    if (!string.IsNullOrEmpty(tmp))
                                    {
                                        tmp += ",\"SVC-COD\":{\"value\": \"" + value + "\"}";
                                    }
                                    else
                                    {
                                        tmp += "\"SVC-COD\":{\"value\": \"" + value + "\"}";
                                    }
                                }
                            }
                        }
                        //优速物流
                        else if (cpCode == "UC")
                        {
                            // The handling of labels, the "0" rule and the comma guards matches
                            // the HTKY branch above. A code with no branch in this chain still
                            // runs the loop but adds nothing.
                            if (item.Contains("保价金额") && value != "0")
                            {
                                tmp += "\"SVC-INSURE\":{\"value\": \"" + value + "\"}";
                            }
                            else if (item.Contains("到付金额") && value != "0")
                            {
                                if (!string.IsNullOrEmpty(tmp))
                                {
                                    tmp += ",\"SVC-RECEIVER-PAY\":{\"value\": \"" + value + "\"}";
                                }
                                else
                                {
                                    tmp += "\"SVC-RECEIVER-PAY\":{\"value\": \"" + value + "\"}";
                                }
                            }
                            else if (item.Contains("代收金额"))
                            {
                                if (value != "0")
                                {
                                    if (!string.IsNullOrEmpty(tmp))
                                    {
                                        tmp += ",\"SVC-COD\":{\"value\": \"" + value + "\"}";
                                    }
                                    else
                                    {
                                        tmp += "\"SVC-COD\":{\"value\": \"" + value + "\"}";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The collected entries are wrapped and closed here. An empty tmp gives "{}", which
            // keeps the result valid in structure whatever branch ran.
            result += tmp + "}";
            return result;
        }
    }
}
