/*
 * Turns payment-type codes into display labels and back. The first three methods share one
 * numbering from 1 to 11 that matches PayTypeEnum's named members. GetPayAccountTypeByTypeValue
 * uses a separate numbering. Unmatched input gives an empty string, or 0 for the name-to-number
 * lookup.
 */
using System;

namespace jalrero.YZOrderPrint.DbEntity.Enum {

    public class PayTypeGetter {
        /// <summary>
        /// Aliases that share a value, such as AliPay or Cash, hit the same case as ALIPAY or
        /// CODPAY. OpenAccount through Other (12–16) and any undefined cast fall through to "".
        /// </summary>
        public static string GetOrderStateByEnum(PayTypeEnum PayType) {
            switch (PayType) {
                case PayTypeEnum.WEIXIN:
                    return "微信安全支付";
                case PayTypeEnum.ALIPAY:
                    return "支付宝支付";
                case PayTypeEnum.BAIDUPAY:
                    return "百度钱包支付";
                case PayTypeEnum.BANKCARDPAY:
                    return "银行卡支付";
                case PayTypeEnum.BULKPURCHASE:
                    return "来自分销商的采购";
                case PayTypeEnum.CODPAY:
                    return "货到付款";
                case PayTypeEnum.COUPONPAY:
                    return "优惠券/码全额抵扣";
                case PayTypeEnum.PEERPAY:
                    return "代付";
                case PayTypeEnum.PRESENTTAKE:
                    return "直接领取赠品";
                case PayTypeEnum.WEIXIN_DAIXIAO:
                    return "微信代销支付";
                    case  PayTypeEnum.ECARD:
                    return "有赞E卡通支付";
            }
            return "";
        }

        /// <summary>
        /// Keyed by the raw int, so passing (int)PayTypeEnum.BAIDUPAY, which is 6, gives the same
        /// label as the enum overload. A value outside 1–11 returns "".
        /// </summary>
        public static string GetOrderStateNameByValue(int payTypeValue) {
            switch (payTypeValue) {
                case 1:
                    return "微信安全支付";
                case 2:
                    return "支付宝支付";
                case 3:
                    return "银行卡支付";
                case 4:
                    return "代付";
                case 5:
                    return "货到付款";
                case 6:
                    return "百度钱包支付";
                case 7:
                    return "直接领取赠品";
                case 8:
                    return "优惠券/码全额抵扣";
                case 9:
                    return "来自分销商的采购";
                case 10:
                    return "微信代销支付";
                case 11:
                    return "有赞E卡通支付";
            }
            return "";
        }

        /// <summary>
        /// C# string switches match exactly and are case sensitive, so "weixin" or a null name
        /// returns 0. No PayTypeEnum member has the value 0.
        /// </summary>
        public static int GetOrderStateNumByName(string PayTypeName) {
            switch (PayTypeName) {
                case "WEIXIN":
                    return 1;
                case "ALIPAY":
                    return 2;
                case "BANKCARDPAY":
                    return 3;
                case "PEERPAY":
                    return 4;
                case "CODPAY":
                    return 5;
                case "BAIDUPAY":
                    return 6;
                case "PRESENTTAKE":
                    return 7;
                case "COUPONPAY":
                    return 8;
                case "BULKPURCHASE":
                    return 9;
                case "WEIXIN_DAIXIAO":
                    return 10;
                case "ECARD":
                    return 11;
            }
            return 0;
        }

        /// <summary>
        /// This numbering differs from the one above. For example, 5 and 9 give different labels
        /// here than in GetOrderStateNameByValue. Both 2 and 3 give the same label, as does 103.
        /// Any value not listed returns "".
        /// </summary>
        public static string GetPayAccountTypeByTypeValue(int type) {
            switch (type) {
                case 1:
                    return "微信自有支付";
                case 2:
                case 3:
                    return "支付宝支付";
                case 5:
                    return "财付通";
                case 7:
                    return "代付";
                case 8:
                    return "联动优势";
                case 9:
                    return "货到付款";
                case 10:
                    return "微信代销支付";
                case 20:
                    return "微信红包支付";
                case 24:
                    return "易宝支付";
                case 27:
                    return "qq支付";
                case 28:
                    return "有赞E卡支付";
                case 29:
                    return "微信条码";
                case 30:
                    return "支付宝条码";
                case 33:
                    return "礼品卡支付";
                case 35:
                    return "会员余额";
                case 36:
                    return "信用卡银联支付";
                case 37:
                    return "储蓄卡银联支付";
                case 40:
                    return "分期支付";
                case 72:
                    return "微信扫码二维码支付";
                case 102:
                    return "微信支付";
                case 103:
                    return "支付宝支付";
                case 115:
                    return "有赞零钱支付";
            }
            return "";
        }
    }
}
