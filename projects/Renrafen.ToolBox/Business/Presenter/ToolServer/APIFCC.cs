/*
 * Holds the IAPIFCCOrder passed at construction. Order returns it unchanged and can swap it for
 * another instance.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    internal class APIFCC : IAPIFCC
    {
        IAPIFCCOrder _order;

        public APIFCC(IAPIFCCOrder order)
        {
            _order = order;
        }

        #region IAPIFCC 成员

        public IAPIFCCOrder Order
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
