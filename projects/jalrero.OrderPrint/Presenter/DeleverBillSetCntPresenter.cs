/*
 * Shows the delivery-note print settings dialog for a given template file and lets it read and
 * write the print content settings. Start initialises the view, created on first access, with the
 * template path before showing it modally. OnGetSettings reports failures through an out exception
 * instead of throwing.
 */
using System;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderPrint.Common;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Presenter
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



        #region  发货单打印设置

        /// <summary>
        /// Both outputs start null. On success, ex stays null. On failure, dto stays null and ex
        /// holds the caught exception, so callers should check ex first.
        /// </summary>
        public void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex)
        {
            ex = null;
            dto = null;
            try
            {
                dto = _deleverBillSetCntService.ReadPrintCnt();
            }
            catch (Exception excp)
            {
                ex = excp;
            }
        }

        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            // Exceptions from the service are not caught here, unlike the read path.
            _deleverBillSetCntService.WritePrintCnt(dto);
        }
        #endregion
    }
}
