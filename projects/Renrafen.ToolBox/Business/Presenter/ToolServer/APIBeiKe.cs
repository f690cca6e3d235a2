/*
 * Keeps one IAPIBeiKeOrder for callers that reach it through Order. The constructor and setter
 * store the same field, and the getter returns it unchanged.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    internal class APIBeiKe : IAPIBeiKe
    {
        IAPIBeiKeOrder _order;

        public APIBeiKe(IAPIBeiKeOrder order)
        {
            _order = order;
        }

        #region IAPIBeiKe 成员

        public IAPIBeiKeOrder Order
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
