/*
 * Bundles a Sys_shopShip list and three WinForms UserControl instances into one ViewEntityBase
 * object, with no logic of its own.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public class ItemIxvonexInitializeInfo : ViewEntityBase
    {
        /// <summary>
        /// Null until a caller assigns it.
        /// </summary>
        public IList<Sys_shopShip> SysShopShipList { get; set; }

        public UserControl PropertyIxvonexView { get; set; }

        public UserControl SellInfoIxvonexView { get; set; }

        public UserControl IxvonexDescView { get; set; }
    }
}
