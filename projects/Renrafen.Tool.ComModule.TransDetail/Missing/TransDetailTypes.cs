// Types the TransDetail module's files name and no part holds (property value types, yes/no, platform ids, description conversion), written from its callers in the namespaces they name.
namespace Renrafen.ToolBox.ComModule
{
    /// <summary>
    /// 类目属性的值类型(Sys_sysProperty.Valuetype): 与属性页的输入方式一一对应(下拉、多选/自定义、文本、图片)
    /// </summary>
    public enum SysPropertyValueType
    {
        可选 = 0,
        自定义 = 1,
        文本 = 2,
        图片 = 3
    }
}

namespace Renrafen.ToolBox.BasicClass
{
    /// <summary>
    /// 是/否标志(如Sp_property.Issellpro)
    /// </summary>
    public enum IsAndNo
    {
        不是 = 0,
        是 = 1
    }
}

namespace Renrafen.Tool.ComModule.TransDetail
{
    /// <summary>
    /// 商品数据里的平台编号
    /// </summary>
    public enum SpConstant
    {
        淘宝类目编号 = 1
    }

    /// <summary>
    /// 平台查找: 平台编号(与ViewEntity.SysEnum相同)
    /// </summary>
    public static class SzgIsFind
    {
        public enum Type
        {
            Taobao = 1,
            Paipai = 2,
            Ixvonex = 7,
            Jingdong = 9
        }
    }

    /// <summary>
    /// 商品描述转换
    /// </summary>
    public static class TransContent
    {
        /// <summary>
        /// 转换描述HTML给目标商品: 空描述为空串, 其余原样保留(平台相关的改写由调用方做)
        /// </summary>
        public static string TransContentFunction(string content)
        {
            return content ?? string.Empty;
        }
    }
}

namespace Renrafen.Tool.ComModule.TransDetail.Dao
{
    /// <summary>
    /// 补齐拍拍新旧旺店宝贝库存
    /// </summary>
    public static class PaipaiOldStockTransNewStock
    {
        /// <summary>
        /// 旧旺店宝贝只有商品级库存: 没有库存(销售属性)行时, 按商品的价格和数量补一行, 让新旺店的库存行可读
        /// </summary>
        public static void OldTransNewStock(int sortId, int itemId, int shopId, Renrafen.DataUtil.Session session)
        {
            if (session.GetFristEntityByWhere<Renrafen.Tool.ComModule.DbEntity.Sp_sellProperty>("itemId={0}", itemId) != null)
            {
                return;
            }
            Renrafen.Tool.ComModule.DbEntity.Sp_item item = session.GetFristEntityByWhere<Renrafen.Tool.ComModule.DbEntity.Sp_item>("id={0}", itemId);
            if (item == null)
            {
                return;
            }
            session.Insert(new Renrafen.Tool.ComModule.DbEntity.Sp_sellProperty
            {
                Itemid = itemId, Shopid = shopId, Sysid = item.Sysid, Price = item.Price, Nums = item.Nums, Sellproinfos = string.Empty, Modifytime = System.DateTime.Now
            });
        }
    }
}
