/*
 * Maps an aftersale_list reply whose data object holds a total record count and a list of
 * aftersale entries.
 */
using CaldeRel.Domain;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CaldeRel.Response
{
    public class AfterSaleListGetResponse : MResponse
    {
        #region

        /// <summary>
        /// 售后单列表信息
        /// </summary>
        [JsonProperty("data")]
        public AfterSaleList AfterSaleList { get; set; }

        #endregion
    }

    /// <summary>
    /// Total and List are filled independently from the JSON, so Total need not equal List.Count.
    /// </summary>
    public class AfterSaleList
    {
        /// <summary>
        /// 记录总数
        /// </summary>
        [JsonProperty("total")]
        public int Total { get; set; }

        /// <summary>
        /// 售后单信息
        /// </summary>
        [JsonProperty("list")]
        public IList<AftersaleDetail> List { get; set; }
    }

}
