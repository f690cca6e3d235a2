/*
 * Forwards a shop's category-tree, category-attribute and attribute-value lookups, plus creation
 * and update of custom SKUs, to one injected service and returns the service's response unchanged.
 * The class holds only the service reference and does nothing to the request, so any checks and
 * failures come from the service.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.Jd;
using Renrafen.ToolBox.Tool;
using BeltaRel.Response.Category;
using BeltaRel.Request.Category;
using BeltaRel;
using BeltaRel.Response.Ware;
using BeltaRel.Request.Ware;
namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Jd
{
    /// <summary>
    /// Internal by default because no access modifier is given, so callers use it through
    /// IAPIJdCategory.
    /// </summary>
    class APIJdCategory : IAPIJdCategory
    {
        private IAPIJdCategoryService _aPIJdCategoryService = null;
        /// <summary>
        /// A null service is accepted here and fails, with a NullReferenceException, only once a
        /// method forwards to it.
        /// </summary>
        public APIJdCategory(IAPIJdCategoryService aPIJdCategoryService) {
            this._aPIJdCategoryService = aPIJdCategoryService;
        }


        #region 类目服务
        /// <summary>
        /// jingdong.category.search
        /// 获取特定类目树
        /// 
        /// 用于获取特定类目树的父子级关系
        /// </summary>

        public CategorySearchResponse CategorySearch(CategorySearchRequest request, int shopId)
        {
            return _aPIJdCategoryService.CategorySearch(request, shopId);
        }

        /// <summary>
        /// jingdong.category.attribute.search
        /// 获取类目属性
        /// 
        /// 获取类目属性
        /// </summary>

        public CategoryAttributeSearchResponse CategoryAttributeSearch(CategoryAttributeSearchRequest request, int shopId)
        {
            return _aPIJdCategoryService.CategoryAttributeSearch(request, shopId);
        }

        /// <summary>
        /// jingdong.category.attribute.value.search
        /// 获取属性对应的属性值列表
        /// 
        /// 获取属性对应的属性值列表
        /// </summary>

        public CategoryAttributeValueSearchResponse CategoryAttributeValueSearch(CategoryAttributeValueSearchRequest request, int shopId)
        {
            return _aPIJdCategoryService.CategoryAttributeValueSearch(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.addVenderSellSku
        /// 创建自定义SKU
        /// 
        /// 创建自定义SKU
        /// </summary>

        public WareAddVenderSellSkuResponse WareAddVenderSellSku(WareAddVenderSellSkuRequest request, int shopId)
        {
            // The custom-SKU create and update calls take Ware-namespace types, yet they go
            // through the same category service as the lookups above.
            return _aPIJdCategoryService.WareAddVenderSellSku(request, shopId);
        }

        /// <summary>
        /// jingdong.ware.updateVenderSellSku
        /// 更新自定义SKU
        /// 
        /// 更新自定义SKU
        /// </summary>

        public WareUpdateVenderSellSkuResponse WareUpdateVenderSellSku(WareUpdateVenderSellSkuRequest request, int shopId)
        {
            return _aPIJdCategoryService.WareUpdateVenderSellSku(request, shopId);
        }
        #endregion
    }
}
