/*
 * Gathers eight settable call sets, from Item and Order to Picture, Shop, SKU, Category, Wuliu and
 * Alpha, behind one root object.
 */
using BeltaRel.Response.Delivery;
using BeltaRel.Request.Delivery;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIJd//京东
    {
        IAPIJdItem Item { get; set; }//商品
        IAPIJdOrder Order { get; set; }//订单
        IAPIJdPicture Picture { get; set; }//图片管理
        IAPIJdShop Shop { get; set; }//店铺
        IAPIJdSKU SKU { get; set; }//SKU
        IAPIJdWuliu Wuliu { get; set; }//物流
        IAPIJdCategory Category { get; set; }//类目
        IAPIJdAlpha Alpha { get; set; }//阿尔法
    }
}
