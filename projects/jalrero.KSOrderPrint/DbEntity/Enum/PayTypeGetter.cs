/*
 * Maps payment type values to Chinese descriptions, once from a PayTypeEnum and once from a raw
 * int; both methods hold the same four cases and return an empty string for anything else.
 */
using System;

namespace jalrero.KSOrderPrint.DbEntity.Enum
{
  public  class PayTypeGetter
    {
      public static string GetOrderStateByEnum(PayTypeEnum PayType)
      {
          switch (PayType)
          {
              case PayTypeEnum.UNIFY:
                  return "统一交易流程";
              case PayTypeEnum.STEPPAY:
                  return "分阶段交易";
              case PayTypeEnum.COD:
                  return "货到付款交易";
              case PayTypeEnum.CERTIFICATE:
                  return "信用凭证支付交易";
              default:
                  return "";
          }
      }

      public static string GetOrderStateNameByValue(int payTypeValue)
      {
          // The int is cast without a range check, so 8 gives "货到付款交易" while 5 has no member,
          // falls to default and returns "".
          switch ((PayTypeEnum)payTypeValue)
          {
              case PayTypeEnum.UNIFY:
                  return "统一交易流程";
              case PayTypeEnum.STEPPAY:
                  return "分阶段交易";
              case PayTypeEnum.COD:
                  return "货到付款交易";
              case PayTypeEnum.CERTIFICATE:
                  return "信用凭证支付交易";
              default:
                  return "";
          }
      }
    }
}
