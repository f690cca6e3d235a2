/*
 * Implements IAPIDD by holding one IAPIDDOrder reference. The constructor and the Order setter
 * write the same field, and the getter returns whatever was stored last, null included.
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
    internal class APIDD : IAPIDD
    {
        IAPIDDOrder _order;

        public APIDD(IAPIDDOrder order)
        {
            _order = order;
        }

        #region IAPIDD 成员

        public IAPIDDOrder Order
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
