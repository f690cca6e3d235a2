/*
 * Three list filter states with values 0 to 2, visible only inside this assembly.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    internal enum ShowItemListStateEnum
    {
        All,
        TransSuccess,
        TransFail
    }
}
