/*
 * Reads a brand list reply whose "data" array becomes a list of BrandProp, one per sub-brand.
 */
using JALDATRO.Common;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class BrandListResponse : MELLEDORResponse
    {
        /// <summary>
        /// There is no JsonProperty here, so the "data" key is matched by the property name.
        /// </summary>
        public List<BrandProp> data { get; set; }
    }

    public class BrandProp
    {
        /// <summary>
        /// 子品牌id
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// 品牌中文
        /// </summary>
        public string brand_chinese_name { get; set; }

        /// <summary>
        /// 品牌英文
        /// </summary>
        public string brand_english_name { get; set; }

        /// <summary>
        /// 品牌注册号
        /// </summary>
        public string brand_reg_num { get; set; }
    }
}
