/*
 * Holds one display row of an item list: ids, photo, name, price, quantity, code, shop sort names,
 * an integrity flag, modify and delete names, modify info and a show URL. Every property reads and
 * writes its own backing field with no checks, conversion or change notification, so values come
 * back exactly as stored. Price and Num are strings, so any number formatting happens before
 * assignment.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    public class ShowItemListItemViewEntity
    {
        /// <summary>
        /// The int fields start at 0, so an id or count that was never assigned reads as 0 rather
        /// than null.
        /// </summary>
        private int _ItemId;
        /// <summary>
        /// The string fields start as null until set, and null is returned as is.
        /// </summary>
        private string _Photo;
        private string _ItemName;
        private string _Price;
        private string _Num;
        private string _Code;
        private string _ShopSortNames;
        /// <summary>
        /// Starts false, so an unset row reads as not having integrity.
        /// </summary>
        private bool _Integrity;
        private string _ModifyName;
        private string _DeleteName;
        private int _SysId;
        private int _ShopId;
        private string _Modifyinfo;
        /// <summary>
        /// Stored as plain text, with no check that it is a well-formed URL.
        /// </summary>
        private string _ShowUrl;

        public int ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }

        public string Photo
        {
            get { return _Photo; }
            set { _Photo = value; }
        }

        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }

        public string Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        public string Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        public string ShopSortNames
        {
            get { return _ShopSortNames; }
            set { _ShopSortNames = value; }
        }
        public bool Integrity
        {
            get { return _Integrity; }
            set { _Integrity = value; }
        }
        public string ModifyName
        {
            get { return _ModifyName; }
            set { _ModifyName = value; }
        }
        public string DeleteName
        {
            get { return _DeleteName; }
            set { _DeleteName = value; }
        }
        public int SysId
        {
            get { return _SysId; }
            set { _SysId = value; }
        }
        public int ShopId
        {
            get { return _ShopId; }
            set { _ShopId = value; }
        }

        public string Modifyinfo
        {
            get { return _Modifyinfo; }
            set { _Modifyinfo = value; }
        }

        public string ShowUrl
        {
            get { return _ShowUrl; }
            set { _ShowUrl = value; }
        }
    }
}
