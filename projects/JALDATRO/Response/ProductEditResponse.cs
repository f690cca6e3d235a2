/*
 * Reply for a product edit; declares no members of its own.
 */
using JALDATRO.Common;

namespace JALDATRO.Response
{
    public class ProductEditResponse : MELLEDORResponse
    {
    }
}
