/*
 * Defines an attribute that gives a field or property a request field name, with at most one per
 * member.
 */
using System;

namespace user.Analysis.Common.Util
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public class RequestStringFieldAttribute : Attribute
    {
        public string FieldName { get; set; }

        public RequestStringFieldAttribute(string fieldName)
        {
            this.FieldName = fieldName;
        }

    }
}
