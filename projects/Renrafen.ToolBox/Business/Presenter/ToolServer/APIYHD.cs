/*
 * Keeps one IAPIYHDOrder behind the IAPIYHD interface. The field is set by the constructor and can
 * be swapped through Order, whose getter returns whatever was stored last.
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
    internal class APIYHD : IAPIYHD
    {
        IAPIYHDOrder _order;

        public APIYHD(IAPIYHDOrder order)
        {
            _order = order;
        }

        #region IAPIYHD 成员

        public IAPIYHDOrder Order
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
