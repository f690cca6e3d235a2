// Stand-in for the marketplace item-schema library (RENRAFEN.Schema): the kinds' names in the schema XML (the type attribute of a field element).

using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RENRAFEN.Schema.Enums;

namespace RENRAFEN.Schema.FieldInfos
{
    internal static class FieldTypeNames
    {
        private static readonly Dictionary<FieldTypeEnum, string> Names = new Dictionary<FieldTypeEnum, string>
        {
            { FieldTypeEnum.Input, "input" },
            { FieldTypeEnum.SingleCheck, "singleCheck" },
            { FieldTypeEnum.MultiCheck, "multiCheck" },
            { FieldTypeEnum.Complex, "complex" },
            { FieldTypeEnum.MultiComplex, "multiComplex" },
            { FieldTypeEnum.Label, "label" },
        };

        public static string ToXmlName(FieldTypeEnum type) { return Names[type]; }

        public static FieldTypeEnum FromXmlName(string name)
        {
            foreach (var pair in Names.Where(p => p.Value == name)) return pair.Key;
            throw new XmlException("unknown field type \"" + name + "\"");
        }
    }
}
