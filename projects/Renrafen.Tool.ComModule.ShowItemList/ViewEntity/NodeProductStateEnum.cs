/*
 * Lists product states with implicit values, from None as 0 through HasDelete as 6.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    using System.Runtime.CompilerServices;

    public enum NodeProductStateEnum
    {
        None,
        OnSell,
        InStore,
        HasSell,
        HasQuestion,
        WaitUpload,
        HasDelete
    }
}
