// Client of the vendor's base-data server (shipping companies, Amazon browse nodes), written from the shell's callers; no such server is rebuilt.
using System;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.Amazon;
using Renrafen.ApiClient.Response.Ship;

namespace Renrafen.ApiClient.Response.Ship
{
    /// <summary>
    /// 平台的物流公司（sys_sysShipCompany）
    /// </summary>
    public class SysSysShipCompanyDTO : BaseDTO
    {
        public int Id { get; set; }
        public int SysId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public DateTime ModifyTime { get; set; }
        public int Del { get; set; }
    }

    /// <summary>
    /// 物流公司（sys_shipCompany）
    /// </summary>
    public class SysShipCompanyDTO : BaseDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Url { get; set; }
        public string RegMailNo { get; set; }
        public int Kd100CompanyId { get; set; }
        public DateTime ModifyTime { get; set; }
        public int Del { get; set; }
    }

    /// <summary>
    /// 物流公司与平台物流公司的对应（sys_shipCompanyRel）
    /// </summary>
    public class SysShipCompanyRelDTO : BaseDTO
    {
        public int Id { get; set; }
        public int ShipCompanyId { get; set; }
        public int SysShipCompanyId { get; set; }
        public int Del { get; set; }
    }

    public class GetSysSysShipCompanyListResponse : BaseGetResponse<SysSysShipCompanyDTO>
    {
    }

    public class GetSysShipCompanyListResponse : BaseGetResponse<SysShipCompanyDTO>
    {
    }

    public class GetSysShipCompanyRelListResponse : BaseGetResponse<SysShipCompanyRelDTO>
    {
    }
}

namespace Renrafen.ApiClient.Request.Ship
{
    public class SysShipCompanyGetUpdateRequest : BaseGetUpdateRequest<GetSysSysShipCompanyListResponse>
    {
        public SysShipCompanyGetUpdateRequest(string domainName) : base(domainName) { }

        protected override string RequestPath { get { return "BaseData/SysSysShipCompany"; } }
    }

    public class ShipCompanyGetUpdateRequest : BaseGetUpdateRequest<GetSysShipCompanyListResponse>
    {
        public ShipCompanyGetUpdateRequest(string domainName) : base(domainName) { }

        protected override string RequestPath { get { return "BaseData/SysShipCompany"; } }
    }

    public class ShipCompanyRelGetUpdateRequest : BaseGetUpdateRequest<GetSysShipCompanyRelListResponse>
    {
        public ShipCompanyRelGetUpdateRequest(string domainName) : base(domainName) { }

        protected override string RequestPath { get { return "BaseData/SysShipCompanyRel"; } }
    }
}

namespace Renrafen.ApiClient.Response.Amazon
{
    /// <summary>
    /// 亚马逊的商品分类节点
    /// </summary>
    public class AmazonBrowseNodeDTO : BaseDTO
    {
        public int Id { get; set; }
        public int Del { get; set; }
    }

    public class GetAmazonBrowseNodeListResponse : BaseGetResponse<AmazonBrowseNodeDTO>
    {
    }
}

namespace Renrafen.ApiClient.Request.Amazon
{
    public class AmazonBrowseNodeGetUpdateRequest : BaseGetUpdateRequest<GetAmazonBrowseNodeListResponse>
    {
        public AmazonBrowseNodeGetUpdateRequest(string domainName) : base(domainName) { }

        protected override string RequestPath { get { return "BaseData/AmazonBrowseNode"; } }
    }
}
