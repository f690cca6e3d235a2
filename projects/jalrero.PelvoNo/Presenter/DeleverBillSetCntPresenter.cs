/*
 * Lazily builds a dialog view linked back to this presenter, shows it for a template file, and
 * passes print-count settings between that view and an injected service. Reads report failures
 * through an out parameter, while writes let service exceptions reach the caller.
 */
using System;
using jalrero.PelvoNo.IPresenter;
using jalrero.PelvoNo.IService;
using jalrero.PelvoNo.Presenter;
using jalrero.PelvoNo.View;
using Jalrero.OrderCommon.Common;
using jalrero.PelvoNo.Common;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.SmsTmp;
using jalrero.PelvoNo;
using jalrero.DbEntity;
using jalrero.Tool;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.LogisticsTmp;
namespace jalrero.PelvoNo.Presenter
{
    public class DeleverBillSetCntPresenter : IDeleverBillSetCntPresenter, IPresenterBase
    {
        private readonly IDeleverBillSetCntService _deleverBillSetCntService;
        private DeleverBillSetCnteView _deleverBillSetCntView = null;
        public DeleverBillSetCntPresenter(IDeleverBillSetCntService deleverBillSetCntService)
        {
            this._deleverBillSetCntService = deleverBillSetCntService;
        }

        public DeleverBillSetCnteView View
        {
            get
            {
                // The view is created on first access and given this presenter, so every later use
                // of View shares that one dialog instance.
                if (this._deleverBillSetCntView == null)
                {
                    this._deleverBillSetCntView = new DeleverBillSetCnteView();
                    this._deleverBillSetCntView.Presenter = this;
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
            // Both outputs are reset first, so a failed read yields a null dto plus the caught
            // exception, and a successful read leaves ex null.
            ex = null;
            dto = null;
            try
            {
                dto = this._deleverBillSetCntService.ReadPrintCnt();
            }
            catch (Exception e)
            {
                ex = e;
            }
        }
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            _deleverBillSetCntService.WritePrintCnt(dto);
        }
    }
}
