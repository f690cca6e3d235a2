// IDeleverBillSetCntPresenter: the presenter interface that ChoosePrinterAndTmpPresenter opens the delivery-note print settings through, written
// from its call and those of the presenter's dialog DeleverBillSetCnteView (no part of this tool holds it).
using System;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        void Start(string templateFile);
        void OnGetSettings(out InvoiceBillPrintSettingEntity dto, out Exception ex);
        void WritePrintCnt(InvoiceBillPrintSettingEntity dto);
    }
}
