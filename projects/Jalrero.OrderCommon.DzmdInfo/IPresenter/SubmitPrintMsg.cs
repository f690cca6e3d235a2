/*
 * Two callback types, each taking one string and returning bool.
 */
namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public delegate bool SubmitPrintMsg(string printData);
    public delegate bool TryPrint(string message);

}
