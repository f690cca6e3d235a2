// IDeleverBillSetCntPresenter: the presenter interface of DeleverBillSetCntPresenter, written from it and its callers (no part holds it).
using System;
using jalrero.SoldaFen.Common;
using jalrero.SoldaFen.IService;
using jalrero.SoldaFen.View;

namespace jalrero.SoldaFen.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        DeleverBillSetCnteView View { get; }
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
