// IDeleverBillSetCntPresenter: no part of this tool holds it; written after the FCC tool's IDeleverBillSetCntPresenter (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System;
using jalrero.CaiGouDan.Common;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;

namespace jalrero.CaiGouDan.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        DeleverBillSetCnteView View { get; }
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
