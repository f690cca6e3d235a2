using Renrafen.ToolBox.Business.IService.ToolServer.PELBETEC;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    /// <summary>
    /// Holds the PELBETEC trade service, exposed as Trade rather than Order. The reference is stored as
    /// given and can be replaced.
    /// </summary>
    internal class APIMGJ : IAPIMGJ
    {
        Tool.SysAPI.IAPIMGJTrade _trade;
        public APIMGJ(Tool.SysAPI.IAPIMGJTrade trade)
        {
            _trade = trade;
        }

        #region IAPIMGJ 成员

        public Tool.SysAPI.IAPIMGJTrade Trade
        {
            get
            {
                return _trade;
            }
            set
            {
                _trade = value;
            }
        }

        #endregion
    }
}
