// Renrafen.ToolBox.Enum: the two enums that OrdersPrintPresenter names there (no part holds them, no shell enum of that name is public);
// only the members it uses. Kept in this tool: a namespace Renrafen.ToolBox.Enum in a shell library would hide System.Enum from the
// shell's own Renrafen.ToolBox.* code (Enum.GetValues, Enum.IsDefined).
namespace Renrafen.ToolBox.Enum
{
    /// <summary>
    /// How an order's waybill was made (Bill_order.IsPackage): 0 by a plain e-waybill request, 1 by the packaged (cloud) request,
    /// whose cancel needs the package's trade order list.
    /// </summary>
    public enum PackageMadeTypes
    {
        Normal = 0,
        Cloud = 1
    }

    /// <summary>
    /// A shop's platform (Sys_shop.Sysid, as the shell's shop settings store it).
    /// </summary>
    public enum ShopTypes
    {
        Taobao = 1,
        Paipai = 2
    }
}
