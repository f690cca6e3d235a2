/*
 * Result states, with zero as All beside the success and failure values.
 */
namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    public enum TransResultStateEnum
    {
        All=0,
        TransSuccess=1,
        TransFail=2
    }
}
