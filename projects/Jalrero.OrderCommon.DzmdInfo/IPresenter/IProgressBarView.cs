/*
 * View contract for a progress window with two bars, one for getting waybills and one for
 * printing. InitalView sets it up from a waybill count and the isOnlyGet flag, the Set methods
 * update each bar with total and current values, SetLastProgress gives the final success counts,
 * and CloseView ends it.
 */
using Renrafen.ToolBox.Controls;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IProgressBarView
    {
        IWin32Window Owner { get; set; }
        Form ThisForm { get; }

        RenrafenProgressBar _PrintProgressBar { get; }

        RenrafenProgressBar _GetWaybillProgressBar { get; }

        void InitalView(int WayBillCount, bool isOnlyGet);
        void ShowForms();
        void ShowCloseButton();
        void SetMessage(string message);
        void SetStartPrintProgress(int totalValue);
        void SetCurrentWaybillProgress(int totalValue, int currentValue, string currentProgressInfo);
        void SetCurrentPrintProgress(int totalValue, int currentValue, string currentProgressInfo, int documentNum);
        void SetLastProgress(int totalValue, int waybillSuccesslCount, int printSuccessCount);
        void CloseView();
    }
}
