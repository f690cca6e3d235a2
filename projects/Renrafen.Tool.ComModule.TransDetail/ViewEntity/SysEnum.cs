/*
 * Platform codes whose values are set explicitly and skip numbers.
 */
namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    public enum SysEnum
    {
        None=0,
        Taobao=1,
        Paipai=2,
        Ixvonex=7,
        Jingdong = 9
    }
}
