namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public enum OrderStateEnum
    {
        /// <summary>
        /// 待发货
        /// </summary>
        pay=1,
        /// <summary>
        ///  待付款
        /// </summary>
        unpay=2,
        /// <summary>
        ///  已发货
        /// </summary>
        ship=3,
        /// <summary>
        ///  退款
        /// </summary>
        refunding=4,
        /// <summary>
        ///  完成
        /// </summary>
        finish=5,
        /// <summary>
        ///  已关闭
        /// </summary>
        close=6,
        // The ship service (part 138) marks a shipped order SendOut and names the print and interception states below, which no part defines.
        SendOut=ship,
        屏蔽=7,
        未打印=8,
        未发货拦截=9,
        未发货未拦截=10,
        已打印=11,
    }
}
