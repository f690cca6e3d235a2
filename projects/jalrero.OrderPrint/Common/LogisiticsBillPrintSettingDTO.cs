using jalrero.OrderPrint.DbEntity;

namespace jalrero.OrderPrint.Common
{
    /// <summary>
    /// 物流单打印设置参数
    /// </summary>
    public class LogisiticsBillPrintSettingDTO
    {
        #region 属性-标题栏

        /// <summary>
        /// 是否显示标题
        /// </summary>
        public bool showTitle { get; set; }
        /// <summary>
        /// 标题内容
        /// </summary>
        public string titlecCntent { get; set; }
        /// <summary>
        /// 是否显示页码
        /// </summary>
        public bool showPage { get; set; }

        #endregion

        #region 属性-主要内容区域

        /// <summary>
        /// 是否显示交易编号
        /// </summary>
        public bool showTradeCode { get; set; }

        /// <summary>
        /// 是否显示发货时间
        /// </summary>
        public bool showSendTime { get; set; }

        /// <summary>
        /// 是否显示收货人姓名
        /// </summary>
        public bool showBuyerName { get; set; }

        /// <summary>
        /// 是否显示收货人-会员账号
        /// </summary>
        public bool showBuyerAccount { get; set; }

        /// <summary>
        /// 是否显示收货人-手机
        /// </summary>
        public bool showBuyerMobile { get; set; }

        /// <summary>
        /// 是否显示收货人-座机
        /// </summary>
        public bool showBuyerPhone { get; set; }

        /// <summary>
        /// 是否显示收货人地址
        /// </summary>
        public bool showBuyerAddress { get; set; }

        /// <summary>
        /// 是否显示收货人的备注
        /// </summary>
        public bool showBuyerMessage { get; set; }

        /// <summary>
        /// 是否显示发货名称
        /// </summary>
        public bool showSellerName { get; set; }




        /// <summary>
        /// 是否显示发货人-会员账号
        /// </summary>
        public bool showSellerAccount { get; set; }

        /// <summary>
        /// 是否显示发货人-手机
        /// </summary>
        public bool showSellerMobile { get; set; }

        /// <summary>
        /// 是否显示发货人-座机
        /// </summary>
        public bool showSellerPhone { get; set; }

        /// <summary>
        /// 是否显示发货人-发件店铺
        /// </summary>
        public bool showSellerShop { get; set; }

        /// <summary>
        /// 是否显示发货人地址
        /// </summary>
        public bool showSalerAddress { get; set; }
        /// <summary>
        /// 是否显示发货人-物流公司名称
        /// </summary>
        public bool showShipCompany { get; set; }
        /// <summary>
        /// 是否显示发货人-物流单号
        /// </summary>
        public bool showLogisticsNo { get; set; }

        /// <summary>
        /// 是否显示发货人的留言
        /// </summary>
        public bool showSellerMessage { get; set; }

        /// <summary>
        /// 是否显示备注信息栏
        /// </summary>
        public bool showMemo { get; set; }
        /// <summary>
        /// 备注内容
        /// </summary>
        public string memo { get; set; }
        #endregion

        #region 打印机页边距

        /// <summary>
        /// 可打印纸张页面Id
        /// </summary>
        public string paperSize { get; set; }

        /// <summary>
        /// 每张纸的联数
        /// </summary>
        public string copiesPerPerper { get; set; }

        /// <summary>
        /// 打印份数
        /// </summary>
        public string printCopies { get; set; }

        /// <summary>
        /// 标题文本Size
        /// </summary>
        public string titleSize { get; set; }
        /// <summary>
        /// 是否显示副本标题
        /// </summary>
        public bool showCopyTitle { get; set; }


        /// <summary>
        /// 第一联标题
        /// </summary>
        public string copyTitle1 { get; set; }
        /// <summary>
        /// 第二联标题
        /// </summary>
        public string copyTitle2 { get; set; }
        /// <summary>
        ///第三联标题
        /// </summary>
        public string copyTitle3 { get; set; }

        /// <summary>
        /// 第四联标题
        /// </summary>
        public string copyTitle4 { get; set; }

        /// <summary>
        /// 文本区域大小
        /// </summary>
        public string contentSize { get; set; }
        #endregion
        #region 自定义打印机页边距

        /// <summary>
        /// 手动编辑自定义纸张宽
        /// </summary>
        public string paperWidth { get; set; }
        /// <summary>
        /// 手动编辑自定义纸张高
        /// </summary>
        public string paperHigh { get; set; }
        /// <summary>
        /// 左边距
        /// </summary>
        public string printOffsetL { get; set; }
        /// <summary>
        /// 右边距
        /// </summary>
        public string printOffsetR { get; set; }
        /// <summary>
        /// 顶部
        /// </summary>
        public string printOffsetT { get; set; }
        /// <summary>
        /// 底部
        /// </summary>
        public string printOffsetB { get; set; }
        #endregion
    }
}
