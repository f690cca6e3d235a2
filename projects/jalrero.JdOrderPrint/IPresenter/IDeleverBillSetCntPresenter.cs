// IDeleverBillSetCntPresenter: the presenter interface that ChoosePrinterAndTmpPresenter opens the print-count setting through, written from its call (no part of this tool holds it or its presenter).
namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        void Start(string templateFile);
    }
}
