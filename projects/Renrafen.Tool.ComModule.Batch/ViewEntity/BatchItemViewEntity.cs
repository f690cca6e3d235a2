/*
 * Holds one item's row for a batch edit: its id, name and shop id, the value it has now, the value
 * entered for it, and an edit state. Every member is a plain get/set property over a private
 * field, with no validation or change notification in this class.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    public class BatchItemViewEntity:ViewEntityBase
    {
        private int itemId;

        public int ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }
        private string itemName;

        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }
        private string currentValue;

        public string CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }
        private string editedValue;

        public string EditedValue
        {
            get { return editedValue; }
            set { editedValue = value; }
        }
        EditStateEnum editState;

        public EditStateEnum EditState
        {
            get { return editState; }
            set { editState = value; }
        }
        private int shopId;

        public int ShopId
        {
            get { return shopId; }
            set { shopId = value; }
        }
    }
}
