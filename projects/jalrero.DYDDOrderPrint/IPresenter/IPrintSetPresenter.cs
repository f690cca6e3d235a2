// IPrintSetPresenter: the print settings dialog's presenter that the order list opens (设置); no part of this tool holds it (its PrintSetPresenter is in no part).
namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
        void Start();
    }
}
