// Renrafen.Tool.ComModule.UploadItemStep.ViewEntity.SetItemInfoViewEntity: one row of the item-info step (an overwrite upload's item), filled by FourthNextSetItemInfoDao; the Tmall step keeps its own copy in its namespace.
namespace Renrafen.Tool.ComModule.UploadItemStep.ViewEntity
{
    /// <summary>
    /// 设置商品信息视图实体
    /// </summary>
    public class SetItemInfoViewEntity
    {
        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string Photo { get; set; }
        public int ShopId { get; set; }
        public int UploadTaskDetailId { get; set; }
        public int uploadType { get; set; }
        public string uploadTypeName { get; set; }
        public string ModifyPic { get; set; }
        public string modifyPrice { get; set; }
    }
}
