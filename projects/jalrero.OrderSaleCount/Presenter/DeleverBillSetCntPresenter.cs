/*
 * Shows the delivery-bill print count settings dialog for a given template file and moves the
 * count settings between that form and the injected service.
 */
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.Presenter
{
    public class DeleverBillSetCntPresenter:IDeleverBillSetCntPresenter
    {
        private readonly IDeleverBillSetCntService _deleverBillSetCntService;
        private DeleverBillSetCnteView _deleverBillSetCntView;
        public DeleverBillSetCntPresenter(IDeleverBillSetCntService deleverBillSetCntService)
        {
            _deleverBillSetCntService = deleverBillSetCntService;
        }
        /// <summary>
        /// Created once on first access with this presenter attached, then reused.
        /// </summary>
        public DeleverBillSetCnteView View
        {
            get
            {
                if (_deleverBillSetCntView==null)
                {
                    _deleverBillSetCntView = new DeleverBillSetCnteView {Presenter = this};
                }
                return _deleverBillSetCntView;
            }
        }
        /// <summary>
        /// 启动页面
        /// </summary>
        /// <param name="templateFile"></param>
        public void Start(string templateFile)
        {
            View.InitView(templateFile);
            View.ShowDialog();
        }
        /// <summary>
        /// 获取打印次数
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="ex"></param>
        public void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex)
        {
            // Both outputs start null so the caller gets either a result or an exception: on
            // failure dto stays null and ex holds the caught error instead of it propagating.
            ex = null;
            dto = null;
            try
            {
               dto= _deleverBillSetCntService.ReadPrintCnt();
            }
            catch (Exception e)
            {
                ex = e;
            }
        }
        /// <summary>
        /// 写入次数
        /// </summary>
        /// <param name="dto"></param>
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            // Unlike reading, writing lets any service exception propagate to the caller.
            _deleverBillSetCntService.WritePrintCnt(dto);
        }
    }
}
