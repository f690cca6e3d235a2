/*
 * Describes a paged item-list query. The paging, sort, status and update-range fields are packed
 * into a VDictionary under the server's snake_case names, and any extra BusinessParams are
 * appended. Validate requires a version and a page number.
 */
using System.Collections.Generic;
using PelleVio.Response.Product;


namespace PelleVio.Request.Product
{
	public class VGetProductItemListRequest : BaseRequest<VGetProductItemListResponse>
    {
        private string _ApiVersion;
        private string _PageNum;
        private int _Orderby;
        private int _PageSize;
        private string _UpdateEnd;
        private int _Status;
        private string _UpdateStart;

        public string ApiVersion
        {
            get { return _ApiVersion; }
            set { _ApiVersion = value; }
        }

        public string PageNum
        {
            get { return _PageNum; }
            set { _PageNum = value; }
        }

        public int Orderby
        {
            get { return _Orderby; }
            set { _Orderby = value; }
        }

        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }

        public string UpdateEnd
        {
            get { return _UpdateEnd; }
            set { _UpdateEnd = value; }
        }

        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public string UpdateStart
        {
            get { return _UpdateStart; }
            set { _UpdateStart = value; }
        }

        /// <summary>
        /// DefaultClient puts this name into the method field of the call data.
        /// </summary>
        public override string GetApiName()
        {
            return "selvefen.item.list.get";
        }

        public override string GetApiVsersion()
        {
            // The version comes from the caller, so ApiVersion must be set before sending;
            // Validate checks it.
            return ApiVersion;
        }

        /// <summary>
        /// Fixed fields are added first and BusinessParams afterwards through AddAll. On
        /// DefaultClient's JSON path, BuildeQuery skips empty values and turns the rest into quoted
        /// JSON strings.
        /// </summary>
        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary parameters = new VDictionary();
            parameters.Add("page_num", PageNum);
            parameters.Add("orderby", Orderby);
            parameters.Add("page_size", PageSize);
            parameters.Add("update_end", UpdateEnd);
            parameters.Add("status", Status);
            parameters.Add("update_start", UpdateStart);
            // 添加额外文本参数
            if (null != this.BusinessParams)
            {
                parameters.AddAll(this.BusinessParams);
            }
            return parameters;
        }  

        /// <summary>
        /// Only version and page_num are checked; unset int fields keep their default of zero.
        /// </summary>
        public override void Validate()
        {
            RequestValidator.ValidateRequired("version", this.ApiVersion);
            RequestValidator.ValidateRequired("page_num", this.PageNum);
        }
    }
}
