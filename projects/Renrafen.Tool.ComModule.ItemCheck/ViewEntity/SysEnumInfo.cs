/*
 * Assigns fixed, non-contiguous integer codes, so the values 3 to 6 and 8 match no named member.
 */
namespace Renrafen.Tool.ComModule.ItemCheck.ViewEntity
{
    public enum SysEnumInfo
    {
        none=0,
        Taobao=1,

        Paipai=2,

        Ixvonex=7,
         
        JingDong = 9
    }
}
