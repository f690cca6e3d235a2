/*
 * Holds one row of data for the item-info step: an item's id, name, code, photo and shop, the id
 * of its upload-task detail, an upload type with its display name, and two integer values for
 * picture and price changes. It is a plain holder with backing fields and no logic. The step's
 * data-access and service contracts return lists of these for a task.
 */
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity
{
    public class SetItemInfoViewEntity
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
        private string itemCode;

        public string ItemCode
        {
            get { return itemCode; }
            set { itemCode = value; }
        }
        private string photo;

        public string Photo
        {
            get { return photo; }
            set { photo = value; }
        }
        private int shopId;

        public int ShopId
        {
            get { return shopId; }
            set { shopId = value; }
        }
        private int uploadTaskDetailId;

        public int UploadTaskDetailId
        {
            get { return uploadTaskDetailId; }
            set { uploadTaskDetailId = value; }
        }
        private int _uploadType;

        /// <summary>
        /// Some property names here start lower-case (uploadType, uploadTypeName, modifyPrice), so
        /// any binding by name must use these exact spellings.
        /// </summary>
        public int uploadType
        {
            get { return _uploadType; }
            set { _uploadType = value; }
        }
        private string _uploadTypeName;

        public string uploadTypeName
        {
            get { return _uploadTypeName; }
            set { _uploadTypeName = value; }
        }
        private int modifyPic;

        public int ModifyPic
        {
            get { return modifyPic; }
            set { modifyPic = value; }
        }
        private int _modifyPrice;

        public int modifyPrice
        {
            get { return _modifyPrice; }
            set { _modifyPrice = value; }
        }
   
    }
}
