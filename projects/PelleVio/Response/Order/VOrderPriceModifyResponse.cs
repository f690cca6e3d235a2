/*
 * Declares a response type with no members of its own; every field comes from VResponse.
 */
namespace PelleVio.Response.Order
{
    public class VOrderPriceModifyResponse : VResponse
    {
    }
}
