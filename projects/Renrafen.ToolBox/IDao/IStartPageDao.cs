/*
 * Start-page data access: other tools and their versions, tool lookups and updates, shops, tool
 * tips, and a database-structure update.
 */
namespace Renrafen.ToolBox.IDao
{
    using Renrafen.ToolBox.ViewEntity;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using System.Collections.Generic;

    /// <summary>
    /// 用途：IStartPageDao
    /// </summary>
    internal interface IStartPageDao : IDaoBase
    {
        /// <summary>
        /// 获取其他工具以及其版本号信息
        /// </summary>
        IList<Tool_productsInfo> GetOtherTools();

        Tool_productsInfo GetToolByCode(string toolCode);

        /// <summary>
        /// 获取该工具对应的关联电商平台及其排序
        /// </summary>
        IList<Tool_SysInfo> GetToolSysInfo(string toolCode);

        /// <summary>
        /// 获取工具版本信息
        /// </summary>
        Tool_version GetToolVer(string toolCode);

        void UpdateTool(Tool_productsInfo tool);

        /// <summary>
        /// The shop members repeat the GetShops, GetShopById and DeleteShop signatures of
        /// IShopSetDao.
        /// </summary>
        IList<Sys_shop> GetShops();

        /// <summary>
        /// Returns view entities directly rather than DbEntity rows.
        /// </summary>
        IList<ToolTipViewEntity> GetToolTips();

        Sys_shop GetShopById(int shopId);

        void DeleteShop(int shopId);

        void UpdateDBStructure();

    }
}
