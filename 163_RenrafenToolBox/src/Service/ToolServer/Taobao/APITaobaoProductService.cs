//公用
using Renrafen.ToolBox.Common;
//实体
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.SorterModel;
using Renrafen.ToolBox.DbEntity.ToolServer;
//EF
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer.Taobao;

using Renrafen.CommonUtil;

using log4net;


namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// Declares no members; its interfaces come with no implementation in this class.
    /// </summary>
    class APITaobaoProductService : IAPITaobaoProductService, IServiceBase
    {
    }
}
