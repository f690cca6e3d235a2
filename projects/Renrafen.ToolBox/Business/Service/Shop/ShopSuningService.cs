/*
 * Validates a shop for the suning_api_sdk client. After the shared default checks, shops not
 * flagged as mall get a category query through a client built from the shop's AuthCode and AppKey,
 * and a message is recorded on the shop only when no field error exists.
 */
namespace Renrafen.ToolBox.Business.Service.Shop
{
    using Renrafen.ToolBox.Business.IService.Shop;
    using Renrafen.ToolBox.Business.Service.ToolServer.Suning;
    using Renrafen.ToolBox.IDao;
    using Renrafen.ToolBox.Service;
    using Renrafen.ToolBox.Service.Cache;
    using Renrafen.ToolBox.ViewEntity;
    using suning_api_sdk.BizRequest.CustomShopRequest;
    using suning_api_sdk.BizResponse.CustomShopResponse;
    using System.Data.SqlServerCe;

    internal class ShopSuningService : ShopService,IShopSuningService
    {
        public ShopSuningService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
      }
     
        public string CheckShop(ShopViewEntity shop)
        {
            string message = this.CheckDefault(shop);
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            // Mall shops skip the remote check, leaving message empty.
            if (!shop.IsMall)
            {
                message = this.CheckSuningShop(shop);
            }
            object errInfo = null;
            if (!(string.IsNullOrEmpty(message) || !string.IsNullOrEmpty(shop.GetError(out errInfo))))
            {
                shop.SetErrInfo(message, null);
            }
            return message;
        }

        private string CheckSuningShop(ShopViewEntity shop)
        {
            string errInfo = string.Empty;
            DefaultSuningClientExtend suningClient = DefaultSuningClientExtendFactory.GetSuningClient(shop.AuthCode, shop.AppKey);
            ShopcategoryQueryRequest request = new ShopcategoryQueryRequest();
            request.pageNo = 10;
            request.pageSize = 1;
            // The response is not read, so this returns an empty string unless ExecuteWithRetry
            // throws, which is not caught here.
            suningClient.ExecuteWithRetry<ShopcategoryQueryResponse>(request);
            return errInfo;
        }
    }
}
