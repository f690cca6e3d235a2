// Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum: the upload-type codes of sp_uploadTaskDetail.uploadType; a member's name is the name its upload service is registered under (written from its callers in the upload module).
namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 上传类型
    /// </summary>
    public enum UploadTypeEnum
    {
        NEW_ITEM_TAOBAO = 0,
        NEW_ITEM_PAIPAI = 1,
        LISTING_TAOBAO = 2,
        LISTING_PAIPAI = 3,
        DELISTING_TAOBAO = 4,
        DELISTING_PAIPAI = 5,
        UPDATE_PRICE_TAOBAO = 6,
        UPDATE_PRICE_PAIPAI = 7,
        UPDATE_NAME_TAOBAO = 8,
        UPDATE_NAME_PAIPAI = 9,
        DELETE_ITEM_TAOBAO = 10,
        NEW_ITEM_TMALL = 11,
        MODIFY_ITEM_PAIPAI = 12,
        MODIFY_ITEM_TAOBAO = 13,
        NEW_ITEM_IXVONEX = 14,
        DELETE_ITEM_IXVONEX = 15,
        ON_OFF_SHELVES_IXVONEX = 16,
        UPDATE_PROPERTY_IXVONEX = 17,
        // 18: the Tmall steps write it for an overwrite (天猫覆盖上传), which the register names Tmall_ModifyItem and
        // UploadTypeInfo reads as UPDATE_PRICE_IXVONEX: one member under both names.
        Tmall_ModifyItem = 18,
        UPDATE_PRICE_IXVONEX = Tmall_ModifyItem,
        UPDATE_SKUPRICE_IXVONEX = 19,
        MODIFY_ITEM_IXVONEX = 20,
        Jingdong_AddItem = 22,
        Jingdong_ModifyItem = 23,
        Jingdong_DeleteItem = 24
    }
}
