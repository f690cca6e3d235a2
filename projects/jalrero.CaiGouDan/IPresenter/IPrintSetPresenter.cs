// IPrintSetPresenter: the printer settings dialog presenter that OrderListPresenter opens; no part of this tool holds it or an implementer, written from OrderListPresenter's calls.
// It stands in namespace jalrero.CaiGouDan (as the Taobao tool's copy does), so that the tool's files, which also import the order modules' interface of the same name, find it first.
namespace jalrero.CaiGouDan
{
    public interface IPrintSetPresenter
    {
        void Start();
    }
}
