/*
 * Shows the dialog for the invoice-number settings of a template file, and reads and writes those
 * settings through the service. Start initialises the lazily created view with the template file
 * name before showing it modally.
 */
using System;
 
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.Presenter
{
    public class DeleverBillSetCntPresenter : IDeleverBillSetCntPresenter
    {
        private readonly IDeleverBillSetCntService _deleverBillSetCntService=null;

        public DeleverBillSetCntPresenter(IDeleverBillSetCntService deleverBillSetCntService)
        {
            _deleverBillSetCntService = deleverBillSetCntService;
        }

        private DeleverBillSetCnteView _deleverBillSetCntView=null;//发货单单号重置页面

        public DeleverBillSetCnteView View
        {
            get
            {
                if (_deleverBillSetCntView==null)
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
            // Both outputs start as null, so exactly one of them is set after the call when the
            // service returns a settings object.
            ex = null;
            dto = null;
            try
            {
                dto = _deleverBillSetCntService.ReadPrintCnt();//读取发货单单号设置的属性
            }
            catch(Exception exception)
            {
                // A failing read does not throw here; dto stays null and the exception comes back
                // in ex, so callers check ex before using dto.
                ex = exception;
            }
        }

        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            // Unlike OnGetSettings, exceptions from the write reach the caller.
            _deleverBillSetCntService.WritePrintCnt(dto);//保存发货单单号的设置
        }
    }
}
