using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:食品安全Dao
    /// </summary>
    public interface ISpFoodSecurityDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取食品安全对象
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_foodSecurity GetEntityByItemId(int itemId);
        
    }
}
