// IDeleverBillSetCntPresenter: the presenter interface of DeleverBillSetCntPresenter, written from it and its callers (no part holds it).
using System;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        DeleverBillSetCnteView View { get; }
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
