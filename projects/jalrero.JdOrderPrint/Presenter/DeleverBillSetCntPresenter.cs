// DeleverBillSetCntPresenter: the delivery-note print settings (发货单打印内容设置) that the delivery-note template chooser's 打印效果设置 opens (no part
// of this tool holds it), written after the Kuaishou tool's (part 222) on this tool's own settings service (UserConfigService, part 175:
// ReadPrintCnt / SaveSettings of InvoiceBillPrintSettingEntity, the same keys AppConfig/Logistics as the sister tools' DeleverBillSetCntService).
using System;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Presenter
{
    public class DeleverBillSetCntPresenter : IDeleverBillSetCntPresenter, IPresenterBase
    {
        private readonly IUserConfigService _userConfigService;
        private DeleverBillSetCnteView _deleverBillSetCntView;

        public DeleverBillSetCntPresenter(IUserConfigService userConfigService)
        {
            _userConfigService = userConfigService;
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

        public void OnGetSettings(out InvoiceBillPrintSettingEntity dto, out Exception ex)
        {
            ex = null;
            dto = null;
            try
            {
                dto = _userConfigService.ReadPrintCnt();
            }
            catch (Exception exception)
            {
                ex = exception;
            }
        }

        public void WritePrintCnt(InvoiceBillPrintSettingEntity dto)
        {
            _userConfigService.SaveSettings(dto);
        }
    }
}
