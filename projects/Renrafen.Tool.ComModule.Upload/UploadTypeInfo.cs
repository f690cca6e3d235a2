/*
 * Translates an integer upload type into UploadTypeEnum using a fixed table that covers 0 to 20.
 * Taobao, Paipai and Tmall operations take 0 to 13, and Ixvonex operations take 14 to 20.
 */
namespace Renrafen.Tool.ComModule.Upload
{
    using Renrafen.Tool.ComModule.DbEntity;

    public class UploadTypeInfo
    {
        public UploadTypeEnum GetUploadTypeEnumByType(int uploadType)
        {
            // Starting with NEW_ITEM_TAOBAO makes it the fallback: any value outside 0 to 20, such
            // as -1 or 21, maps the same as 0, and no error is raised.
            UploadTypeEnum uploadTypeEnum = UploadTypeEnum.NEW_ITEM_TAOBAO;
            switch (uploadType)
            {
                // These numbers must stay in step with whatever callers pass as uploadType;
                // renumbering a case changes which operation an existing value selects.
                case 0:
                    uploadTypeEnum = UploadTypeEnum.NEW_ITEM_TAOBAO;
                    break;

                case 1:
                    uploadTypeEnum = UploadTypeEnum.NEW_ITEM_PAIPAI;
                    break;

                case 2:
                    uploadTypeEnum = UploadTypeEnum.LISTING_TAOBAO;
                    break;

                case 3:
                    uploadTypeEnum = UploadTypeEnum.LISTING_PAIPAI;
                    break;

                case 4:
                    uploadTypeEnum = UploadTypeEnum.DELISTING_TAOBAO;
                    break;

                case 5:
                    uploadTypeEnum = UploadTypeEnum.DELISTING_PAIPAI;
                    break;

                case 6:
                    uploadTypeEnum = UploadTypeEnum.UPDATE_PRICE_TAOBAO;
                    break;

                case 7:
                    uploadTypeEnum = UploadTypeEnum.UPDATE_PRICE_PAIPAI;
                    break;

                case 8:
                    uploadTypeEnum = UploadTypeEnum.UPDATE_NAME_TAOBAO;
                    break;

                case 9:
                    uploadTypeEnum = UploadTypeEnum.UPDATE_NAME_PAIPAI;
                    break;

                case 10:
                    uploadTypeEnum = UploadTypeEnum.DELETE_ITEM_TAOBAO;
                    break;

                case 11:
                    uploadTypeEnum = UploadTypeEnum.NEW_ITEM_TMALL;
                    break;

                case 12:
                    uploadTypeEnum = UploadTypeEnum.MODIFY_ITEM_PAIPAI;
                    break;

                // Type 13, MODIFY_ITEM_TAOBAO, follows 12, MODIFY_ITEM_PAIPAI, rather than sitting
                // beside the other Taobao cases, so the numbers do not follow platform order.
                case 13:
                    uploadTypeEnum = UploadTypeEnum.MODIFY_ITEM_TAOBAO;
                    break;

                // From 14 on, every case is an Ixvonex operation.
                case 14:
                    uploadTypeEnum = UploadTypeEnum.NEW_ITEM_IXVONEX;
                    break;

                case 15:
                    uploadTypeEnum = UploadTypeEnum.DELETE_ITEM_IXVONEX;
                    break;

                case 16:
                    uploadTypeEnum = UploadTypeEnum.ON_OFF_SHELVES_IXVONEX;
                    break;

                case 17:
                    uploadTypeEnum = UploadTypeEnum.UPDATE_PROPERTY_IXVONEX;
                    break;

                case 18:
                    uploadTypeEnum = UploadTypeEnum.UPDATE_PRICE_IXVONEX;
                    break;

                case 19:
                    uploadTypeEnum = UploadTypeEnum.UPDATE_SKUPRICE_IXVONEX;
                    break;

                case 20:
                    uploadTypeEnum = UploadTypeEnum.MODIFY_ITEM_IXVONEX;
                    break;
            }
            // Each input yields exactly one enum value; for example, 19 returns
            // UPDATE_SKUPRICE_IXVONEX.
            return uploadTypeEnum;
        }
    }
}
