/*
 * Keeps the IAPIPQDOrder given at construction and returns it through Order, whose setter can
 * replace it.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    internal class APIPQD : IAPIPQD
    {
        IAPIPQDOrder _order;

        public APIPQD(IAPIPQDOrder order)
        {
            _order = order;
        }

        #region IAPIPQD 成员

        public IAPIPQDOrder Order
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
