/*
 * Static lookups that turn rating, order, logistics and delivery-state codes into display labels
 * or into other codes, plus two data holders for express tracking results. Each getter is a switch
 * with a fallback for unknown input: an empty string for ratings and order states, and a fixed
 * label or code elsewhere. OrderStateGetter.GetOrderStateByState and the two mapping methods of
 * LogisticsStateGetter return codes that, once parsed where they are strings, fall in the range
 * the label methods beside them accept. A raw value can therefore be mapped first and then
 * labelled.
 */
using System.Collections;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.PelvaRix.DbEntity 
{
    // 评价等级
    /*
        * 5 5星
        * 4 4星
        * 3 3星
        * 2 2星
        * 1 1星
    */
    public class AppraiseLevelGetter
    {
        /// <summary>
        /// Only levels 1 to 5 get a label; 0, 6 or negative levels return an empty string.
        /// </summary>
        public static string GetAppraiseLevel(int level)
        {
            switch (level)
            {
                case 5:
                    return "5星";
                case 4:
                    return "4星";
                case 3:
                    return "3星";
                case 2:
                    return "2星";
                case 1:
                    return "1星";
            }
            return "";
        }
    }

    // 评价状态
    public class AppraiseStateGetter
    {
        /// <summary>
        /// Any unlisted enum value, including one cast from an integer, returns an empty string.
        /// </summary>
        public static string GetAppraiseStateByEnum(AppraiseStateEnum state)
        {
            switch (state)
            {
                case AppraiseStateEnum.RATE_UNBUYER_UNSELLER:
                    return "双方未评";
                case AppraiseStateEnum.RATE_BUYER:
                    return "买家已评";
                case AppraiseStateEnum.RATE_SELLER:
                    return "卖家已评";
                case AppraiseStateEnum.RATE_BUYER_SELLER:
                    return "双方已评";
            }
            return "";
        }
    }

    // 物流方式
    /*
     * logistics_online 物流在线发货
     * logistics_offline 自己联系物流
     * logistics_nologistics 无需物流
     * 0 自己联系物流
     * 1 无需物流
     * 2 在线发货
     * 3 限时物流
     */
    public class LogisticsTypeGetter
    {
        /// <summary>
        /// Unknown codes fall back to the label for 0, so type 9 shows as 自己联系物流 and its text
        /// cannot be told apart from 0.
        /// </summary>
        public static string GetLogisticsType(int type)
        {
            switch (type)
            {
                case 0:
                    return "自己联系物流";
                case 1:
                    return "无需物流";
                case 2:
                    return "在线发货";
                case 3:
                    return "限时物流";
            }
            return "自己联系物流";
        }
    }

    //订单状态
    public class OrderStateGetter
    {
        /// <summary>
        /// Gives the OrderStateEnum members the same label texts that GetGetOrderStateByState gives
        /// for 0 to 5 and 101; any other member returns an empty string.
        /// </summary>
        public static string GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            switch (orderState)
            {
                case OrderStateEnum.等待付款:
                    return "待付款";
                case OrderStateEnum.等待发货:
                    return "待发货";
                case OrderStateEnum.等待确认收货:
                    return "已发货";
                case OrderStateEnum.交易成功:
                    return "交易成功";
                case OrderStateEnum.交易关闭:
                    return "交易关闭";
                case OrderStateEnum.InRefund:
                    return "退款中";
                case OrderStateEnum.部分发货:
                    return "部分发货";
                
            }
            return "";
        }

        /// <summary>
        /// The integer form of the same labels: 0 to 5 and 101 are mapped, and anything else,
        /// including the -1 from GetOrderStateByState, returns an empty string.
        /// </summary>
        public static string GetGetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case 0:
                    return "待付款";
                case 1:
                    return "待发货";
                case 2:
                    return "已发货";
                case 3:
                    return "交易成功";
                case 4:
                    return "交易关闭";
                case 5:
                    return "退款中";

                case 101:
                    return "部分发货";
            }
            return "";
        }
        /// <summary>
        /// Shifts an incoming state down by one for 1 to 4 and folds 5 to 8 into 5. For example, 3
        /// gives 2, which GetGetOrderStateByState labels 已发货. Anything else, including 0, gives -1.
        /// </summary>
        public static int GetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case 1:
                    return 0;
                case 2:
                    return 1;
                case 3:
                    return 2;
                case 4:
                    return 3;
                case 5:
                case 6:
                case 7:
                case 8:
                    return 5;
            }
            return -1;
        }

    }

    /// <summary>
    /// Holds one tracking result per shop, order and tracking number; MessageList starts null, so a
    /// caller must assign a list before adding to it.
    /// </summary>
    public class ExpressMessageData {

        public int Logisticscompanyid { get; set; }

        public int Shopid { get; set; }

        public string Ordercode { get; set; }

        public string Logisticsno { get; set; }

        public int ExpressUnusualState { get; set; }

        public int ExpressState { get; set; }

        public IList<string> MessageList { get; set; }
    }

    public class LogisticsStateGetter {
        
        /// <summary>
        /// Translates one state code into another, returned as text. 0 gives "-1", 2 gives "0", 4
        /// gives "2" and 201 gives "5", while 1 and 3 keep their value. Unknown input gives "-1",
        /// which GetLogisticsStateByInt labels 无物流信息 once parsed.
        /// </summary>
        public static string GetStateByLogisticState(int state) {
            switch (state) { 
                case 0:
                    return "-1";
                case 1:
                    return "1";
                case 2:
                    return "0";
                case 3:
                    return "3";
                case 201:
                    return "5";
                case 4:
                    return "2";
            }
            return "-1";
        }

        /// <summary>
        /// Labels cover -1 to 8; any value outside that range falls back to the -1 label.
        /// </summary>
        public static string GetLogisticsStateByInt(int state)
        {
            switch (state)
            {
                case -1:
                    return "无物流信息";
                case 0:
                    return "在途1";
                case 1:
                    return "揽件";
                case 2:
                    return "疑难";
                case 3:
                    return "签收";
                case 4:
                    return "退签或异常签收";
                case 5:
                    return "派件";
                case 6:
                    return "退回";
                case 7:
                    return "在途2";
                case 8:
                    return "在途3";
            }
            return "无物流信息";
        }

        /// <summary>
        /// Maps status words to the codes GetLogisticsStateByInt understands, returned as strings,
        /// and several words share a code: ARRIVAL, DEPARTURE and ONROAD all give "0". Matching is
        /// case-sensitive, and an unknown word or a null string also reaches the fallback "0".
        /// </summary>
        public static string GetLogisticsStateByState(string state)
        {
            switch (state)
            {
                case "GOT":
                    return DataConvert.ToString(1);
                case "ARRIVAL":
                    return DataConvert.ToString(0);
                case "DEPARTURE":
                    return DataConvert.ToString(0);
                case "ONROAD":
                    return DataConvert.ToString(0);
                case "SEND":
                    return DataConvert.ToString(5);
                case "SIGN":
                    return DataConvert.ToString(3);
                case "SIGN_ON_BEHALF":
                    return DataConvert.ToString(3);
                case "REJECTION":
                    return DataConvert.ToString(4);
                case "FAIL":
                    return DataConvert.ToString(2);
                case "STAY_IN_WAREHOUSE":
                    return DataConvert.ToString(2);
                case "RETURN":
                    return DataConvert.ToString(6);
                

            }
            return DataConvert.ToString(0);
        }
    }

    public class LogisticsUnusualStateGetter {

        //0 指的是正常状态记录
        //1 指的是问题件（该笔快递找不到或者收件人拒签）
        //2 指的是快递被退回 当点击重发、弃件时，均表示这个件已作废，无论快递公司是否还能查询到数据，我们会认为这个单已经作废，不单独提示物流问题；
        //3 指的是疑难件（已被揽件，但是一段时间没有变化的）
        //物流作废状态	0正常，1问题件，2退回件，3疑难件,4退签或异常签收
        public static string GetLogisticsUnusualStateByInt(int state)
        {
            // Codes 0 to 4 get labels; any other value shows as 正常件, the same as 0.
            switch (state)
            {
                case 0:
                    return "正常件";
                case 1:
                    return "异常件";
                case 2:
                    return "退回件";
                case 3:
                    return "疑难件";
                case 4:
                    return "退签或异常签收";
            }
            return "正常件";
        }
    }

    /// <summary>
    /// A container for one parsed tracking query result, made of public fields with no logic; data
    /// is an untyped ArrayList, so its elements must be cast by whoever reads them.
    /// </summary>
    public class PackageDeliveryInfo
    {
        public string message;  //状态描述 （只有当returnCode为501时才有值）
        public string nu; //快递单号
        public int ischeck; //是否签收
        public string com; //快递公司
        public string updatetime; //数据更新时间
        public int  status;	//200 成功 201 暂无查询结果 400 程序错误 500 系统错误
        public string condition; //对应的结果码
        public int state; //0在途1揽收2疑难3签收4退签5派件6退回
        public ArrayList data;//物流数据

        //构造函数
        public PackageDeliveryInfo() {}
    }
}
