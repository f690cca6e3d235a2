// IDeleverBillSetCntService: the interface of DeleverBillSetCntService (no part holds it), written from its implementer's public members.
using System;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
{
    public interface IDeleverBillSetCntService
    {
        LogisiticsBillPrintSettingDTO ReadPrintCnt();
        void WritePrintCnt(LogisiticsBillPrintSettingDTO dto);
    }
}
