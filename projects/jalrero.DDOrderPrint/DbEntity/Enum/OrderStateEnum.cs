// The Dangdang order states that the download keeps with each order (part 252's DownloadOfDDOrderDetailService asks OrdersListGet by them;
// the platform's codes), their names, the order list's state box (OrderListStateEnum) and the seller-note flags; no part of this tool holds
// them, written from the platform's codes as the download saves them and the other order tools' state boxes.
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.DDOrderPrint.DbEntity.Enum
{
    public enum OrderStateEnum
    {
        /// <summary>等待到款</summary>
        WaitPay = 100,
        /// <summary>等待发货</summary>
        WaitSend = 101,
        /// <summary>已发货</summary>
        Sent = 300,
        /// <summary>已送达</summary>
        Arrived = 400,
        /// <summary>交易成功</summary>
        Success = 1000,
        /// <summary>取消</summary>
        Cancel = -100
    }

    /// <summary>
    /// 订单列表的状态框：全部、待发货、待付款、已发货（含已送达）、交易成功、已取消、已作废
    /// </summary>
    public enum OrderListStateEnum
    {
        All = -1,
        WaitSend = 0,
        WaitPay = 1,
        Sent = 2,
        Success = 3,
        Cancel = 4,
        Abandon = 5
    }

    /// <summary>
    /// 卖家备注旗帜
    /// </summary>
    public enum RemarkColorEnum
    {
        灰色 = 0,
        红色 = 1,
        黄色 = 2,
        绿色 = 3,
        蓝色 = 4,
        紫色 = 5
    }

    public static class OrderStateGetter
    {
        private static readonly Dictionary<int, string> Names = new Dictionary<int, string>
        {
            { (int)OrderStateEnum.WaitPay, "等待到款" },
            { (int)OrderStateEnum.WaitSend, "等待发货" },
            { (int)OrderStateEnum.Sent, "已发货" },
            { (int)OrderStateEnum.Arrived, "已送达" },
            { (int)OrderStateEnum.Success, "交易成功" },
            { (int)OrderStateEnum.Cancel, "取消" }
        };

        /// <summary>
        /// 订单状态的名称（未知的状态为其代码）
        /// </summary>
        public static string GetOrderStateName(int state)
        {
            string name;
            return Names.TryGetValue(state, out name) ? name : state.ToString();
        }

        /// <summary>
        /// 下载订单时可选的状态（值为平台的状态代码，9999为全部）
        /// </summary>
        public static IList<Bean> GetDownloadStates()
        {
            return new List<Bean>
            {
                new Bean("等待发货", "101"),
                new Bean("等待到款", "100"),
                new Bean("已发货", "300"),
                new Bean("已送达", "400"),
                new Bean("交易成功", "1000"),
                new Bean("取消", "-100"),
                new Bean("全部状态", "9999")
            };
        }
    }
}
