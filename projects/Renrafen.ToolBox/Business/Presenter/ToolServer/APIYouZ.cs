/*
 * Holds two references for IAPIYouZ, an IKDTOrder through Order and an IKDTLogistics through
 * Logistics. Both are set in the constructor, and each can be replaced separately.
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
    internal class APIYouZ : IAPIYouZ
    {
        IKDTOrder _order;
        IKDTLogistics _logistics;

        public APIYouZ(IKDTOrder order, IKDTLogistics logistics)
        {
            _order = order;
            _logistics = logistics;
        }

        #region IAPIYouZ 成员

        public IKDTOrder Order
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
        /// Has its own field, separate from Order. Setting it leaves the order service in place.
        /// </summary>
        public IKDTLogistics Logistics
        {
            get
            {
                return _logistics;
            }
            set
            {
                _logistics = value;
            }
        }

        #endregion
    }
}
