/*
 * Defines two independent holders: APIDYXD keeps an IAPIDYXDOrder and APIDYXDCJDD keeps an
 * IAPIDYXDCJDDOrder. Each returns its reference through Order. Neither calls the service it holds,
 * and they share no state.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    /// <summary>
    /// Holds the MELLEDOR order service. The reference is stored as given and can be replaced through
    /// Order.
    /// </summary>
    internal class APIDYXD : IAPIDYXD
    {
        IAPIDYXDOrder _order;

        public APIDYXD(IAPIDYXDOrder order)
        {
            _order = order;
        }

        #region IAPIDYXD 成员

        public IAPIDYXDOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Separate from APIDYXD, with its own field. Assigning Order on one holder leaves the other
    /// untouched.
    /// </summary>
    internal class APIDYXDCJDD : IAPIDYXDCJDD
    {
        IAPIDYXDCJDDOrder _order;

        public APIDYXDCJDD(IAPIDYXDCJDDOrder order)
        {
            _order = order;
        }

        #region IAPIDYXDCJDD 成员

        /// <summary>
        /// Returns the reference from the constructor unless the setter has replaced it since. No
        /// copy is made.
        /// </summary>
        public IAPIDYXDCJDDOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        #endregion
    }
}
