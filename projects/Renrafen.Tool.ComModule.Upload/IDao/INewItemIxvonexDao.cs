using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:新增阿里巴巴ME商品
    /// </summary>
    public interface INewItemIxvonexDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取阿里巴巴商品
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_ixvonexItem GetIxvonexItem(int itemId);
        /// <summary>
        /// 更新商品
        /// </summary>
        /// <param name="item"></param>
        void UpdateIxvonexItem(Sp_ixvonexItem item);
    }
}
