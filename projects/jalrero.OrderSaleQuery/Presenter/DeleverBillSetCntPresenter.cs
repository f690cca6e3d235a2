/*
 * Presenter for a print-count settings dialog. The View property builds the dialog on first access
 * and links it back to this presenter. Start loads a template file into the dialog and shows it
 * modally. Reads and writes of the print settings go to the injected service.
 */
using System;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class DeleverBillSetCntPresenter : IDeleverBillSetCntPresenter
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
                // The dialog is created once and then reused, so repeated Start calls show the
                // same instance with its Presenter already set.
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

        /// <summary>
        /// Reports failure through ex instead of throwing; on error dto stays null, so callers must
        /// check ex before using dto.
        /// </summary>
        public void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex)
        {
            ex = null;
            dto = null;

            try
            {
                dto = _deleverBillSetCntService.ReadPrintCnt();
            }
            catch (Exception e)
            {
                ex = e;
            }
        }

        /// <summary>
        /// Unlike OnGetSettings, any exception from the service reaches the caller.
        /// </summary>
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            _deleverBillSetCntService.WritePrintCnt(dto);
        }
    }
}
