/*
 * Plain holder of an item name and type, a list name and type, and a reflected method; no logic.
 */
using System;
using System.ComponentModel.Design;
using System.Reflection;

namespace BeltaRel.Parser
{
    public class JdAttribute
    {
        public string ItemName { get; set; }
        public Type ItemType { get; set; }
        public string ListName { get; set; }
        public Type ListType { get; set; }
        public MethodInfo Method { get; set; }
    }
}
