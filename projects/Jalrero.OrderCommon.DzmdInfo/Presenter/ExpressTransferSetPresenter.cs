/*
 * Opens the express transfer settings window. The presenter holds no service and keeps no state
 * other than the view, which is created the first time ExpressTransferSetView is read.
 */
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// ExpressTransferSetPresenter
    /// </summary>
    public class ExpressTransferSetPresenter : IExpressTransferSetPresenter, IPresenterBase
    {

        #region --变量声明--
        private ExpressTransferSet _View;
        #endregion

        #region --属性声明--

        public ExpressTransferSet ExpressTransferSetView
        {
            get
            {
                // Unlike the other presenters, this one does not give the new view a Presenter
                // reference, so the view is returned exactly as it was constructed.
                if(_View == null)
                {
                    _View = new ExpressTransferSet();
                }
                return _View;
            }

            set
            {
                _View = value;
            }
        }
        #endregion

        #region --构造函数--

        #endregion

        #region IPresenter Members

        public void Start()
        {
            ExpressTransferSetView.Show();
            ExpressTransferSetView.ShowDialog();
        }
        #endregion

        #region --方法实现--
       
        #endregion
    }
}
