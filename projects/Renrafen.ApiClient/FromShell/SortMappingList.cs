// Client of the vendor's base-data server (category mappings), written from the shell's callers; no such server is rebuilt.
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Response.SortMapping;

namespace Renrafen.ApiClient.Response.SortMapping
{
    /// <summary>
    /// 用户的网店分类与平台类目的对应（sys_userSortRel）
    /// </summary>
    public class UserSortRelDTO : BaseDTO
    {
        public int Id { get; set; }
        public int ShopId { get; set; }
        public int SysId { get; set; }
        public int UserSortId { get; set; }
        public int SysSortId { get; set; }
        public DateTime ModifyTime { get; set; }
        public int Del { get; set; }
    }

    /// <summary>
    /// 某时间之后更新的分类对应
    /// </summary>
    public class UserSortRelGetListResponse : BaseResponse
    {
        public List<UserSortRelDTO> UserSortRelList { get; set; }

        public string LastUpdateTime { get; set; }
    }
}

namespace Renrafen.ApiClient.Request.SortMapping
{
    /// <summary>
    /// 取某时间之后更新的分类对应
    /// </summary>
    public class UserSortRelGetListRequest
    {
        public UserSortRelGetListRequest(string domainName)
        {
            this.DomainName = domainName;
        }

        public string DomainName { get; set; }

        public bool IsGZip { get; set; }

        public string Sequence { get; set; }

        public DateTime StartTime { get; set; }

        public UserSortRelGetListResponse GetResponse()
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["Sequence"] = this.Sequence;
            parms["StartTime"] = ApiInvoker.ToTimeString(this.StartTime);
            parms["IsGZip"] = this.IsGZip ? "1" : "0";
            return ApiInvoker.Invoke<UserSortRelGetListResponse>(this.DomainName, "SortMapping/UserSortRelGetList", parms);
        }
    }
}
