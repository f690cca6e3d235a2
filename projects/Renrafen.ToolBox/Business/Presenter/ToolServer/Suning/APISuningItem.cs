/*
 * Delegates the Suning product-catalogue calls to an injected IAPISuningItemService. These include
 * category, brand and attribute lookups, product and item queries, adding and editing items and
 * item contents, shelving, pictures, child items, deletion, and main-product reads and edits. Most
 * operations come in a general form and a Book-prefixed form with their own request and response
 * types. The caller picks the form by the method it calls, and this class never switches between
 * them. Every method returns the service's response unchanged, adds no state, and lets exceptions
 * propagate.
 */
using System.Web;
using SuningInterfaceHelper; //Suning API DLL
using Renrafen.ToolBox.Tool.SysAPI;
using suning_api_sdk;
using Renrafen.ToolBox.Business.IService.ToolServer.Suning;
using suning_api_sdk.BizRequest.CustomItemRequest;
using suning_api_sdk.BizResponse.CustomItemResponse;
using suning_api_sdk.BizRequest.CustomShopRequest;
using suning_api_sdk.BizRequest.CustomInventoryRequest;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Suning { 
    internal class APISuningItem: IAPISuningItem
    {
        /// <summary>
        /// Constructor-injected and held for the object's lifetime; it is not checked for null.
        /// </summary>
        private IAPISuningItemService _service = null;
        public APISuningItem(IAPISuningItemService service)
        {
            _service = service;
        }
        /// 查询类目信息
        public CategoryQueryResponse CategoryQuery(CategoryQueryRequest request,int shopId)
        {
            // The category and brand lookups carry no caching here, so repeated calls reach the
            // service each time.
            return _service.CategoryQuery(request, shopId);
        }
        /// 查询品牌信息
        public BrandQueryResponse BrandQuery(BrandQueryRequest request,int shopId)
        {
            return _service.BrandQuery(request, shopId);
        }
        ///查询图书品牌信息
        public BookBrandQueryResponse BookBrandQuery(BookBrandQueryRequest request, int shopId)
        {
            return _service.BookBrandQuery(request, shopId);
        }
        ///图书期数查询 
        public BookSalescatalogQueryResponse BookSalescatalogQuery(BookSalescatalogQueryRequest request, int shopId)
        {
            return _service.BookSalescatalogQuery(request, shopId);
        }

        //查询商品列表
        public ProductQueryResponse ProductQuery(ProductQueryRequest request,int shopId)
        {
            // ProductQuery and ItemGet take different request types, so they are separate service
            // operations even though both list goods.
            return _service.ProductQuery(request, shopId);
        }
        /// 查询商品详情
        public ProductdetailQueryResponse ProductdetailQuery(ProductdetailQueryRequest request,int shopId)
        {
            return _service.ProductdetailQuery(request, shopId);
        }
        /// 图书商品库明细接口
        public BookProductdetailQueryResponse BookProductdetailQuery(BookProductdetailQueryRequest request, int shopId)
        {
            return _service.BookProductdetailQuery(request, shopId);
        }
        ///查询货品列表
        public ItemQueryResponse ItemQuery(ItemQueryRequest request, int shopId)
        {
            return _service.ItemQuery(request, shopId);
        }
        ///查询图书货品列表
        public BookItemQueryResponse BookItemQuery(BookItemQueryRequest request, int shopId)
        {
            return _service.BookItemQuery(request, shopId);
        }
        ///查询货品详情
        public ItemDetailQueryResponse ItemdetailQuery(ItemDetailQueryRequest request,int shopId)
        {
            // The method name uses a lower-case "detail" while its request and response types use
            // "Detail". Callers must use the method name exactly as declared.
            return _service.ItemdetailQuery(request, shopId);
        }
        ///查询商品详情
        public BookItemdetailQueryResponse BookItemdetailQuery(BookItemdetailQueryRequest request, int shopId)
        {
            return _service.BookItemdetailQuery(request, shopId);
        }
        /// 查询类目属性信息
        public ItemparametersQueryResponse ItemparametersQuery(ItemparametersQueryRequest request,int shopId)
        {
            return _service.ItemparametersQuery(request, shopId);
        }
        ///添加货品列表
        public ItemAddResponse ItemAdd(ItemAddRequest request, int shopId)
        {
            // Item creation and content creation are separate calls (ItemAdd and ItemcontentsAdd,
            // with Book variants). This class performs no chaining, so any order between them is
            // left to the caller.
            return _service.ItemAdd(request, shopId);
        }
        /// 添加图书货品列表
        public BookItemAddResponse BookItemAdd(BookItemAddRequest request, int shopId)
        {
            return _service.BookItemAdd(request, shopId);
        }
        /// 添加商品信息
        public ItemcontentsAddResponse ItemcontentsAdd(ItemcontentsAddRequest request, int shopId)
        {
            return _service.ItemcontentsAdd(request, shopId);
        }
        ///添加图书商品信息
        public BookItemcontentsAddResponse BookItemcontentsAdd(BookItemcontentsAddRequest request, int shopId)
        {
            return _service.BookItemcontentsAdd(request, shopId);
        }
        ///商品上下架
        public ItemsaleQueryResponse ItemsaleQuery(ItemsaleQueryRequest request, int shopId)
        {
            // Despite the Query suffix, this method forwards whatever operation
            // ItemsaleQueryRequest describes; the class gives it no special handling.
            return _service.ItemsaleQuery(request, shopId);
        }

        //编辑修改商品   
        public ItemcontentsModifyResponse ItemcontentsModify(ItemcontentsModifyRequest request, int shopId)
        {
            return _service.ItemcontentsModify(request, shopId);
        }
        //编辑图书商品
        public BookItemcontentsModifyResponse BookItemcontentsModify(BookItemcontentsModifyRequest request, int shopId)
        {
            return _service.BookItemcontentsModify(request, shopId);
        }
        //商品上架
        public ShelvesAddResponse ShelvesAdd(ShelvesAddRequest request, int shopId)
        {
            // ShelvesAdd and ShelvesMove are separate calls with separate request types; neither
            // checks an item's current shelf state before forwarding.
            return _service.ShelvesAdd(request, shopId);
        }
        /// 商品下架
        public ShelvesMoveResponse ShelvesMove(ShelvesMoveRequest request,int shopId)
        {
            return _service.ShelvesMove(request, shopId);
        }
        ///添加货品扩展属性
        public ChilditemAddResponse ChilditemAdd(ChilditemAddRequest request, int shopId)
        {
            // Forwards the child-item request unchanged; any link to a parent item exists only in
            // the request's own fields.
            return _service.ChilditemAdd(request, shopId);
        }
        ///图片删除
        public PicDeleteResponse PicDelete(PicDeleteRequest request, int shopId)
        {
            // The picture delete and upload calls share no state here, so deleting and re-adding a
            // picture takes two independent calls.
            return _service.PicDelete(request, shopId);
        }
        ///图片上传
        public PicAddResponse PicAdd(PicAddRequest request, int shopId)
        {
            return _service.PicAdd(request, shopId);
        }

        //图书商品查询
        public BookProductGetResponse BookProductGet(BookProductGetRequest request, int shopId)
        {
            return _service.BookProductGet(request, shopId);
        }
        //查询商品列表
        public ItemGetResponse ItemGet(ItemGetRequest request ,int shopId)
        {
            return _service.ItemGet(request, shopId);
        }
        //查询图书商品列表
        public BookItemGetResponse BookItemGet(BookItemGetRequest request, int shopId)
        {
            return _service.BookItemGet(request, shopId);
        }
        ///修改图书主商品
        public BookMainproductModifyResponse BookMainproductModify(BookMainproductModifyRequest request, int shopId)
        {
            return _service.BookMainproductModify(request, shopId);
        }
        ///查询图书主商品信息
        public BookMainproductGetResponse BookMainproductGet(BookMainproductGetRequest request, int shopId)
        {     
            return _service.BookMainproductGet(request, shopId);
        }
        ///删除货品
        public ItemDelorresResponse ItemDelorres(ItemDelorresRequest request, int shopId)
        {
            // Forwards deletion as is; this class keeps no local copy of items that would need
            // clearing afterwards.
            return _service.ItemDelorres(request, shopId);
        }

        /// <summary>
        /// 修改家居类主商品
        /// </summary>
        public MainproductModifyResponse MainproductModify(MainproductModifyRequest request, int shopId)
        {
            // The main-product modify and get calls for non-book goods mirror
            // BookMainproductModify and BookMainproductGet but use different request types, so
            // each pair reaches its own service operation.
            return _service.MainproductModify(request, shopId);
        }
        ///查询品类家居类主商品/如需查询各个属性内容，请调用自定义属性接口
        public MainproductGetResponse MainproductGet(MainproductGetRequest request, int shopId)
        {          
            return _service.MainproductGet(request, shopId);
        }
        ///查询家居类商品库信息
        public ProductGetResponse ProductGet(ProductGetRequest request, int shopId)
        {
            // Same single-line forward as the rest, with no post-processing of the response.
            return _service.ProductGet(request, shopId);
        }
    }
}
