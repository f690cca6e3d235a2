/*
 * Plain data holder with no logic. It groups what was read from the local database for one item so
 * the parts can be handed on together for publishing: the item row and its content, pictures, shop
 * and system sorts, stored properties and the shop record. It also carries custom and sell
 * property data. Each property only reads or writes its backing field; nothing is validated,
 * defaulted or copied, so callers share the lists they assign.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 用来把本地数据库的提取的数据组装起来，并且传到Model层进行发布
    /// </summary>
    public class ItemPaipaiTablesInfo
    {
        #region currency
        /// <summary>
        /// The Sp_ types carry their namespace because only Renrafen.ToolBox.DbEntity is imported.
        /// Every member starts null and is set by the caller.
        /// </summary>
        private Tool.ComModule.DbEntity.Sp_item _item;

        /// <summary>
        /// The item row itself. The other Sp_ members hold rows belonging to this same item.
        /// </summary>
        public Tool.ComModule.DbEntity.Sp_item SpItem
        {
            get { return _item; }
            set { _item = value; }
        }
        private Tool.ComModule.DbEntity.Sp_itemContent _itemContent;

        public Tool.ComModule.DbEntity.Sp_itemContent SpItemContent
        {
            get { return _itemContent; }
            set { _itemContent = value; }
        }
        private IList<Tool.ComModule.DbEntity.Sp_pictures> _picturesList;

        public IList<Tool.ComModule.DbEntity.Sp_pictures> SpPicturesList
        {
            get { return _picturesList; }
            set { _picturesList = value; }
        }
        private IList<Tool.ComModule.DbEntity.Sp_shopSort> _itemShopClassList;

        public IList<Tool.ComModule.DbEntity.Sp_shopSort> SpShopSortList
        {
            get { return _itemShopClassList; }
            set { _itemShopClassList = value; }
        }
        private Renrafen.Tool.ComModule.DbEntity.Sp_sysSort _itemSysClass;

        public Renrafen.Tool.ComModule.DbEntity.Sp_sysSort SpSysSort
        {
            get { return _itemSysClass; }
            set { _itemSysClass = value; }
        }
        private IList<Tool.ComModule.DbEntity.Sp_property> _itemPropertyList;

        public IList<Tool.ComModule.DbEntity.Sp_property> SpPropertyList
        {
            get { return _itemPropertyList; }
            set { _itemPropertyList = value; }
        }

        /// <summary>
        /// Sys_shop resolves through the Renrafen.ToolBox.DbEntity import.
        /// </summary>
        private Sys_shop _shop;

        public Sys_shop SysShop
        {
            get { return _shop; }
            set { _shop = value; }
        }
        #endregion

        #region productData
        /// <summary>
        /// Custom property data kept as plain strings, next to the PropertyItem list below.
        /// PropertyItem is the same type PropertyTaobaoView serializes to and from its page.
        /// </summary>
        private string[] _customPropertyArray;

        public string[] CustomPropertyArray
        {
            get { return _customPropertyArray; }
            set { _customPropertyArray = value; }
        }
        private List<PropertyItem> _customPropertyValueList;

        public List<PropertyItem> CustomPropertyValueList
        {
            get { return _customPropertyValueList; }
            set { _customPropertyValueList = value; }
        }
        /// <summary>
        /// Sell property values use SellPropertyItem rather than PropertyItem.
        /// </summary>
        private List<SellPropertyItem> _sellPropertyValueList;

        public List<SellPropertyItem> SellPropertyValueList
        {
            get { return _sellPropertyValueList; }
            set { _sellPropertyValueList = value; }
        }
        private string _allowPicProName;

        public string AllowPicProName
        {
            get { return _allowPicProName; }
            set { _allowPicProName = value; }
        }
        #endregion
    }
}
