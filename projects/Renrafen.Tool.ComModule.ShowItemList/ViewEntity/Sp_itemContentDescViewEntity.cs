/*
 * Two plain data holders with no logic. The first pairs an item id and name with an old and a new
 * description text, so both versions can be shown side by side. The second carries a product row's
 * shop, system, task, upload state, status and text fields such as brand, price, and modify and
 * delete names. Each property only reads or writes its own backing field, so nothing is checked,
 * converted or derived.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    /// <summary>
    /// 商品标题对应详情显示模块
    /// </summary>
    public class Sp_itemContentDescViewEntity
    {
        /// <summary>
        /// Until set, ItemId is 0 and the three strings are null.
        /// </summary>
        private int _itemId;
        private string _itemName;
        /// <summary>
        /// OldItemDesc and NewItemDesc are independent; nothing here compares or copies one into
        /// the other.
        /// </summary>
        private string _oldItemDesc;
        private string _NewItemDesc;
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
        public string OldItemDesc
        {
            get { return _oldItemDesc; }
            set { _oldItemDesc = value; }
        }

        public string NewItemDesc
        {
            get { return _NewItemDesc; }
            set { _NewItemDesc = value; }
        }
    }

    /// <summary>
    /// All values default to 0, false or null until assigned; properties store whatever is given,
    /// including negative numbers and null strings.
    /// </summary>
    public class ShowTmallProductListViewEntity
    {
        /// <summary>
        /// The capitalised backing fields are exposed through the mixed-case properties below;
        /// Modifyinfo keeps its lowercase "info" in the property name.
        /// </summary>
        private int _SHOPID;
        private int _SYSID;
        private int _ID;
        private int _PRODUCTID;
        private bool _INTEGRITY;
        private int _STATUS;
        private string _BRAND;
        private string _PRODUCTCODE;
        private string _PRODUCTPHOTO;
        private string _PRODUCTDETAIL;
        /// <summary>
        /// Price is kept as text, not as a number, so any formatting is up to whoever fills it.
        /// </summary>
        private string _PRICE;
        private string _MODIFYINFO;
        private string _MODIFYNAME;
        private string _DELETENAME;
        /// <summary>
        /// The task id is stored as given; 0 is also the default when no task is assigned.
        /// </summary>
        private int _TASKID;//所属任务ID

        /// <summary>
        /// 所属任务ID
        /// </summary>
        public int TaskId
        {
            get { return _TASKID; }
            set { _TASKID = value; }
        }
        /// <summary>
        /// The upload state is a plain integer with no checked range; its values are set elsewhere.
        /// </summary>
        private int _UPLOADSTATE;//上传状态

        /// <summary>
        /// 上传状态
        /// </summary>
        public int UploadState
        {
            get { return _UPLOADSTATE; }
            set { _UPLOADSTATE = value; }
        }
        public int ShopId
        {
            set { _SHOPID = value; }
            get { return _SHOPID; }
        }
        public int SysId
        {
            set { _SYSID = value; }
            get { return _SYSID; }
        }
        public int Id
        {
            set { _ID = value; }
            get { return _ID; }
        }
        public int ProductId
        {
            set { _PRODUCTID = value; }
            get { return _PRODUCTID; }
        }
        /// <summary>
        /// Integrity is the only boolean field and defaults to false.
        /// </summary>
        public bool Integrity
        {
            set { _INTEGRITY = value; }
            get { return _INTEGRITY; }
        }
        public int Status
        {
            set { _STATUS = value; }
            get { return _STATUS; }
        }
        public string Brand
        {
            set { _BRAND = value; }
            get { return _BRAND; }
        }
        public string ProductCode
        {
            set { _PRODUCTCODE = value; }
            get { return _PRODUCTCODE; }
        }
        public string ProductPhoto
        {
            set { _PRODUCTPHOTO = value; }
            get { return _PRODUCTPHOTO; }
        }
        public string ProductDetail
        {
            set { _PRODUCTDETAIL = value; }
            get { return _PRODUCTDETAIL; }
        }
        public string Price
        {
            set { _PRICE = value; }
            get { return _PRICE; }
        }
        public string Modifyinfo
        {
            set { _MODIFYINFO = value; }
            get { return _MODIFYINFO; }
        }
        public string ModifyName
        {
            set { _MODIFYNAME = value; }
            get { return _MODIFYNAME; }
        }
        public string DeleteName
        {
            set { _DELETENAME = value; }
            get { return _DELETENAME; }
        }
    }
}
