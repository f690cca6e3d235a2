using Renrafen.ToolBox.IService.ToolServer.Jd;
using Renrafen.ToolBox.Tool;
using BeltaRel.Request.Delivery;
using BeltaRel.Response.Address;
using BeltaRel.Response.Delivery;
using BeltaRel.Request.Address;
using BeltaRel.Request.Wms;
using BeltaRel.Response.Wms;
using BeltaRel.response.delivery;
using BeltaRel.request.delivery;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Jd
{
    /// <summary>
    /// Presenter for logistics, region, warehouse and ETMS calls. Region lookups take no shop id,
    /// while the rest pass the shop id to the service.
    /// </summary>
    class APIJdWuliu : IAPIJdWuliu
    {
        private IAPIJdWuliuService _aPIJdWuliuService = null;
        public APIJdWuliu(IAPIJdWuliuService aPIJdWuliuService)
        {
            this._aPIJdWuliuService = aPIJdWuliuService;
        }
        #region 物流服务子服务
        /// <summary>
        /// jingdong.delivery.logistics.get
        /// 根据订单号查询物流公司和运单号
        /// 
        /// 用于查询订单对应的物流公司及运单号信息,此接口取代原接口:jingdong.oversea.logistics.get
        /// </summary>

        public DeliveryLogisticsGetResponse DeliveryLogisticsGet(DeliveryLogisticsGetRequest request, int shopId)
        {
            return _aPIJdWuliuService.DeliveryLogisticsGet(request, shopId);
        }

        /// <summary>
        /// jingdong.area.province.get
        /// </summary>

        public AreaProvinceGetResponse AreaProvinceGet(AreaProvinceGetRequest request)
        {
            // The region lookups take no shop id, so they never depend on a shop's credentials and
            // can be shared across all shops.
            return _aPIJdWuliuService.AreaProvinceGet(request);
        }

        /// <summary>
        /// jingdong.area.city.get
        /// </summary>

        public AreaCityGetResponse AreaCityGet(AreaCityGetRequest request)
        {
            return _aPIJdWuliuService.AreaCityGet(request);
        }

        /// <summary>
        /// jingdong.area.county.get
        /// </summary>

        public AreaCountyGetResponse AreaCountyGet(AreaCountyGetRequest request)
        {
            return _aPIJdWuliuService.AreaCountyGet(request);
        }

        /// <summary>
        /// jingdong.area.town.get
        /// </summary>

        public AreaTownGetResponse AreaTownGet(AreaTownGetRequest request)
        {
            return _aPIJdWuliuService.AreaTownGet(request);
        }

        /// <summary>
        /// jingdong.areaip.query
        /// </summary>

        public AreaIpQueryResponse AreaIpQuery(AreaIpQueryRequest request)
        {
            return _aPIJdWuliuService.AreaIpQuery(request);
        }

        /// <summary>
        /// jingdong.wms.logistics.carriersList
        /// 返回物流公司列表
        /// 
        /// 返回所有物流公司信息，需要商家确定物流公司后才有意义，此接口和wms.pop.logistics.warehouse.list接口联合使用
        /// </summary>

        public LogisticsCarriersListResponse LogisticsCarriersList(LogisticsCarriersListRequest request, int shopId)
        {
            // A carrier list on its own has little use. Feed the chosen carrier into
            // LogisticsWarehouseList.
            return _aPIJdWuliuService.LogisticsCarriersList(request, shopId);
        }

        /// <summary>
        /// jingdong.wms.logistics.warehouse.list
        /// 根据物流商编号获取仓库列表接口
        /// 
        /// 通过物流商编号获取商家所选的仓库，一个物流商编号可以对应多个仓库，此方法是根据物流商获取仓库列表，如果不填物流商编码，返回商家下所有仓库。返回仓库列表示例如下：warehouseList
        /// </summary>

        public LogisticsWarehouseListResponse LogisticsWarehouseList(LogisticsWarehouseListRequest request, int shopId)
        {
            // If no carrier code is given, this returns every warehouse of the merchant.
            return _aPIJdWuliuService.LogisticsWarehouseList(request, shopId);
        }

        /// <summary>
        /// jingdong.eclp.etms.waybillcode.get
        /// ETMS运单号获取
        /// 
        /// 获取物流运单号
        /// </summary>

        public EtmsWaybillcodeGetResponse EtmsWaybillcodeGet(EtmsWaybillcodeGetRequest request, int shopId)
        {
            // The waybill code obtained here is what EtmsWaybillSend and EtmsTraceGet later refer
            // to.
            return _aPIJdWuliuService.EtmsWaybillcodeGet(request, shopId);
        }

        /// <summary>
        /// jingdong.eclp.etms.waybill.send
        /// ETMS订单推送接口
        /// 
        /// 用于京东平台将订单推送到ETMS ,由于订单数据量大，一般使用httpPost方式 
        /// 开发文档是以PHP为例，使用httpPost解析时需要去掉 $postData = json_encode($postData)注释如下： $postData = $params; 
        /// 传参方式： 1. GET方式：$url('method'=1.1&content='异步请求参数(JSON格式)'，请求示例：http://itf.360buyWWW.com/api/eclp?method=jingdong.eclp.etms.waybill.send&content={"app_key": "YOUR_APP_KEY","access_token": "YOUR_ACCESS_TOKEN","waybillCode": "3041435","routerCode": "0","provinceSiteCode": "0","provinceSiteName": "0"}) 
        /// 2. POST方式： $url('method'=1.1&content=json_encode($params)) json_encode方法将参数转换为json 将$params替换为json字符串，请求示例： http://itf.360buyWWW.com/api/eclp?method=jingdong.eclp.etms.waybill.send&content={"app_key": "YOUR_APP_KEY","access_token": "YOUR_ACCESS_TOKEN","waybillCode": "3041435","routerCode": "0","provinceSiteCode": "0","provinceSiteName": "0"} 
        /// 不知什么原因，前面说的这种方式出问题，后面可以用下面的方式调用接口： eg： $postData = array( 'method' => 'jingdong.eclp.etms.waybill.send', 'access_token'=>'YOUR_ACCESS_TOKEN', 'app_key'=>'YOUR_APP_KEY',
        ///    'content'=> json_encode(array( 'waybillCode'=>'VD214016874621', ) ) ); $url = "http://itf.jd.com/api"; $response = httpPost($url, $postData); function httpPost($url, $data){ $ch = curl_init(); curl_setopt($ch, CURLOPT_SSL_VERIFYPEER, false); curl_setopt($ch, CURLOPT_SSL_VERIFYHOST, false); curl_setopt($ch, CURLOPT_URL, $url); curl_setopt($ch, CURLOPT_POST, 1); curl_setopt($ch, CURLOPT_HTTPHEADER, array("content-type: application/x-www-form-urlencoded;charset=UTF-8")); curl_setopt($ch, CURLOPT_POSTFIELDS, http_build_query($data)); curl_setopt($ch, CURLOPT_RETURNTRANSFER, 1); $tmpInfo = curl_exec($ch); if (curl_errno($ch)) { return curl_error($ch); } return $tmpInfo; 
        /// } 
        /// </summary>

        public EtmsWaybillSendResponse EtmsWaybillSend(EtmsWaybillSendRequest request, int shopId)
        {
            return _aPIJdWuliuService.EtmsWaybillSend(request, shopId);
        }

        /// <summary>
        /// jingdong.eclp.etms.trace.get
        /// ETMS轨迹查询接口
        /// 
        /// 用于接收ETMS反馈给平台的轨迹信息
        /// </summary>

        public EtmsTraceGetResponse EtmsTraceGet(EtmsTraceGetRequest request, int shopId)
        {
            return _aPIJdWuliuService.EtmsTraceGet(request, shopId);
        }

        /// <summary>
        /// jingdong.POP.delivery.etmsRangeCheck
        /// 京东自营揽收范围查验
        /// 
        /// 供商家调用，根据入参信息返回范围缓存编码
        /// </summary>

        public EtmsRangeCheckResponse EtmsRangeCheck(EtmsRangeCheckRequest request, int shopId)
        {
            // The range cache code returned here depends on the address and other values in the
            // request.
            return _aPIJdWuliuService.EtmsRangeCheck(request, shopId);
        } 
        #endregion
    }
}
