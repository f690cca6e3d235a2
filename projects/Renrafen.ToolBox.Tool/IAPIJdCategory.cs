/*
 * Declares category lookups that chain from a category name to a category, from its id to
 * attributes, and from an attribute id to its values. It also declares vendor SKU code writes that
 * add or update a code.
 */
using BeltaRel.Response.Ware;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Category;
using BeltaRel.Request.Category;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Attribute ids from CategoryAttributeSearch are the input to CategoryAttributeValueSearch.
    /// The two SKU code calls differ on existing codes: the add call leaves one alone, while the
    /// update call overwrites it.
    /// </summary>
    public interface IAPIJdCategory//类目
    {
        /// <summary>
        /// 商品类目搜索(无需下架) 根据商品类目名称查询
        /// </summary>
        CategorySearchResponse CategorySearch(CategorySearchRequest request, int shopId);

        /// <summary>
        /// 商品类目属性搜索(无需下架) 根据类目ID查询类目属性(扩展属性，销售属性，关键属性)
        /// </summary>
        CategoryAttributeSearchResponse CategoryAttributeSearch(CategoryAttributeSearchRequest request, int shopId);

        /// <summary>
        /// 商品类目属性值搜索(无需下架) 根据属性ID查询属性值
        /// </summary>
        CategoryAttributeValueSearchResponse CategoryAttributeValueSearch(CategoryAttributeValueSearchRequest request, int shopId);

        /// <summary>
        /// 商家商品编码添加(无需下架) 添加白金会商品编码，若已有不予添加
        /// </summary>
        WareAddVenderSellSkuResponse WareAddVenderSellSku(WareAddVenderSellSkuRequest request, int shopId);

        /// <summary>
        /// 商家商品编码修改(无需下架) 添加白金会商品编码，若已有则进行修改，没有则进行添加
        /// </summary>
        WareUpdateVenderSellSkuResponse WareUpdateVenderSellSku(WareUpdateVenderSellSkuRequest request, int shopId);
    }
}
