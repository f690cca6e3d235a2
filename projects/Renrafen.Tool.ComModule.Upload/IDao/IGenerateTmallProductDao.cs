using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:生成天猫类商品
    /// </summary>
    public interface IGenerateTmallProductDao : ICommonDaoBase
    {
        /// <summary>
        /// 生成天猫类商品
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        int GenerateTmallProductByTaobaoSpEntity(Sp_item spItem);

        /// <summary>
        /// 更新item表中productId
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="cpItemId"></param>
        void UpdateSpItem(Sp_item spItem, int cpItemId);

        /// <summary>
        /// 获取tmall商品关键属性数量
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        int GetTmallProductKeyPropertyCount(int sortId);
    }
}
