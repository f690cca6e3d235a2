/*
 * Empty base type in which every makeResponse returns its parsed reply.
 */
namespace Base
{
    public abstract class BaseResponse
    {
    }
}
