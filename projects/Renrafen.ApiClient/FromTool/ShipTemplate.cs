// The vendor's base-data server's express-slip templates and their labels, as the order tools' ToolService asks for their updates (sys_shipTemplate, sys_shipTemplateLable); written from those callers like the shell's ship-company requests, no such server is rebuilt.
using Renrafen.ApiClient.Response.Ship;

namespace Renrafen.ApiClient.Response.Ship
{
    /// <summary>
    /// 快递单模板（sys_shipTemplate）
    /// </summary>
    public class SysShipTemplateDTO : BaseDTO
    {
        public int Id { get; set; }
        public int Del { get; set; }
    }

    /// <summary>
    /// 快递单模板的标签（sys_shipTemplateLable）
    /// </summary>
    public class SysShipTemplateLableDTO : BaseDTO
    {
        public int Id { get; set; }
        public int Del { get; set; }
    }

    public class GetSysShipTemplateListResponse : BaseGetResponse<SysShipTemplateDTO>
    {
    }

    public class GetSysShipTemplateLableListResponse : BaseGetResponse<SysShipTemplateLableDTO>
    {
    }
}

namespace Renrafen.ApiClient.Request.Ship
{
    public class ShipTemplateGetUpdateRequest : BaseGetUpdateRequest<GetSysShipTemplateListResponse>
    {
        public ShipTemplateGetUpdateRequest(string domainName) : base(domainName) { }

        protected override string RequestPath { get { return "BaseData/SysShipTemplate"; } }
    }

    public class ShipTemplateLableGetUpdateRequest : BaseGetUpdateRequest<GetSysShipTemplateLableListResponse>
    {
        public ShipTemplateLableGetUpdateRequest(string domainName) : base(domainName) { }

        protected override string RequestPath { get { return "BaseData/SysShipTemplateLable"; } }
    }
}
