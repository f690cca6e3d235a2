/*
 * Declares an empty internal class in the order domain namespace.
 */
namespace PelleVio.Domain.Order
{
    class VOrderExpressModify
    {
    }
}
