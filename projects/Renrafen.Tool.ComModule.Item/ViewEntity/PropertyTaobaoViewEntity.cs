/*
 * Holds one category's system sort id and its basic property list. PropertyTaobaoView injects
 * PropertyList into its page and builds a fresh instance from the page when read.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public class PropertyTaobaoViewEntity : ViewEntityBase
    {
        private List<PropertyItem> _propertyList;
        public List<PropertyItem> PropertyList
        {
            get { return _propertyList; }
            set { _propertyList = value; }
        }
        private int _sysSortId;

        public int SysSortId
        {
            get { return _sysSortId; }
            set { _sysSortId = value; }
        }
    }
}
