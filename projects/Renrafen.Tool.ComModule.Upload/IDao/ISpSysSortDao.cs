using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:类目属性
    /// </summary>
    public interface ISpSysSortDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取类目对象
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_sysSort GetEntityByItemId(int itemId); 
    }
}
