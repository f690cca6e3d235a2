/*
 * Wraps a single MLS order handler behind the Tool.IAPIMLS interface and adds no logic of its own.
 * The handler comes from the constructor and can be read or swapped through Order.
 */
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Service.Paipai;
using MarketplaceWebService.Model;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    /// <summary>
    /// MLS api实现类
    /// </summary>
    class APIMLS:Tool.IAPIMLS
    {
        /// <summary>
        /// MLS订单
        /// </summary>
         Tool.SysAPI.IAPIMLSOrder _order;

        /// <summary>
        /// MLS api实现类
        /// </summary>
        /// <param name="order"></param>
       public APIMLS(Tool.SysAPI.IAPIMLSOrder order)
        {
            // Stored as given; the constructor does not check it for null.
            _order = order;
        
        }
        #region 调用MLS 订单API接口
     /// <summary>
     /// MLS订单
     /// </summary>
        public Tool.SysAPI.IAPIMLSOrder Order{
            get{
                return _order;
            }
            set {
                _order = value;
            }
        }
        #endregion
    }
}
