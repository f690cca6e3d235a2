using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:商品Dao
    /// </summary>
    public interface ISpItemDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取实体对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Sp_item Get(int id);

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="item"></param>
        void UpdateSpItem(Sp_item item);
    }
}
