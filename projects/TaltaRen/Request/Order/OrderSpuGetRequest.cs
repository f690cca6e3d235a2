/*
 * Builds a query for full SPU information that is typed through BaseRequest to produce an
 * OrderSpuGetResponse. Callers set the filter and paging properties, and GetBusinessParams then
 * copies each one into an MDictionary under its snake_case key, appends any extra BusinessParams
 * and returns the result. The three name and version overrides supply the API path, the
 * GetMDApiName name and the version string.
 */
using System.Collections.Generic;
using TaltaRen.Response.Order;

namespace TaltaRen.Request.Order
{
    /// <summary>
    /// 商品详情 
    /// </summary>
    public class OrderSpuGetRequest : BaseRequest<OrderSpuGetResponse>
    {
        /// <summary>
        ///  spu编码
        /// </summary>
        private string spu_code;
        public string Spu_Code
        {
            get { return this.spu_code; }
            set
            {
                this.spu_code = value;
            }
        }

        /// <summary>
        /// 前台类目编号 种类编码列表，若有多个以逗号分隔
        /// </summary>
        private string category_id;
        public string Category_Id
        {
            get { return this.category_id; }
            set
            {
                this.category_id = value;
            }
        }

        /// <summary>
        /// 在售状态
        /// </summary>
        private int is_onsale;
        public int Is_Onsale
        {
            get { return this.is_onsale; }
            set
            {
                this.is_onsale = value;
            }
        }
        /// <summary>
        /// 页码，默认1
        /// </summary>
        private int page_no;
        public int Page_No
        {
            get { return this.page_no; }
            set
            {
                this.page_no = value;

            }
        }

        /// <summary>
        /// 页长，默认20，建议100，最大200
        /// </summary>
        private string page_size;
        /// <summary>
        /// Page size is held as a string while page number is an int, so both are passed to
        /// MDictionary.Add in those differing types.
        /// </summary>
        public string Page_Size
        {
            get { return this.page_size; }
            set
            {
                this.page_size = value;
            }
        }

        /// <summary>
        /// 是否包含详情描述图片，默认：true
        /// </summary>
        private bool include_description;
        public bool Include_Description
        {
            get { return this.include_description; }
            set
            {
                this.include_description = value;
            }
        }

        /// <summary>
        /// Returns the API path for this request, and GetApiVsersion supplies the version 1_0
        /// alongside it.
        /// </summary>
        public override string GetApiName()
        {
            return "wangpu/Spu/FullInfoGet";
        }

        /// <summary>
        /// 狙击对应API名称
        /// </summary>
        /// <returns></returns>
        public override string GetMDApiName()
        {
            return "spuFullInfoGet";
        }

        public override string GetApiVsersion()
        {
            return "1_0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();

            // Every key is added even if its property was never set. An unset string goes in as
            // null, Is_Onsale and Page_No as 0, and Include_Description as false, whatever
            // defaults the field comments mention.
            txtParams.Add("spu_code", this.Spu_Code);
          
            txtParams.Add("category_id", this.Category_Id);
            
            txtParams.Add("is_onsale", this.Is_Onsale);

            txtParams.Add("page_no", this.Page_No);

            txtParams.Add("page_size", this.Page_Size);

            txtParams.Add("include_description", this.Include_Description);

            // Extra parameters are merged only when BusinessParams is not null, and only after all
            // six fixed keys have been added.
            if (this.BusinessParams != null)
                txtParams.AddAll(this.BusinessParams);
            return txtParams;
        }

        public override void Validate()
        {
            
        }
    }
}
