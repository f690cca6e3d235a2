using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IDao
{
    /// <summary>
    /// Data access for editing a Paipai listing. Besides staging edits on a test copy, it works
    /// with custom property values for colours and sizes. GetOldProductColor and GetOldSizePropList
    /// return the values already stored for an item. SaveChangeProductSellProperty then saves the
    /// new colour and size lists against the item ID. GetColorValueId looks up a value ID by item
    /// and display name and returns it as a string, not an int. GetPropertyValueEntity looks up a
    /// system property value by system ID, sort ID and name together. GetCustomPropertyForAllowPic
    /// returns the one custom property that may carry pictures, not a list.
    /// </summary>
    public interface IItemPaipaiDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取商品实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_item GetItem(int itemId);

        /// <summary>
        /// 获取图片列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_pictures> GetSpPicturesList(int itemId);

        /// <summary>
        /// 获取详描
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        string GetContent(int itemId);

        /// <summary>
        /// 获取Sort
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        int GetSysSortId(int itemId);

        /// <summary>
        /// 属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetSpPropertyList(int itemId);

        /// <summary>
        /// 自定义属性值列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_customPropertyValue> GetSpCustomPropertyValueList(int itemId);

        /// <summary>
        /// 获取允许添加图片的自定义属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_customProperty GetCustomPropertyForAllowPic(int itemId);

        /// <summary>
        /// 互斥属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSpSellPropertyList(int itemId);

        /// <summary>
        /// 获取系统店铺
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sys_shop GetSysShop(int itemId);

        #region 优化添加

        /// <summary>
        /// 创建测试存储过程，返回的测试用商品ID
        /// </summary>
        /// <param name="itemPaipaiTablesInfo"></param>
        /// <returns></returns>
        int CreateTestItem(ItemPaipaiTablesInfo itemPaipaiTablesInfo);

        /// <summary>
        /// 删除测试临时数据
        /// </summary>
        /// <param name="testItemId"></param>
        void DeleteTestItem(int testItemId);

        /// <summary>
        /// 测试数据赋值至正式数据
        /// </summary>
        /// <param name="testItemId"></param>
        void UpdateTestItem(int testItemId);

        /// <summary>
        /// 保存当前修改信息
        /// </summary>
        /// <param name="itemPaipaiTablesInfo"></param>
        /// <param name="itemId"></param>
        void UpdateItem(ItemPaipaiTablesInfo itemPaipaiTablesInfo,int itemId);

        /// <summary>
        /// 获取属性值编号
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="propertyValueName"></param>
        /// <returns></returns>
        string GetColorValueId(int itemId, string propertyValueName);

        /// <summary>
        /// 获取旧的拍拍尺码列表
        /// </summary>
        /// <param name="spItemId"></param>
        /// <returns></returns>
        IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId);

        /// <summary>
        /// 获取旧的颜色列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_customPropertyValue> GetOldProductColor(int itemId);

        /// <summary>
        /// 保存旧的商品属性值（改变）
        /// </summary>
        /// <param name="newColorEntityList"></param>
        /// <param name="newSizeEntityList"></param>
        /// <param name="spItemId"></param>
        void SaveChangeProductSellProperty(IList<Sp_customPropertyValue> newColorEntityList, IList<Sp_customPropertyValue> newSizeEntityList, int spItemId);

        /// <summary>
        /// 返回属性值SysPropertyValue表对象
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sortId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        Sys_sysPropertyValue GetPropertyValueEntity(int sysId, int sortId, string name);
        #endregion
    }
}
