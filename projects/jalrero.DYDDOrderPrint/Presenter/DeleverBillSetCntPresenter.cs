/*
 * Handles the dialog that sets how many copies of the delivery bill are printed. Start initialises
 * the view, which is created on first access, with a template file and shows it modally. While the
 * dialog is open, the view reads the setting through OnGetSettings and saves it through
 * WritePrintCnt, and both go to the service.
 */
using System;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.View;
using jalrero.DYDDOrderPrint.Common;

namespace jalrero.DYDDOrderPrint.Presenter
{
    //功能：设置发货单打印份数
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

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="templateFile"></param>
        public void Start(string templateFile)
        {         
            View.InitView(templateFile);
            View.ShowDialog();
        }
        /// <summary>
        /// 读取打印份数
        /// </summary>
        public void OnGetSettings(out LogisiticsBillPrintSettingDTO dto,out Exception ex)
        {
            // Both outputs are cleared first, so a failed read leaves dto null, and success leaves
            // ex null; the exception is handed back rather than thrown.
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
        /// 写入打印份数
        /// </summary>
        /// <param name="dto"></param>
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            // Unlike reading, any exception from writing propagates to the calling view.
            _deleverBillSetCntService.WritePrintCnt(dto); 
        }
    }
}
