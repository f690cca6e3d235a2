// Renrafen.Tool.ComModule.DbEntity.Sp_transferRecord (TransDetail half): the kind of detail transfer of a record, written from the TransDetail module's callers.
namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_transferRecord
    {
        /// <summary>
        /// 商品详情转换类型(源平台到目标平台)。各平台对应一个值; 英文名是同一值的别名,
        /// 按名注册/查找服务时两边都用同一值的ToString(), 结果一致。
        /// </summary>
        public enum TransDetailTypeEnum
        {
            None = 0,
            淘宝店铺到淘宝店铺 = 1,
            Taobao_To_Taobao = 淘宝店铺到淘宝店铺,
            TransToNewSort = 淘宝店铺到淘宝店铺,
            淘宝店铺到拍拍店铺 = 2,
            Taobao_To_Paipai = 淘宝店铺到拍拍店铺,
            拍拍店铺到拍拍店铺 = 3,
            Paipai_To_Paipai = 拍拍店铺到拍拍店铺,
            拍拍店铺到淘宝店铺 = 4,
            Paipai_To_Taobao = 拍拍店铺到淘宝店铺,
            TransPaipaiToTaobao = 拍拍店铺到淘宝店铺,
            京东店铺到拍拍店铺 = 5,
            Jingdong_To_Paipai = 京东店铺到拍拍店铺,
            京东店铺到淘宝店铺 = 6,
            淘宝店铺到京东店铺 = 7,
            Taobao_To_Jingdong = 淘宝店铺到京东店铺,
            TaobaoToJingdong = 淘宝店铺到京东店铺,
            拍拍店铺到京东店铺 = 8,
            阿里国际站到阿里国际站 = 9,
            IxvonexToIxvonex = 阿里国际站到阿里国际站,
            TaobaoFenXiao_To_TaobaoFenXiao = 阿里国际站到阿里国际站,
            淘宝店铺到阿里国际站 = 10,
            TaoBaoToIxvonex = 淘宝店铺到阿里国际站,
            TaobaoJipiao_To_TaobaoJipiao = 淘宝店铺到阿里国际站,
        }

        /// <summary>
        /// 转换类型: 不是表的列, 由读取转换记录的Dao按源商品的平台和目标平台给出
        /// </summary>
        public TransDetailTypeEnum TransDetailType { get; set; }
    }
}
