using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 宝贝有效期批量编辑DAO接口
    /// </summary>
    public interface IValidDatePaipaiDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取宝贝对象
        /// </summary>
        /// <param name="itemIdList">宝贝Id集合</param>
        /// <returns>宝贝集合</returns>
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);

        /// <summary>
        /// 执行批量编辑
        /// </summary>
        /// <param name="spItemList">宝贝集合</param>
        void SaveChange(IList<Sp_item> spItemList);
    }
}
