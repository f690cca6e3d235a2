/*
 * Callback signature carrying a maximum value, a current value and two strings.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.IService
{
    public delegate void MobileDescChangedEventHandler(int maxValue, int currentValue, string currentProgressInfo, string taskinfo);
}
