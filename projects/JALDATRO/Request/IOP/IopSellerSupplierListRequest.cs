/*
 * Describes the iop sellerSupplierList call, which pages through suppliers and filters them by
 * binding status.
 */
using JALDATRO.Common;
using JALDATRO.Response.IOP;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopSellerSupplierListRequest : IDYXDRequest<IopSellerSupplierListResponse>
    {
        /// <summary>
        /// 分页参数
        /// </summary>
        public int page { get; set; }
        /// <summary>
        /// 分页参数
        /// </summary>
        public int page_size { get; set; }

        /// <summary>
        /// 绑定状态
        ///1:未绑定
        ///2:已绑定
        /// </summary>
        public List<int> bind_status { get; set; }
        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/sellerSupplierList";
        }

        public string GetMethod()
        {
            return "iop.sellerSupplierList";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();

            // page and page_size are always sent, as 0 when they are left unset.
            dic.Add("page", page);
            dic.Add("page_size", page_size);
            // The status list goes as JSON text, so a list holding 1 and 2 becomes "[1,2]". A null
            // list becomes the text null instead of an omitted key.
            dic.Add("bind_status", JsonConvert.SerializeObject(bind_status));
            return dic;

        }

        #endregion
    }
}
