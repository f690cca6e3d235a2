/*
 * Plain display row for one item in the item list: ids, main picture path, name, price, quantity,
 * code, shop category names, an integrity flag, and edit texts such as the renamed name and the
 * name with its prefix and suffix removed. Every property is a bare get and set over a private
 * field, with no validation or change notification, so whoever fills the row decides the format of
 * each value.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    public class ShowItemListViewEntity
    {
        private int _itemId;

        public int ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private string _photo;

        /// <summary>
        /// 商品主图路径
        /// </summary>
        public string Photo
        {
            get { return _photo; }
            set { _photo = value; }
        }
        private string _itemName;

        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        /// <summary>
        /// Price is held as text rather than a number, so nothing here checks or formats its value;
        /// Num and Code are stored the same way.
        /// </summary>
        private string _price;

        public string Price
        {
            get { return _price; }
            set { _price = value; }
        }
        private string _num;

        public string Num
        {
            get { return _num; }
            set { _num = value; }
        }
        private string _code;

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }


        /// <summary>
        /// Shop category names are held as one string, not as a list.
        /// </summary>
        private string _shopSortNames;

        public string ShopSortNames
        {
            get { return _shopSortNames; }
            set { _shopSortNames = value; }
        }

        /// <summary>
        /// A plain flag that defaults to false until it is set.
        /// </summary>
        private bool _integrity;

        public bool Integrity
        {
            get { return _integrity; }
            set { _integrity = value; }
        }
        private string _modifyName;
        /// <summary>
        /// 改名称
        /// </summary>
        public string ModifyName
        {
            get { return _modifyName; }
            set { _modifyName = value; }
        }
        private string _deleteName;
        /// <summary>
        /// 去前后缀
        /// </summary>
        public string DeleteName
        {
            get { return _deleteName; }
            set { _deleteName = value; }
        }
        /// <summary>
        /// Like ShopId, this id defaults to 0 when it is never assigned, because both are int
        /// fields.
        /// </summary>
        private int _sysId;
        /// <summary>
        /// 源商品ID
        /// </summary>
        public int SysId
        {
            get { return _sysId; }
            set { _sysId = value; }
        }
        private int _shopId;
        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopId
        {
            get { return _shopId; }
            set { _shopId = value; }
        }
        /// <summary>
        /// Free text, stored exactly as given.
        /// </summary>
        private string _modifyinfo;
        /// <summary>
        /// 商品编辑信息
        /// </summary>
        public string Modifyinfo
        {
            get { return _modifyinfo; }
            set { _modifyinfo = value; }
        }

        private string _showUrl;

        public string ShowUrl
        {
            get { return _showUrl; }
            set { _showUrl = value; }
        }
    }
}
