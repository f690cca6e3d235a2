// Renrafen.Tool.ComModule.DbEntity.CommonEnum: the marketplace (sysId) and upload-type codes that the upload steps store in sp_uploadTaskDetail; the upload types take the codes the Upload module reads them by (UploadTypeInfo: 0 new Taobao, 1 new Paipai, 12/13 Paipai/Taobao overwrite). 亿起发 and its Jb51 types are numbered by no part: they take numbers no other code uses.
namespace Renrafen.Tool.ComModule.DbEntity
{
    public static class CommonEnum
    {
        /// <summary>
        /// 网店所属系统（Sysid）
        /// </summary>
        public enum SystemType
        {
            淘宝 = 1,
            拍拍 = 2,
            亿起发 = 3,
            京东 = 9
        }

        /// <summary>
        /// 上传类型（Uploadtype）
        /// </summary>
        public enum UploadType
        {
            NO = 0,
            Taobao = 0,
            Paipai = 1,
            TaobaoCover = 13,
            PaipaiCover = 12,
            Jingdong = 14,
            JingdongCover = 15,
            Jb51 = 19,
            Jb51Cover = 20
        }
    }
}
