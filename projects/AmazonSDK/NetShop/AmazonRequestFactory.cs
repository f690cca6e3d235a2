/*
 * Declares an empty class in the NetShop namespace with only a parameterless constructor.
 */
using System.Xml.Serialization;
using MarketplaceWebService;
using MarketplaceWebService.Model;
using AmazonSDK.Request.Order;
using AmazonSDK.Request.OrderSendGoods;

namespace NetShop
{
    public class AmazonRequestFactory
    {
        public AmazonRequestFactory()
        {
        }
    }
}
