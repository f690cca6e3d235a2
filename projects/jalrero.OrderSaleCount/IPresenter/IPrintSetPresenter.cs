// IPrintSetPresenter: the interface of the sales statistics tool's PrintSetPresenter (no part holds it; its register line names IPresenter.IPrintSetPresenter), with the members its callers use.
namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IPrintSetPresenter
    {
        void Start();
        System.Collections.Generic.IList<string> GetPrinters();
        System.Collections.Generic.IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> GetAllPrinterToTmp();
    }
}
