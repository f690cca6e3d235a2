/*
 * Carries one export row as plain get/set properties on a ViewEntityBase subclass: an item's id,
 * its name and SysInfo text.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Upload.ViewEntity
{
    public class ExportViewEntity : ViewEntityBase
    {
        /// <summary>
        /// ItemId starts at 0; ItemName and SysInfo stay null until assigned.
        /// </summary>
        private int _itemId = 0;
        private string _itemName;
        private string _sysInfo;
        public int ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        public string SysInfo
        {
            get { return _sysInfo; }
            set { _sysInfo = value; }
        }
    }
}
