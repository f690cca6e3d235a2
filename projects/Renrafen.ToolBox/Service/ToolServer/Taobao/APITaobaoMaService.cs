//公用
using Renrafen.ToolBox.Common;
//实体
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.SorterModel;
using Renrafen.ToolBox.DbEntity.ToolServer;
//EF
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer.Taobao;

using log4net;


namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// Carries the Taobao service marker interfaces and declares no members of its own.
    /// </summary>
    partial class APITaobaoMaService : IAPITaobaoMaService, IServiceBase
    {
    }
}
