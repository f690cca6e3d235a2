/*
 * Declares data access for the Tmall product conversion: listing and deleting Sp_property records,
 * and writing a Cp_item to products.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IDao
{
    public interface ITmallProductConvertDao : ICommonDaoBase
    {
        /// <summary>
        /// Takes an item id and returns a list of Sp_property records.
        /// </summary>
        IList<Sp_property> GetPropertyList(int itemId);
        /// <summary>
        /// 删除Sp_property
        /// </summary>
        /// <param name="id"></param>
        void DeleteItemProperty(int id);
        /// <summary>
        /// 写入到产品
        /// </summary>
        /// <param name="cpItem"></param>
        void AddToProduct(Cp_item cpItem);
    }
}
