// DeleverBillSetCntPresenter: no part of this tool holds it; written after the Taobao order tool's DeleverBillSetCntPresenter (projects/jalrero.OrderPrint/Presenter/DeleverBillSetCntPresenter.cs), in this tool's namespace.
using System;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AliC2MOrderPrint.Common;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.Presenter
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



        /// <summary>
        /// The template file is loaded into the view before the modal dialog opens.
        /// </summary>
        public void Start(string templateFile)
        {
            View.InitView(templateFile);
            View.ShowDialog();
        }



        #region  发货单打印设置

        /// <summary>
        /// Reports a read failure through ex instead of throwing. dto stays null when ex is set.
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
            _deleverBillSetCntService.WritePrintCnt(dto);
        }
        #endregion
    }
}
