/*
 * Callback signature that takes no arguments and returns nothing.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.IService
{
    public delegate void MoblieCompletedEventHandler();
}
