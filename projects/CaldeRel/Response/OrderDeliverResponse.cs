/*
 * Delivery response with only base MResponse fields; the child class adds nothing.
 */
using CaldeRel.Domain;
using Newtonsoft.Json;

namespace CaldeRel.Response
{
    public class OrderDeliverResponse : MResponse
    {
    }

    public class OrderDeliverResponseChild
    {
    }
}
