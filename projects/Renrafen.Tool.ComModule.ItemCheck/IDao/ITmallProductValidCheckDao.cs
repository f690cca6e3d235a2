using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IDao
{
    /// <summary>
    /// 宝贝检测获取信息接口
    /// </summary>
    public interface ITmallProductValidCheckDao : ICommonDaoBase
    {
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="itemId">宝贝Id</param>
        /// <returns></returns>
        Sp_sysSort GetEntityByItemId(int itemId);
        /// <summary>
        /// 修改Cp_item
        /// </summary>
        /// <param name="item"></param>
        void ModifyCpItem(Cp_item item);
        /// <summary>
        /// 获取Sp_property
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetItemProperties(int itemId);
    }
}
