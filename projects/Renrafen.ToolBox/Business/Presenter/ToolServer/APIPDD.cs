/*
 * Holds two separate order services for IAPIPDD: one IAPIPDDOrder through Order and one
 * IAPINewPDDOrder through NewOrder. Both are set together in the constructor but can be replaced
 * one at a time.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.PDD;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    internal class APIPDD : IAPIPDD
    {
        Tool.SysAPI.IAPIPDDOrder _order;
        Tool.SysAPI.IAPINewPDDOrder _neworder;
        public APIPDD(Tool.SysAPI.IAPIPDDOrder order, Tool.SysAPI.IAPINewPDDOrder neworder)
        {
            _order = order;
            _neworder = neworder;
        }

        #region IAPIPDD 成员

        public Tool.SysAPI.IAPIPDDOrder Order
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

        /// <summary>
        /// Independent of Order. Setting one property leaves the other reference unchanged.
        /// </summary>
        public Tool.SysAPI.IAPINewPDDOrder NewOrder
        {
            get
            {
                return _neworder;
            }
            set
            {
                _neworder = value;
            }
        }

        #endregion
    }
}
