// Renrafen.Tool.Common.Currency: the currency of a 1688 retail price (RetailPrice), which is Ixvonex.Api's Currency under the namespace RetailPrice imports.
namespace Renrafen.Tool.Common
{
    public class Currency : Ixvonex.Api.Domain.Currency
    {
    }
}
