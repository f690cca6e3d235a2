/*
 * Callback signature carrying one integer current value and one text message.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.IService
{
    public delegate void NameRestoreProgressChanged(int curValue, string progressInfo);
}
