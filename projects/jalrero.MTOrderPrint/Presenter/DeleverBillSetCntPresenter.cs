/*
 * Presenter for a modal dialog that edits print-count settings for a template file. Start
 * initializes the view with the file and shows it. The view reads settings through OnGetSettings
 * and saves them through WritePrintCnt, and both calls delegate to the service.
 */
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using System;
using jalrero.MTOrderPrint.DbEntity;
using Renrafen.CommonUtil;


namespace jalrero.MTOrderPrint.Presenter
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
        /// Errors come back through ex instead of being thrown, and dto stays null when the read
        /// fails; both outs start as null so they are set on every path.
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
