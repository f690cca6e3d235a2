/*
 * A plain view entity for one exported item, holding its id, its name and a system info text,
 * built on ViewEntityBase. Each property just stores and returns its private field, with no
 * checks.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    public class ExportViewEntity:ViewEntityBase
    {
        private int _itemId;

        public int ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private string _itemName;

        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        private string _sysInfo;

        public string SysInfo
        {
            get { return _sysInfo; }
            set { _sysInfo = value; }
        }
    }
}
