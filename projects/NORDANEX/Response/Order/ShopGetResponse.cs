using System.Xml.Serialization;

namespace NORDANEX.Response.Order
{
    /// <summary>
    /// API response of xiaodian.shop.getshop
    /// </summary>
    public class ShopGetResponse : MResponse
    {
        /// <summary>
        /// 店铺信息结果
        /// </summary>
        private ShopGetResult _orderDetailResult;

        /// <summary>
        /// 店铺信息结果
        /// </summary>
         [XmlElement("result")]
        public ShopGetResult ShopGetResult
        {
            // The shop details are two levels down, under "result" and then "data". Either level
            // is null when its element is missing, so check both before reading.
            get { return this._orderDetailResult; }
            set { this._orderDetailResult = value; }
        }
    }

    /// <summary>
    /// 店铺信息结果
    /// </summary>
    public class ShopGetResult
    {
        /// <summary>
        /// 店铺详情
        /// </summary>
        private ShopGetData _rstTopSendorderdata;

        /// <summary>
        /// 店铺详情
        /// </summary>
        [XmlElement("data")]
        public ShopGetData ShopGetData
        {
            get { return this._rstTopSendorderdata; }
            set { this._rstTopSendorderdata = value; }
        }
    }
}
