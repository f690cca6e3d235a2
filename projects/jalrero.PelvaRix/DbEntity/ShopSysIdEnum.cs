namespace jalrero.PelvaRix.DbEntity
{
    /// <summary>
    /// 店铺系统id枚举    合并后与平台一致
    /// </summary>
    public enum ShopSysIdEnum
    {
        /// <summary>
        /// These ids must equal the platform ids, because SysId is compared against them.
        /// </summary>
        Taobao = 1,  //淘宝
        Paipai = 2   //拍拍
    }
}
