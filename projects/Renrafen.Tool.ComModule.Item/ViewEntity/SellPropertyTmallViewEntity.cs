/*
 * Holds data for one view in plain properties over private fields: two lists of property entries,
 * a decimal price, three integer identifiers and a string identifier. No accessor validates,
 * converts or triggers anything, so values are stored and returned exactly as given.
 */
using RenrafenCommonUtil;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public class SellPropertyTmallViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// Null until assigned, since nothing here creates the list; callers must set it before
        /// iterating.
        /// </summary>
        private List<PropertyItem> _SellPropertyList;
        /// <summary>
        /// 销售属性集合
        /// </summary>
        public List<PropertyItem> SellPropertyList
        {
            get { return _SellPropertyList; }
            // Keeps the caller's list reference, so later changes to that list show through this
            // property.
            set { _SellPropertyList = value; }
        }

        /// <summary>
        /// Also null until assigned; nothing here links it to SellPropertyList.
        /// </summary>
        private List<SellPropertyItem> _SellPropertyValueList;

        public List<SellPropertyItem> SellPropertyValueList
        {
            get { return _SellPropertyValueList; }
            set { _SellPropertyValueList = value; }
        }

        /// <summary>
        /// Defaults to 0; any value, including negatives, is accepted.
        /// </summary>
        private decimal _JdPrice;
        /// <summary>
        /// 获取或设置 他店价
        /// </summary>
        public decimal JdPrice
        {
            get
            {
                return this._JdPrice;
            }
            set
            {
                this._JdPrice = value;
            }
        }
        /// <summary>
        /// 获取或设置 SysSortId
        /// </summary>
        private int _SysSortId;
        public int SysSortId
        {
            get
            {
                return this._SysSortId;
            }
            set
            {
                this._SysSortId = value;
            }
        }

        private int _itemId;
        /// <summary>
        /// 获取或设置 商品ID
        /// </summary>
        public int ItemId
        {
            get
            {
                return this._itemId;
            }
            set
            {
                this._itemId = value;
            }
        }
        private int _shopId;
        /// <summary>
        /// Named in lower case, unlike the other properties, so name-based binding must use shopId.
        /// </summary>
        public int shopId
        {
            get { return _shopId; }
            set { _shopId = value; }
        }

        /// <summary>
        /// 临时ID
        /// </summary>
        private string _TempId;
        /// <summary>
        /// 临时ID
        /// </summary>
        public string TempId
        {
            // Null unless assigned.
            get { return _TempId; }
            set { _TempId = value; }
        }
    }
}
