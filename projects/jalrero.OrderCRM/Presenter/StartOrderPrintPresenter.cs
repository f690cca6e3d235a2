/*
 * Opens the order list by fetching an order-list presenter through ObjectGetter on first use and
 * calling its Start.
 */
using jalrero.OrderCRM.IPresenter;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IService;
using Jalrero.OrderCommon.Common;
using jalrero.Common;
using jalrero.Tool;

namespace jalrero.OrderCRM.Presenter
{
    public class  StartOrderPrintPresenter: IStartOrderPrintPresenter, IPresenterBase
    {
       #region 变量
        private IOrderListPresenter _orderListPresneter;

        #region 属性
        /// <summary>
        /// A caller can supply the presenter through the setter. The getter fetches one only while
        /// the field is null, so a set instance is used instead of a fetched one.
        /// </summary>
        public  IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (null == _orderListPresneter)
                {
                    _orderListPresneter = ObjectGetter.GetPresenter<IOrderListPresenter>();

                }
                return _orderListPresneter;
            }
            set
            {
                _orderListPresneter = value;
            }
        }
        #endregion
       #endregion
      #region 方法
        public void Start()
        {
            this.OrderListPresenter.Start();
        }
      #endregion
    }
   
}
