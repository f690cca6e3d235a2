/*
 * Service contract with a single batch save.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// No access modifier is declared, so the interface is internal and visible only inside its own
    /// assembly. Save applies one string value to all given item ids.
    /// </summary>
    interface ICustomMadeService : ICommonServiceBase
    {
        #region 方法
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="itemIds">宝贝ids</param>
        /// <param name="editValue">修改的值</param>
        void Save(IList<int> itemIds, string editValue); 
        #endregion
    }
}
