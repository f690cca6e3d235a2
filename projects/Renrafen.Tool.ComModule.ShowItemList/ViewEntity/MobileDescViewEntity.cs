/*
 * Carries one item's data for the mobile description view. MobileDesc holds the image markup built
 * by ShowMobileDescService and stays null when the item has no wireless description.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    public class MobileDescViewEntity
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
        private string _mobileDesc;

        public string MobileDesc
        {
            get { return _mobileDesc; }
            set { _mobileDesc = value; }
        }
    }
}
