namespace Renrafen.Tool.ComModule.UploadItemStep.ViewEntity
{
    /// <summary>
    /// View row for the duplicate check. It pairs the local item (id, name, code, photo, shop) with
    /// the listing found online (title, code, photo, URL, key). The setters store any value without
    /// checks, and the string fields start as null.
    /// </summary>
    public class CheckRepeatSpitemViewEntity
    {
        #region 属性
        /// <summary>
        /// 物品Id
        /// </summary>
        private int itemId;
        /// <summary>
        /// 物品名称
        /// </summary>
        private string itemName;
        /// <summary>
        /// 物品Code
        /// </summary>
        private string itemCode;
        /// <summary>
        /// 图片
        /// </summary>
        private string photo;
        /// <summary>
        /// 商店Id
        /// </summary>
        private int shopId;
        /// <summary>
        /// 线上标题
        /// </summary>
        private string onlineItemName;

        /// <summary>
        /// onlinecode
        /// </summary>
        private string onlineItemCode;
        /// <summary>
        /// 线上图片
        /// </summary>
        private string onlinePhoto;
        /// <summary>
        /// 网址
        /// </summary>
        private string url;
        /// <summary>
        /// onlinekey
        /// </summary>
        private string onlineKey;
        #endregion

        #region 功能
        /// <summary>
        /// 物品Id
        /// </summary>
        public int ItemId
        {
            set { itemId = value; }
            get { return itemId; }
        }
        /// <summary>
        /// 物品名称
        /// </summary>
        public string ItemName
        {
            set { itemName = value; }
            get { return itemName; }
        }
        /// <summary>
        /// 物品Code
        /// </summary>
        public string ItemCode
        {
            set { itemCode = value; }
            get { return itemCode; }
        }
        /// <summary>
        /// 图片
        /// </summary>
        public string Photo
        {
            set { photo = value; }
            get { return photo; }
        }
        /// <summary>
        /// 商店Id
        /// </summary>
        public int ShopId
        {
            set { shopId = value; }
            get { return shopId; }
        }
        /// <summary>
        /// 线上标题
        /// </summary>
        public string OnlineItemName
        {
            set { onlineItemName = value; }
            get { return onlineItemName; }
        }
        /// <summary>
        /// 线上code
        /// </summary>
        public string OnlineItemCode
        {
            set { onlineItemCode = value; }
            get { return onlineItemCode; }
        }
        /// <summary>
        /// 线上图片
        /// </summary>
        public string OnlinePhoto
        {
            set { onlinePhoto = value; }
            get { return onlinePhoto; }
        }
        /// <summary>
        /// 网址
        /// </summary>
        public string Url
        {
            set { url = value; }
            get { return url; }
        }
        /// <summary>
        /// onlinekey
        /// </summary>
        public string OnlineKey
        {
            // OnlineKey holds the same kind of key that SecondItemRepeatedCheckDao writes into
            // Sp_item.Onlinekey.
            set { onlineKey = value; }
            get { return onlineKey; }
        }
        #endregion
    }
}
