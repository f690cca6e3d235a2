/*
 * Shows a modal dialog for print count settings of a template file and passes reads and writes of
 * those settings to the service. Start initialises the view with the template path, creating the
 * view with this presenter attached on first use, and then shows it. OnGetSettings returns a read
 * failure as an out value instead of throwing it.
 */
using System;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class DeleverBillSetCntPresenter : IDeleverBillSetCntPresenter
    {
        private readonly IDeleverBillSetCntService _deleverBillSetCntService;

        public DeleverBillSetCntPresenter(IDeleverBillSetCntService deleverBillSetCntService)
        {
            _deleverBillSetCntService = deleverBillSetCntService;
        }

        private DeleverBillSetCnteView _deleverBillSetCntView;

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
            // The dialog result is ignored and Start returns nothing.
            View.ShowDialog();
        }

        public void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex)
        {
            // Both outs are cleared first, so a failed read yields a null dto and the exception,
            // and a successful read yields a null exception.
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

        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            // Unlike the read, exceptions from the write are not caught here and reach the caller.
            _deleverBillSetCntService.WritePrintCnt(dto);
        }
    }
}
