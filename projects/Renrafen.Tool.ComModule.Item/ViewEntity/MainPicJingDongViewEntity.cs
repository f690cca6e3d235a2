/*
 * Carries the data for a main-picture view: the item id, the online key, a flag for sell-property
 * main pictures, the item's sell-property list, and SKU picture entities keyed by integer. Every
 * member is a plain get/set property with no checks or defaults beyond the type defaults.
 */
namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    public class MainPicJingDongViewEntity : ViewEntityBase
    {
        /// <summary>
        /// The flag is false until set. Only its setter and getter touch it here.
        /// </summary>
        private bool _isSellPropertyMainPic;
        private int itemId;
        private string onlineKey;
        /// <summary>
        /// Stays null until assigned, and the setter keeps the caller's list rather than a copy.
        /// </summary>
        private IList<Sp_property> _spPropertyList;
        /// <summary>
        /// The dictionary is null until assigned. The getter returns the same instance, so changes
        /// through it are seen by every holder of the entity.
        /// </summary>
        private Dictionary<int, Sp_jdSkuPic> entityDic;

        /// <summary>
        /// 颜色属性对应的主图是否有数据
        /// </summary>
        public bool IsSellPropertyMainPic
        {
            get
            {
                return this._isSellPropertyMainPic;
            }
            set
            {
                this._isSellPropertyMainPic = value;

            }
        }
        /// <summary>
        /// 商品Id
        /// </summary>
        public int ItemId
        {
            get
            {
                return this.itemId;
            }
            set
            {
                this.itemId = value;
            }
        }

        /// <summary>
        /// 待拍take
        /// </summary>
        public string OnlineKey
        {
            get
            {
                return this.onlineKey;
            }
            set
            {
                this.onlineKey = value;
            }
        }
        /// <summary>
        /// 销售属性集合（数据集合）
        /// </summary>
        public IList<Sp_property> spPropertyList
        {
            get
            {
                return this._spPropertyList;
            }
            set
            {
                this._spPropertyList = value;
            }
        }
        /// <summary>
        /// 京东sku图实体集合
        /// </summary>
        public Dictionary<int, Sp_jdSkuPic> SpJdSkuPicJingDongViewEntity
        {
            get
            {
                return this.entityDic;
            }
            set
            {
                this.entityDic = value;
            }
        }
    }
}
