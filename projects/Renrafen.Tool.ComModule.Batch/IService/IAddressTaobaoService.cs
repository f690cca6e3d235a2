/*
 * Service contract that loads item rows and saves a province/city choice for them.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// Save takes a single province and city pair along with the list, so every row in it shares
    /// that pair.
    /// </summary>
    public interface IAddressTaobaoService : ICommonServiceBase
    {

        #region 方法


        /// <summary>
        /// Loads the rows to display for the given item ids.
        /// </summary>
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);        
        /// <summary>
        /// 保存
        /// </summary>
        void Save(IList<BatchItemViewEntity> list, Sys_sysAddress provinceAddress, Sys_sysAddress cityAddress); 
        #endregion

    }
}
