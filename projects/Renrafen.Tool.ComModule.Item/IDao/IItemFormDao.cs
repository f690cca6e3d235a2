using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IDao
{
    /// <summary>
    /// 商品表单Dao层
    /// </summary>
    public interface IItemFormDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取编辑商品对象
        /// </summary>
        Sp_item GetSpItem(int itemId);
    }
}
