/*
 * Mirrors PrintDetailReq, declaring all 31 of that class's properties under the same names and
 * types, plus seven more strings: markDestination, sortingSiteName, sortingSiteCode, sortingCode,
 * pkgCode, billProvideSiteCode and billProvideSiteName. Like the request, it is made only of
 * auto-properties with no logic, so unset strings are null and itemWeight and itemCount are
 * nullable.
 */
using System;

namespace billPrintRequest
{
    /// <summary>
    /// Has no constructor beyond the implicit parameterless one, so every property begins unset and
    /// is filled through its setter.
    /// </summary>
    public class PrintDetailRes
    {  
        /// <summary>备注</summary>
        public string remark3 { set; get; } 
        /// <summary>
        /// The udf fields are declared in a different order than in PrintDetailReq, so map them by
        /// name and never by declaration position.
        /// </summary>
        public string udf3 { set; get; } 
        /// <summary>目的地标记</summary>
        public string markDestination { set; get; } 
        public string udf4 { set; get; } 
        public string udf7 { set; get; } 
        /// <summary>发件区域</summary>
        public string sendCounty { set; get; } 
        /// <summary>收件邮编</summary>
        public string receivePostcode { set; get; } 
        /// <summary>收件地址</summary>
        public string receiveManAddress { set; get; } 
        /// <summary>收件区域</summary>
        public string receiveCounty { set; get; } 
        /// <summary>
        /// udf1, udf5, udf2, udf8 and udf6 are declared back to back here, out of numeric order,
        /// while udf3, udf4 and udf7 sit earlier in the class.
        /// </summary>
        public string udf1 { set; get; } 
        public string udf5 { set; get; } 
        public string udf2 { set; get; } 
        public string udf8 { set; get; } 
        public string udf6 { set; get; } 
        /// <summary>分拣网点名称</summary>
        public string sortingSiteName { set; get; } 
        /// <summary>备注</summary>
        public string remark2 { set; get; } 
        /// <summary>发件邮编</summary>
        public string sendPostcode { set; get; } 
        /// <summary>发件人电话</summary>
        public string sendManPhone { set; get; } 
        /// <summary>收件省份</summary>
        public string receiveProvince { set; get; } 
        /// <summary>重量</summary>
        public System.Nullable<double> itemWeight { set; get; } 
        /// <summary>备注</summary>
        public string remark { set; get; } 
        /// <summary>发件人地址</summary>
        public string sendManAddress { set; get; } 
        /// <summary>集包编码</summary>
        public string pkgCode { set; get; } 
        /// <summary>备注</summary>
        public string remark1 { set; get; } 
        /// <summary>收件人电话</summary>
        public string receiveManPhone { set; get; } 
        /// <summary>收件人姓名</summary>
        public string receiveMan { set; get; } 
        /// <summary>发件人姓名</summary>
        public string sendMan { set; get; } 
        /// <summary>物品名称</summary>
        public string itemName { set; get; } 
        /// <summary>发件省份</summary>
        public string sendProvince { set; get; } 
        /// <summary>物流单号</summary>
        public string txLogisticID { set; get; } 
        /// <summary>运单号</summary>
        public string mailNo { set; get; } 
        /// <summary>发件城市</summary>
        public string sendCity { set; get; } 
        /// <summary>面单提供网点代码</summary>
        public string billProvideSiteCode { set; get; } 
        /// <summary>面单提供网点名称</summary>
        public string billProvideSiteName { set; get; } 
        /// <summary>件数</summary>
        public System.Nullable<long> itemCount { set; get; } 
        /// <summary>分拣码</summary>
        public string sortingCode { set; get; } 
        /// <summary>分拣网点代码</summary>
        public string sortingSiteCode { set; get; } 
        /// <summary>收件城市</summary>
        public string receiveCity { set; get; } 
    }
}
