/*
 * None is implicitly 0, and the other members take the non-contiguous values 1, 2, 7 and 9.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    public enum SysEnum
    {
        None,
        Taobao = 1,
        Paipai = 2,
        Ixvonex = 7,
        JingDong = 9
    }
}
