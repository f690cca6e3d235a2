/*
 * Implements IAPIZhe800 by holding one IAPIZhe800Order. The constructor stores it, Order returns
 * it without copying, and the setter replaces it for all later readers.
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
    internal class APIZhe800 : IAPIZhe800
    {
        IAPIZhe800Order _order;

        public APIZhe800(IAPIZhe800Order order)
        {
            _order = order;
        }

        #region IAPIZhe800 成员

        public IAPIZhe800Order Order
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
