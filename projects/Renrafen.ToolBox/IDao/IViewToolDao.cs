/*
 * Reads a tool by code and its product sorts, returning the sorts as a single string.
 */
namespace Renrafen.ToolBox.IDao
{
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    /// <summary>
    /// 用途：IViewToolDao
    /// </summary>
    internal interface IViewToolDao : IDaoBase
    {
        Tool_productsInfo GetToolByCode(string toolCode);
        string GetToolProductSorts(string toolCode);
    }
}
