using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:商品描述内容Dao
    /// </summary>
    public interface ISpItemContentDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取商品描述内容
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_itemContent GetEntityByItemId(int itemId);
        
    }
}
