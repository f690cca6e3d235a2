namespace Renrafen.Tool.ComModule.ItemCheck.Common
{
    //宝贝校验枚举
    public enum ItemValidCheckTypeEnum
    {
        /// <summary>
        /// 未知
        /// </summary>
        None = 0,
        /// <summary>
        /// 校验宝贝淘宝
        /// </summary>
        ItemValidCheck_Taobao=1,
        /// <summary>
        /// 校验宝贝拍拍
        /// </summary>
        ItemValidCheck_Paipai = 2,
        /// <summary>
        /// 校验宝贝阿里巴巴
        /// </summary>
        ItemValidCheck_Ixvonex = 7,
        /// <summary>
        /// 校验宝贝京东
        /// </summary>
        ItemValidCheck_JingDong=9,
        /// <summary>
        /// 校验宝贝天猫
        /// </summary>
        ItemValidCheck_Tmall = 10,        
    }

    
}
