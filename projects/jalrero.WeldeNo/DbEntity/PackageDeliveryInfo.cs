using System;
using System.Xml.Serialization;

namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// 包裹物流信息类(Json)
    /// </summary>
    public class PackageDeliveryInfo
    {
        /// <summary>
        /// 消息
        /// </summary>
        public String message;
        /// <summary>
        /// 单号
        /// </summary>
        public String nu;
        /// <summary>
        /// 订阅参数
        /// </summary>
        public int ischeck;
        /// <summary>
        /// 快递公司编码,一律用小写
        /// </summary>
        public String com;
        /// <summary>
        /// 更新时间
        /// </summary>
        public String updatetime;
        /// <summary>
        /// 结果状态标记 200
        /// </summary>
        public int status;
        /// <summary>
        /// 单号物流明细状态
        /// </summary>
        public String condition;
        /// <summary>
        /// 物品状态:0-在途(配送中)；1-揽件(已收货)；2-疑难件；3-签收；4-退签(退货)；5-派件中；6-退回
        /// </summary>
        public int state;
        /// <summary>
        /// 物流详细内容:DeliveryDetails[]
        /// </summary>
        public System.Collections.ArrayList data;

        /// <summary>
        /// 默认构造函数
        /// </summary> 
        public PackageDeliveryInfo() { }
    }
}
