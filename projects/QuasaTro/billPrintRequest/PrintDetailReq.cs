/*
 * Holds the sender, receiver, item and remark details of one bill print request as auto-properties
 * with no validation, defaults or logic. Strings start out null, while itemWeight and itemCount
 * are nullable, so an unset weight or count stays distinct from zero. remark and remark1 to
 * remark3 share one summary text and differ only by name.
 */
using System;

namespace billPrintRequest
{
    /// <summary>
    /// Has only the implicit parameterless constructor, so every value is assigned afterwards
    /// through the setters.
    /// </summary>
    public class PrintDetailReq
    {
        /// <summary>发件人地址</summary>
        public string sendManAddress { set; get; } 
        /// <summary>发件省份</summary>
        public string sendProvince { set; get; } 
        /// <summary>
        /// udf1 to udf8 carry no summary and are scattered through the class out of numeric order,
        /// so locate them by name rather than by position.
        /// </summary>
        public string udf1 { set; get; } 
        /// <summary>收件人姓名</summary>
        public string receiveMan { set; get; } 
        /// <summary>物流单号</summary>
        public string txLogisticID { set; get; } 
        public string udf7 { set; get; } 
        /// <summary>发件城市</summary>
        public string sendCity { set; get; } 
        /// <summary>备注</summary>
        public string remark1 { set; get; } 
        public string udf4 { set; get; } 
        public string udf2 { set; get; } 
        /// <summary>收件省份</summary>
        public string receiveProvince { set; get; } 
        /// <summary>备注</summary>
        public string remark3 { set; get; } 
        public string udf6 { set; get; } 
        /// <summary>发件人电话</summary>
        public string sendManPhone { set; get; } 
        /// <summary>收件人地址</summary>
        public string receiveManAddress { set; get; } 
        /// <summary>寄件区域</summary>
        public string sendCounty { set; get; } 
        public string udf3 { set; get; } 
        /// <summary>运单号</summary>
        public string mailNo { set; get; } 
        public string udf5 { set; get; } 
        /// <summary>收件区域</summary>
        public string receiveCounty { set; get; } 
        /// <summary>备注</summary>
        public string remark2 { set; get; } 
        /// <summary>收件城市</summary>
        public string receiveCity { set; get; } 
        /// <summary>
        /// udf8 closes the udf set, and PrintDetailRes declares the same eight names.
        /// </summary>
        public string udf8 { set; get; } 
        /// <summary>物流重量</summary>
        public System.Nullable<double> itemWeight { set; get; } 
        /// <summary>收件人电话</summary>
        public string receiveManPhone { set; get; } 
        /// <summary>物品名称</summary>
        public string itemName { set; get; } 
        /// <summary>备注</summary>
        public string remark { set; get; } 
        /// <summary>发件人姓名</summary>
        public string sendMan { set; get; } 
        /// <summary>收件邮编</summary>
        public string receivePostcode { set; get; } 
        /// <summary>发件邮编</summary>
        public string sendPostcode { set; get; } 
        /// <summary>物流数量</summary>
        public System.Nullable<long> itemCount { set; get; } 
    }
}
