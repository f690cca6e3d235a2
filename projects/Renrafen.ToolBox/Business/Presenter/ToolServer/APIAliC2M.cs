/*
 * Holds one IAPIAliC2MOrder reference, set by the constructor or the Order setter, and returns it
 * unchanged. The class has no access modifier, so it is internal by default.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.AliC2M;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    class APIAliC2M : Renrafen.ToolBox.Tool.IAPIAliC2M
    {
        private Renrafen.ToolBox.Tool.IAPIAliC2MOrder _apiAliC2MOrder = null;

        public APIAliC2M(Renrafen.ToolBox.Tool.IAPIAliC2MOrder apiAliC2MOrder)
        {
            _apiAliC2MOrder = apiAliC2MOrder;
        }
        #region IAPIAliC2M 成员

        public Tool.IAPIAliC2MOrder Order
        {
            get
            {
                return _apiAliC2MOrder;
            }
            set
            {
                _apiAliC2MOrder = value;
            }
        }

        #endregion
    }
}
