// DeleverBillSetCntPresenter: the delivery-note content setting that the delivery-note template chooser opens (no part of this tool holds it),
// written after the Kuaishou tool's (part 222).
using System;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Presenter
{
    public class DeleverBillSetCntPresenter : IDeleverBillSetCntPresenter, IPresenterBase
    {
        private readonly IDeleverBillSetCntService _deleverBillSetCntService;
        private DeleverBillSetCnteView _deleverBillSetCntView;

        public DeleverBillSetCntPresenter(IDeleverBillSetCntService deleverBillSetCntService)
        {
            _deleverBillSetCntService = deleverBillSetCntService;
        }

        public DeleverBillSetCnteView View
        {
            get
            {
                if (_deleverBillSetCntView == null)
                {
                    _deleverBillSetCntView = new DeleverBillSetCnteView();
                    _deleverBillSetCntView.Presenter = this;
                }
                return _deleverBillSetCntView;
            }
        }

        public void Start(string templateFile)
        {
            View.InitView(templateFile);
            View.ShowDialog();
        }

        public void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex)
        {
            ex = null;
            dto = null;
            try
            {
                dto = _deleverBillSetCntService.ReadPrintCnt();
            }
            catch (Exception exception)
            {
                ex = exception;
            }
        }

        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            _deleverBillSetCntService.WritePrintCnt(dto);
        }
    }
}
