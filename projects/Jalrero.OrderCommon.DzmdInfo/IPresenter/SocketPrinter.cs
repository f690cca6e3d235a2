/*
 * Declares the CallbackMessage delegate and a socket printer contract. Its properties hold
 * callbacks, a callback timeout in seconds, retry settings and the last callback message, and its
 * methods open, close and restart the print manager connection.
 */
using Jalrero.OrderCommon.Common.DbEntity.Enum;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public delegate bool CallbackMessage(string message);

    public interface ISocketPrinter
    {
        SocketEnum socketenum { get; }
        int waitCallbackSecondTimeOut { get; set; }
        PrintToolEnum printToolEnum { get; }
        SubmitPrintMsg submitPrintMsg { get; set; }
        CallbackMessage callbackMessage { get; set; }
        TryPrint tryPrint { get; set; }
        bool IsTry { get; }
        int TryCount { get; set; }
        string CallbackMsg { get; }

        bool OpenPrintManager();
        bool ClosePrintManager();
        void RestartConnecting();
        bool CheckIsExit();
    }
}
