// Platform ids the shell's API services compare shops against (shop.Sysid != (int)ESysConstant.X).
// Missing from the first commit; the ids are those of the shop table (Sys_shop.Sysid) as the
// Tool library's SysEnum has them (IXVONEX = 阿里巴巴 7, C2M = 淘工厂 51).
namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    public enum ESysConstant
    {
        IXVONEX = 7,
        ALIC2M = 51
    }
}
