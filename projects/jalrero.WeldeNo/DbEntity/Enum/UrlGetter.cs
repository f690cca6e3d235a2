// UrlGetter (this tool's copy after the order query tool's): the order list's links (order page, buyer chat) come from the order modules' UrlGetter
// (Jalrero.OrderCommon.Common.DbEntity.Enum), which this tool's view names without that namespace.
namespace jalrero.WeldeNo.DbEntity.Enum
{
    public class UrlGetter : Jalrero.OrderCommon.Common.DbEntity.Enum.UrlGetter
    {
    }
}
