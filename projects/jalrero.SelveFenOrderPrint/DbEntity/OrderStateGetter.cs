/*
 * Translates order states between three forms: OrderStateEnum members, their int values and the
 * text state codes handled by GetOrderStateByState(string). The enum and int methods return the
 * same six Chinese list labels, while the text method folds several codes into one enum value. To
 * turn a text code into a label, convert it to an int with the string overload and then pass that
 * int to the int overload.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public class OrderStateGetter
    {
        /// <summary>
        /// Unlisted enum values, including any value cast from an out-of-range int, fall to the
        /// default and give an empty string.
        /// </summary>
        public static string GetOrderStateByEnum(OrderStateEnum orderState)
        {
            switch (orderState)
            {
                case OrderStateEnum.pay:
                    {
                        return "待发货订单";
                    }
                case OrderStateEnum.unpay:
                    {
                        return "待付款订单";
                    }
                case OrderStateEnum.ship:
                    {
                        return "已发货订单";
                    }
                case OrderStateEnum.refunding:
                    {
                        return "退款中订单";
                    }
                case OrderStateEnum.finish:
                    {
                        return "交易成功订单";
                    }
                case OrderStateEnum.close:
                    {
                        return "已关闭订单";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        public static string GetOrderStateByState(int  orderState)
        {
            switch (orderState)
            {
                // The cases are the enum members cast to int, so this switch follows whatever
                // numbers OrderStateEnum assigns and stays in step with GetOrderStateByEnum.
                case (int)OrderStateEnum.pay:
                    {
                        return "待发货订单";
                    }
                case (int)OrderStateEnum.unpay:
                    {
                        return "待付款订单";
                    }
                case (int)OrderStateEnum.ship:
                    {
                        return "已发货订单";
                    }
                case (int)OrderStateEnum.refunding:
                    {
                        return "退款中订单";
                    }
                case (int)OrderStateEnum.finish:
                    {
                        return "交易成功订单";
                    }
                case (int)OrderStateEnum.close:
                    {
                        return "已关闭订单";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "Pay" falls to -1. A null string also reaches
        /// the default and returns -1.
        /// </summary>
        public static int GetOrderStateByState(string orderState)
        {
            switch (orderState)
            {
                case "pay":
                    {
                        return (int)OrderStateEnum.pay;
                    }
                // Several codes collapse into one value: "pay" and "split_deliver" both become
                // pay, the four refunding codes become refunding, and "accept" and "finish" both
                // become finish.
                case "split_deliver":
                    {
                        return (int)OrderStateEnum.pay;
                    }
                case "unpay":
                    {
                        return (int)OrderStateEnum.unpay;
                    }
                case "ship":
                    {
                        return (int)OrderStateEnum.ship;
                    }
                case "unship_refunding":
                    {
                        return (int)OrderStateEnum.refunding;
                    }
                // For example, "shiped_refunding" returns (int)OrderStateEnum.refunding, which the
                // int overload turns into "退款中订单" (refunding orders).
                case "shiped_refunding":
                    {
                        return (int)OrderStateEnum.refunding;
                    }
                case "accept_refunding":
                    {
                        return (int)OrderStateEnum.refunding;
                    }
                case "refunding":
                    {
                        return (int)OrderStateEnum.refunding;
                    }
                case "accept":
                    {
                        return (int)OrderStateEnum.finish;
                    }
                case "finish":
                    {
                        return (int)OrderStateEnum.finish;
                    }
                case "close":
                    {
                        return (int)OrderStateEnum.close;
                    }
                // -1 marks an unknown code. Passing it to the int overload gives an empty string
                // unless some OrderStateEnum member equals -1.
                default:
                    {
                        return -1;
                    }
            }
        }
    }
}
