/*
 * Response type for updating a new product item; it adds no members of its own to VResponse.
 */
using System.Xml.Serialization;
namespace PelleVio.Response.Product
{
    public class VUpdateNewProductItemResponse : VResponse
    {
    }
}
