// Stand-in for the marketplace item-schema library (RENRAFEN.Schema): writes fields with their values as elements of the parameter XML.

using System.Collections.Generic;
using System.Xml.Linq;
using RENRAFEN.Schema.FieldInfos;
using RENRAFEN.Schema.Fields;
using RENRAFEN.Schema.Utils;
using RENRAFEN.Schema.Values;

namespace RENRAFEN.Schema.Serializer
{
    internal static class FieldSerializer
    {
        public static XElement ToElement(Field field)
        {
            var e = new XElement("field");
            XmlUtils.SetAttr(e, "id", field.Id);
            XmlUtils.SetAttr(e, "name", field.Name);
            e.SetAttributeValue("type", FieldTypeNames.ToXmlName(field.Type));
            if (field is InputField input)
            {
                if (input.Value != null) e.Add(new XElement("value", input.Value));
            }
            else if (field is SingleCheckField single)
            {
                if (single.Value != null && single.Value.PropertyValue != null) e.Add(new XElement("value", single.Value.PropertyValue));
            }
            else if (field is MultiCheckField multi)
            {
                if (multi.Values.Count > 0)
                {
                    var values = new XElement("values");
                    foreach (Value v in multi.Values) values.Add(new XElement("value", v.PropertyValue ?? ""));
                    e.Add(values);
                }
                if (multi.DefaultValues.Count > 0)
                {
                    var defaults = new XElement("default-values");
                    foreach (string v in multi.DefaultValues) defaults.Add(new XElement("default-value", v ?? ""));
                    e.Add(defaults);
                }
            }
            else if (field is ComplexField complex)
            {
                if (complex.ComplexValue != null) e.Add(ToElement("complex-value", complex.ComplexValue));
            }
            else if (field is MultiComplexField multiComplex)
            {
                foreach (ComplexValue cv in multiComplex.ComplexValues) e.Add(ToElement("complex-values", cv));
            }
            return e;
        }

        private static XElement ToElement(string name, ComplexValue value)
        {
            var e = new XElement(name);
            foreach (Field child in value.Fields) e.Add(ToElement(child));
            return e;
        }
    }
}
