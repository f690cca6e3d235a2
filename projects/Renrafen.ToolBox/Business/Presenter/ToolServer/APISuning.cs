/*
 * Bundles five separate service references for IAPISuning: item, order, shop, price and inventory.
 * Each is exposed through its own read-write property. All five are set together by the
 * constructor, but each property replaces only its own field. The class never calls any of the
 * services itself.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Tool;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    internal class APISuning : IAPISuning
    {
        /// <summary>
        /// The field initializers only matter until the constructor runs, which overwrites all five
        /// with the passed values, null included.
        /// </summary>
        Renrafen.ToolBox.Tool.SysAPI.IAPISuningItem _item = null;
        Renrafen.ToolBox.Tool.SysAPI.IAPISuningOrder _order = null;
        Renrafen.ToolBox.Tool.SysAPI.IAPISuningShop _shop = null;
        Renrafen.ToolBox.Tool.SysAPI.IAPISuningPrice _price = null;
        Renrafen.ToolBox.Tool.SysAPI.IAPISuningInventory _inventory = null;

        /// <summary>
        /// The arguments are stored in order into item, order, shop, price and inventory. Swapping
        /// two of the same type is impossible, because every parameter has a distinct interface
        /// type.
        /// </summary>
        public APISuning(Renrafen.ToolBox.Tool.SysAPI.IAPISuningItem item, Renrafen.ToolBox.Tool.SysAPI.IAPISuningOrder order, Renrafen.ToolBox.Tool.SysAPI.IAPISuningShop shop, Renrafen.ToolBox.Tool.SysAPI.IAPISuningPrice price, Renrafen.ToolBox.Tool.SysAPI.IAPISuningInventory inventory)
        {
            _item = item;
            _order = order;
            _shop = shop;
            _price = price;
            _inventory = inventory;
        }




        #region IAPISuning 成员

        public Tool.SysAPI.IAPISuningItem Item
        {
            get
            {
                return _item;
            }
            set
            {
                _item = value;
            }
        }

        /// <summary>
        /// Each property is independent. Replacing Order, for example, leaves Item, Shop, Price and
        /// Inventory pointing at their earlier objects.
        /// </summary>
        public Tool.SysAPI.IAPISuningOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        public Tool.SysAPI.IAPISuningShop Shop
        {
            get
            {
                return _shop;
            }
            set
            {
                _shop = value;
            }
        }

        public Tool.SysAPI.IAPISuningPrice Price
        {
            get
            {
                return _price;
            }
            set
            {
                _price = value;
            }
        }

        public Tool.SysAPI.IAPISuningInventory Inventory
        {
            get
            {
                return _inventory;
            }
            set
            {
                _inventory = value;
            }
        }

        #endregion
    }
}
