/*
 * Service contract for the batch category edit.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// Loading returns the rows and also the shop id through an out parameter. Save takes a
    /// ShopSortTaobaoViewEntity rather than a view type of its own.
    /// </summary>
    public interface ICategoryJingDongService : ICommonServiceBase
    {
        #region 方法

       /// <summary>
       /// 获取产品目录批量编辑界面数据源
       /// </summary>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList, out int shopId);

       /// <summary>
       /// 保存
       /// </summary>
        void SaveChange(ShopSortTaobaoViewEntity viewEntity);

        #endregion 方法
    }
}
