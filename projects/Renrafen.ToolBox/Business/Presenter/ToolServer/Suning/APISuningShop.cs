/*
 * Delegates Suning shop calls to an injected IAPISuningShopService: category add, query and
 * modify, category-item add, query and delete, and basic shop info read and update. Each method
 * passes its request and shopId through and returns the service's response unchanged. The class
 * adds no validation or state and catches no exceptions.
 */
using System.Web;
using SuningInterfaceHelper; //Suning API DLL
using Renrafen.ToolBox.Tool.SysAPI;
using suning_api_sdk;
using Renrafen.ToolBox.Business.IService.ToolServer.Suning;
using suning_api_sdk.BizRequest.CustomShopRequest;
using suning_api_sdk.BizResponse.CustomShopResponse;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Suning { 
    internal class APISuningShop: IAPISuningShop
    {
        /// <summary>
        /// Constructor-injected and never reassigned; null is accepted here and fails on the first
        /// call.
        /// </summary>
        private IAPISuningShopService _service = null;
        public APISuningShop(IAPISuningShopService service)
        {
            _service = service;
        }

        ///商品类目新增
        public ShopcategoryAddResponse ShopcategoryAdd(ShopcategoryAddRequest request, int shopId)
        {
            return _service.ShopcategoryAdd(request, shopId);
        }
        /// 商品类目查询接口
        public ShopcategoryQueryResponse ShopcategoryQuery(ShopcategoryQueryRequest request, int shopId)
        {
            return _service.ShopcategoryQuery(request, shopId);
        }
        /// 店铺商品查询接口
        public ShopcategoryitemQueryResponse ShopcategoryitemQuery(ShopcategoryitemQueryRequest request, int shopId)
        {
            return _service.ShopcategoryitemQuery(request, shopId);
        }
        ///编辑商品类目
        public ShopcategoryitemAddResponse ShopcategoryitemAdd(ShopcategoryitemAddRequest request,int shopId)
        {
            // Forwards to the service method of the same name with the same arguments as every
            // other method.
            return _service.ShopcategoryitemAdd(request,shopId);
        }
        ///修改类目(该接口修改名称，排列序号及自动选入)
        public ShopcategoryModifyResponse ShopcategoryModify(ShopcategoryModifyRequest request, int shopId)
        {
            return _service.ShopcategoryModify(request, shopId);
        }
        /// 基本信息更新
        public ShopinfoModifyResponse ShopinfoModify(ShopinfoModifyRequest request, int shopId)
        {
            // Shop-info update and read are separate calls, so seeing the updated values needs a
            // following ShopinfoGet.
            return _service.ShopinfoModify(request, shopId);
        }
        /// 基本信息查询
        public ShopinfoGetResponse ShopinfoGet(ShopinfoGetRequest request, int shopId)
        {
            return _service.ShopinfoGet(request, shopId);
        }
        ///商品自定义类目转换
        public ShopcategoryitemDeleteResponse ShopcategoryitemDelete(ShopcategoryitemDeleteRequest request, int shopId)
        {
            // The Delete suffix describes only the request type; this method forwards it like the
            // others and does nothing extra itself.
            return _service.ShopcategoryitemDelete(request, shopId);
        }

    }
}
