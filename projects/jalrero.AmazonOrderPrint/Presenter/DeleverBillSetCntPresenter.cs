/*
 * Runs the print-settings dialog. Start fetches the view, which is built on first use, loads the
 * template file into it and shows it modally. While it is open, the view calls back into this
 * presenter to read and write settings through the injected service. OnGetSettings hands a service
 * failure back through an out exception instead of throwing. WritePrintCnt lets a failure
 * propagate to the caller.
 */
using System;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;


namespace jalrero.AmazonOrderPrint.Presenter
{
    public class DeleverBillSetCntPresenter : IDeleverBillSetCntPresenter
    {
        
        #region C'tor

        // constructor
        public DeleverBillSetCntPresenter(IDeleverBillSetCntService deleverBillSetCntService)
        {
            _deleverBillSetCntService = deleverBillSetCntService;
        }


        #endregion //C'tor

        #region Fields

        private readonly IDeleverBillSetCntService _deleverBillSetCntService;
        private DeleverBillSetCnteView _deleverBillSetCntView;

        /// <summary>
        /// The view is created on first access with Presenter pointing back here, so Start and
        /// every later callback use one dialog instance for the presenter's lifetime.
        /// </summary>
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


        #endregion //fields
        #region IPresenter 成员

        public void Start(string templateFile)
        {
            View.InitView(templateFile);
            View.ShowDialog();
        }
        //打印发货单
        public void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex)
        {
            // Both outs are cleared before the call. A caller therefore gets a null dto with ex
            // set on failure, or a null ex on success.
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
            _deleverBillSetCntService.WritePrintCnt(dto);
        }
        #endregion
    }
}
