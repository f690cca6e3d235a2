/*
 * Implements IAPIELM by keeping one IAPIELMOrder. The getter returns it as stored, and the setter
 * replaces it, so the last assignment wins for every later caller of Order.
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
    internal class APIELM : IAPIELM
    {
        IAPIELMOrder _order;

        public APIELM(IAPIELMOrder order)
        {
            _order = order;
        }

        #region IAPIELM 成员

        public IAPIELMOrder Order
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
