using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 宝贝拍拍虚拟商品批量编辑DAO接口
    /// </summary>
    public interface IXnspPaipaiDao : ICommonDaoBase
    {
        /// <summary>
        /// 执行批量编辑
        /// </summary>
        /// <param name="itemIds">宝贝Id集合</param>
        /// <param name="editValue">编辑信息</param>
        void Save(IList<int> itemIds, string editValue);
    }
}
