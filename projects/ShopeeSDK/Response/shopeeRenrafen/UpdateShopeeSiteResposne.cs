/*
 * Empty reply type that adds nothing to what ShopeeResponse provides.
 */
namespace ShopeeSDK.Response.shopeeRenrafen
{
    public class UpdateShopeeSiteResposne : ShopeeResponse
    {
    }
}
