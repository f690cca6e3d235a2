// IDeleverBillSetCntPresenter: the interface of DeleverBillSetCntPresenter (no part holds it), written from its implementer's public members.
using System;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IDeleverBillSetCntPresenter
    {
        void Start(string templateFile);
        void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex);
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
