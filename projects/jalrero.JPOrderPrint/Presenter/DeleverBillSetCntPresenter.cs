/*
 * Shows a print-count settings dialog and lets callers read and save those settings through an
 * injected service. The view is built lazily and linked to this presenter, and Start initializes
 * it with a template file before showing it.
 */
using System;
using jalrero.JPOrderPrint.IPresenter;
using jalrero.JPOrderPrint.IService;
using jalrero.JPOrderPrint.View;
using jalrero.JPOrderPrint.Common;
using Renrafen.ToolBox.Common;

namespace jalrero.JPOrderPrint.Presenter
{
    public class DeleverBillSetCntPresenter : IDeleverBillSetCntPresenter, IPresenterBase
    {
        private readonly IDeleverBillSetCntService _deleverBillSetCntService;
        private DeleverBillSetCnteView _deleverBillSetCntView;         //面单打印设置界面

        public DeleverBillSetCntPresenter(IDeleverBillSetCntService deleverBillSetCntService)
        {
            _deleverBillSetCntService = deleverBillSetCntService;
        }

        public DeleverBillSetCnteView View
        {
            get
            {
                // The view is created once and reused, and setting Presenter gives it a reference
                // back to this presenter.
                if (null == _deleverBillSetCntView)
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

        /// <summary>
        /// Reports failure through ex instead of throwing: on error dto stays null and ex holds the
        /// exception, and on success ex is null.
        /// </summary>
        public void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex)
        {
            ex = null;
            dto = null;
            try
            {
                dto = _deleverBillSetCntService.ReadPrintCnt();
            }
            catch (Exception tempEx)
            {
                ex = tempEx;
            }
        }

        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            // Unlike OnGetSettings, exceptions from the service propagate to the caller.
            _deleverBillSetCntService.WritePrintCnt(dto);
        }

    }
}
