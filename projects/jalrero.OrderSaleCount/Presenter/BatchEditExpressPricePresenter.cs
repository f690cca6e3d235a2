/*
 * Serves a modal form for editing express prices in bulk. The form is created lazily on first use
 * and given a back-reference to this presenter, while template loading and saving go straight
 * through the injected service. Start must run before the form can call back. Dispose only drops
 * the form reference, so the next Start builds a fresh form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
namespace jalrero.OrderSaleCount.Presenter
{
    public class BatchEditExpressPricePresenter : IBatchEditExpressPricePresenter
    {
        #region 属性
        private BatchEditExpressPriceView _batchEditExpressPriceView;
        private IBatchEditExpressPriceService _batchEditExpressPriceService;

        /// <summary>
        /// Lazily builds the form once and wires its Presenter to this instance, so every later
        /// access, including from Start, reuses the same form until Dispose clears the field.
        /// </summary>
        private BatchEditExpressPriceView View
        {
            get
            {
                if (_batchEditExpressPriceView == null)
                {
                    _batchEditExpressPriceView = new BatchEditExpressPriceView();
                    _batchEditExpressPriceView.Presenter = this;
                }
                return _batchEditExpressPriceView;
            }
        }
        #endregion

        public BatchEditExpressPricePresenter(IBatchEditExpressPriceService batchEditExpressPriceService)
        {
            _batchEditExpressPriceService = batchEditExpressPriceService;
        }
        #region 公共方法
        public IList<Sys_shipTempLate> GetAllShipTemplate()
        {
            return _batchEditExpressPriceService.GetAllShipTemplate();
        }

        /// <summary>
        /// 显示窗体
        /// </summary>
        public void Start()
        {
            View.initView();
            View.ShowDialog();
        }
        /// <summary>
        /// 批量修改快递价格
        /// </summary>
        /// <param name="shipTemplateList"></param>
        /// <returns></returns>
        public bool SaveEditData(IList<Sys_shipTempLate> shipTemplateList)
        {
            return _batchEditExpressPriceService.SaveEditData(shipTemplateList);
        }
        public void Dispose()
        {
            _batchEditExpressPriceView = null;
        }
        #endregion 
    }
}
