/*
 * Per-property mapping used by IxvonexJsonParser: JSON item and list names, scalar or element
 * type, and the setter that receives the read value.
 */
using System.Reflection;
using System;

namespace Ixvonex.Api.Parser
{
    public class IxvonexAttribute
    {
        public string ItemName { get; set; }
        public Type ItemType { get; set; }
        public string ListName { get; set; }
        public Type ListType { get; set; }
        public MethodInfo Method { get; set; }
    }
}
