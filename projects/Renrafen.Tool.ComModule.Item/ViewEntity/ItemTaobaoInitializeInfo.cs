/*
 * Carries the lookup lists an item-editing screen reads when it initializes, all in one object.
 * These are shop shipping options, enum item lists for item type, sale type, hours, minutes, sale
 * dates, on-sale state and shipping way, and the province addresses. It also carries two property
 * controls. Members are bare get/set pairs whose fields start null, so a consumer gets null for
 * any list the loader did not fill. The control members are typed as UserControl, so any control
 * can be assigned, for example a PropertyTaobaoView, which derives from DevExpress
 * XtraUserControl.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 商品管理 初始化商品时 读取
    /// </summary>
    public class ItemTaobaoInitializeInfo : ViewEntityBase
    {
        /// <summary>
        /// 店铺运送方式
        /// </summary>
        private IList<Sys_shopShip> _shopShipList;

        /// <summary>
        /// Shop-specific shipping rows, kept separate from ShipWayList, which holds enum items
        /// rather than Sys_shopShip rows.
        /// </summary>
        public IList<Sys_shopShip> SysShopShipList
        {
            get { return _shopShipList; }
            set { _shopShipList = value; }
        }

        /// <summary>
        /// 宝贝类型
        /// </summary>
        private IList<Sys_sysEnumItem> _newOrOldList;
        /// <summary>
        /// 宝贝类型
        /// </summary>
        public IList<Sys_sysEnumItem> NewOrOldList
        {
            get { return _newOrOldList; }
            set { _newOrOldList = value; }
        }
        /// <summary>
        /// 出售类型
        /// </summary>
        private IList<Sys_sysEnumItem> _sellTypeList;
        /// <summary>
        /// 出售类型
        /// </summary>
        public IList<Sys_sysEnumItem> SellTypeList
        {
            get { return _sellTypeList; }
            set { _sellTypeList = value; }
        }
        /// <summary>
        ///  有效时间
        /// </summary>
        private IList<Sys_sysEnumItem> _hourList;
        /// <summary>
        ///  有效时间
        /// </summary>
        public IList<Sys_sysEnumItem> HourList
        {
            // Hours and minutes are two separate lists of the same enum item type, so a time
            // choice is assembled from both.
            get { return _hourList; }
            set { _hourList = value; }
        }
        /// <summary>
        ///  有效时间
        /// </summary>
        private IList<Sys_sysEnumItem> _minuteList;
        /// <summary>
        ///  有效时间
        /// </summary>
        public IList<Sys_sysEnumItem> MinuteList
        {
            get { return _minuteList; }
            set { _minuteList = value; }
        }
        /// <summary>
        /// 出售日期
        /// </summary>
        private IList<Sys_sysEnumItem> _validDateList;
        /// <summary>
        /// 出售日期
        /// </summary>
        public IList<Sys_sysEnumItem> ValidDateList
        {
            get { return _validDateList; }
            set { _validDateList = value; }
        }
        /// <summary>
        /// On-sale state options, held as the same enum item type as the other choice lists.
        /// </summary>
        private IList<Sys_sysEnumItem> _onSellList;
        public IList<Sys_sysEnumItem> OnSellList
        {
            get { return _onSellList; }
            set { _onSellList = value; }
        }
        /// <summary>
        /// 商品运送方式
        /// </summary>
        private IList<Sys_sysEnumItem> _shipWayList;
        /// <summary>
        /// 商品运送方式
        /// </summary>
        public IList<Sys_sysEnumItem> ShipWayList
        {
            get { return _shipWayList; }
            set { _shipWayList = value; }
        }
        /// <summary>
        /// 宝贝所在
        /// </summary>
        private IList<Sys_sysAddress> _provinceList;
        /// <summary>
        /// 宝贝所在
        /// </summary>
        public IList<Sys_sysAddress> ProvinceList
        {
            get { return _provinceList; }
            set { _provinceList = value; }
        }

        /// <summary>
        /// 属性1
        /// </summary>
        private UserControl _propertyTaobaoView;
        /// <summary>
        /// 属性1
        /// </summary>
        public UserControl PropertyTaobaoView
        {
            // Holds the basic property editor control; nothing here checks its concrete type.
            get { return _propertyTaobaoView; }
            set { _propertyTaobaoView = value; }
        }

        /// <summary>
        /// 属性2
        /// </summary>
        private UserControl _sellPropertyTaobaoView;
        /// <summary>
        /// 属性2
        /// </summary>
        public UserControl SellPropertyTaobaoView
        {
            // The second property control, kept apart from PropertyTaobaoView so each can be
            // placed and read separately.
            get { return _sellPropertyTaobaoView; }
            set { _sellPropertyTaobaoView = value; }
        }        
    }
}
