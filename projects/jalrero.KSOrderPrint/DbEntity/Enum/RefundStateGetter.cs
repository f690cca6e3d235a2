/*
 * Turns refund state codes into Chinese text, from either a RefundStateEnum or a raw int cast to
 * it, with the same ten cases in both methods and "" for anything else. The filter aliases in the
 * enum share values with these members, so they yield the base member's text, e.g. 退款中 (10) gives
 * "买家仅退款申请" and 退款关闭 (70) gives "退款失败".
 */
using System;

namespace jalrero.KSOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 退款状态
    /// </summary>
   public  class RefundStateGetter
    {
       /// <summary>
       /// 退款状态
       /// </summary>
       /// <param name="refundState"></param>
       /// <returns></returns>
      public static string GetRefundStateByEnum(RefundStateEnum refundState)
       {
           // Cases name only the base members; adding a case for an alias such as 退款关闭 would
           // repeat the value of 退款失败 and fail to compile.
           switch (refundState)
           {
               case RefundStateEnum.NO_RREFUND:
                   return "无退款";
               case RefundStateEnum.买家仅退款申请:
                   return "买家仅退款申请";
               case RefundStateEnum.买家退货退款申请:
                   return "买家退货退款申请";
               case RefundStateEnum.平台介入买家仅退款申请:
                   return "平台介入买家仅退款申请";
               case RefundStateEnum.平台介入买家退货退款申请:
                   return "平台介入买家退货退款申请";
               case RefundStateEnum.商品回寄信息待买家更新:
                   return "商品回寄信息待买家更新";
               case RefundStateEnum.商品回寄信息待卖家确认:
                   return "商品回寄信息待卖家确认";
               case RefundStateEnum.退款已成功:
                   return "退款已成功";
               case RefundStateEnum.退款已到账:
                   return "退款已到账";
               case RefundStateEnum.退款失败:
                   return "退款失败";
               default:
                   return "";
           }
       }

      /// <summary>
      /// 退款状态
      /// </summary>
      /// <param name="refundState"></param>
      /// <returns></returns>
      public static string GetRefundStateNameByState(int refundState)
       {
           // The cast has no range check: -1 gives "无退款", while 15 matches no member and returns
           // "".
           switch ((RefundStateEnum)refundState)
           {
               case RefundStateEnum.NO_RREFUND:
                   return "无退款";
               case RefundStateEnum.买家仅退款申请:
                   return "买家仅退款申请";
               case RefundStateEnum.买家退货退款申请:
                   return "买家退货退款申请";
               case RefundStateEnum.平台介入买家仅退款申请:
                   return "平台介入买家仅退款申请";
               case RefundStateEnum.平台介入买家退货退款申请:
                   return "平台介入买家退货退款申请";
               case RefundStateEnum.商品回寄信息待买家更新:
                   return "商品回寄信息待买家更新";
               case RefundStateEnum.商品回寄信息待卖家确认:
                   return "商品回寄信息待卖家确认";
               case RefundStateEnum.退款已成功:
                   return "退款已成功";
               case RefundStateEnum.退款已到账:
                   return "退款已到账";
               case RefundStateEnum.退款失败:
                   return "退款失败";
               default:
                   return "";
           }
       }
    }
}
