/*
 * Data access for tool download and upgrade: reads a tool's product, version and upgrade domain,
 * and records its current version.
 */
namespace Renrafen.ToolBox.IDao
{
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    /// <summary>
    /// 说明：IDownOrUpgradeToolDao
    /// </summary>
    internal interface IDownOrUpgradeToolDao : IDaoBase
    {
        string UpgradeDomain { get; }
        Tool_productsInfo GetProduct(string toolCode);
        Tool_productsInfo GetToolByCode(string toolCode);
        Tool_version GetToolVer(string toolCode);
        void InsertOrUpdateToolVersion(string toolCode, string curVersion);
    }
}
