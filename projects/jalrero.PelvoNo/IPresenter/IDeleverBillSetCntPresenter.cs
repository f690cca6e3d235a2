// IDeleverBillSetCntPresenter: the presenter interface of DeleverBillSetCntPresenter, written from it (no part of this tool holds it; as the Amazon tool's).
using System;
using jalrero.PelvoNo.Common;
using jalrero.PelvoNo.View;

namespace jalrero.PelvoNo.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        DeleverBillSetCnteView View { get; }
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
