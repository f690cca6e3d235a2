// IDeleverBillSetCntPresenter: copied from the SoldaFen tool's; there: the presenter interface of DeleverBillSetCntPresenter, written from it and its callers (no part holds it).
using System;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        DeleverBillSetCnteView View { get; }
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
