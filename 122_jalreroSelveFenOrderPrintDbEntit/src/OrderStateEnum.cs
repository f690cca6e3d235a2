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
    }
}
