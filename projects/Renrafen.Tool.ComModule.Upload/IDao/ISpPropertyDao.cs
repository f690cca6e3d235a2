/*
 * Declares lookups of Sp_property rows for an item: by item id alone, by item and property id, or
 * by item and value.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:属性表
    /// </summary>
    public interface ISpPropertyDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取商品属性表列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetList(int itemId);
        IList<Sp_property> GetList(int itemId, int propertyId);
        Sp_property GetProperty(int itemId, string value);
    }
}
