/*
 * Names the two HTTP verbs, GET and POST.
 */
namespace CaldeRel
{
    enum WebReqestMethod
    {
        GET,
        POST
    }
}
