using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 支付方式
    /// </summary>
     public  enum PayTypeEnum
    {
         /// <summary>
         /// 货到付款
         /// </summary>
         ReceivePay = 1,
         /// <summary>
         /// 邮局汇款
         /// </summary>
         PostOfficePay = 2,
         /// <summary>
         /// 上门自提
         /// </summary>
         SinceTheMention = 3,
         /// <summary>
         /// 线上支付
         /// </summary>
         OnlinePay = 4,
         /// <summary>
         /// 公司转账
         /// </summary>
         CompanyPay = 5,
         /// <summary>
         /// 银行转账
         /// </summary>
         BankPay = 6
    }
}
