// Client of the vendor's base-data server (the user's property-name mappings), written from the shell's callers; no such server is rebuilt.
using System.Collections.Generic;
using Renrafen.ApiClient.Response.Sort;

namespace Renrafen.ApiClient.Response.Sort
{
    /// <summary>
    /// 上传属性名对应关系的应答
    /// </summary>
    public class UploadUserPropertyNameRelResponse : BaseResponse
    {
    }
}

namespace Renrafen.ApiClient.Request.Sort
{
    /// <summary>
    /// 上传用户的属性名对应关系（两个属性名视为同一属性）
    /// </summary>
    public class UploadUserPropertyNameRelRequest
    {
        private string _domainName;

        public UploadUserPropertyNameRelRequest(string domainName)
        {
            _domainName = domainName;
        }

        public string PropertyName1 { get; set; }

        public string PropertyName2 { get; set; }

        public string Sequence { get; set; }

        public UploadUserPropertyNameRelResponse GetResponse()
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["PropertyName1"] = this.PropertyName1;
            parms["PropertyName2"] = this.PropertyName2;
            parms["Sequence"] = this.Sequence;
            return ApiInvoker.Invoke<UploadUserPropertyNameRelResponse>(_domainName, "Sort/UploadUserPropertyNameRel", parms);
        }
    }
}
