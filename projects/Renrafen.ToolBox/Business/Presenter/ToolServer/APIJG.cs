/*
 * Holds the IAPIJGOrder given at construction and returns it through Order, which can also replace
 * it.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    internal class APIJG : IAPIJG
    {
        IAPIJGOrder _order;

        public APIJG(IAPIJGOrder order)
        {
            _order = order;
        }

        #region IAPIJG 成员

        public IAPIJGOrder Order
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
