// ShipTemplateService: this tool's express-template service; no part of this tool holds it, written after the Douyin shop tool's copy (part 143)
// with the member its callers use (the templates are the order module's, read through this tool's ShipTemplateDao).
using System.Data;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Service
{
    public class ShipTemplateService : IShipTemplateService, IServiceBase
    {
        private IShipTemplateDao _dao;

        public ShipTemplateService(IShipTemplateDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// 获取显示的物流公司
        /// </summary>
        public DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }
    }
}
