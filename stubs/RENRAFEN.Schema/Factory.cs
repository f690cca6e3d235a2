// Stand-in for the marketplace item-schema library (RENRAFEN.Schema): reads the schema XML that the marketplace returns into fields, creates fields by kind, and writes fields with their values as the parameter XML of the add/update calls.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using RENRAFEN.Schema.Depend;
using RENRAFEN.Schema.Enums;
using RENRAFEN.Schema.FieldInfos;
using RENRAFEN.Schema.Fields;
using RENRAFEN.Schema.Options;
using RENRAFEN.Schema.Rules;
using RENRAFEN.Schema.Serializer;
using RENRAFEN.Schema.Utils;
using RENRAFEN.Schema.Values;

namespace RENRAFEN.Schema.Factory
{
    internal static class SchemaFactory
    {
        public static Field CreateField(FieldTypeEnum type)
        {
            switch (type)
            {
                case FieldTypeEnum.Input: return new InputField();
                case FieldTypeEnum.SingleCheck: return new SingleCheckField();
                case FieldTypeEnum.MultiCheck: return new MultiCheckField();
                case FieldTypeEnum.Complex: return new ComplexField();
                case FieldTypeEnum.MultiComplex: return new MultiComplexField();
                default: return new LabelField();
            }
        }
    }

    /// <summary>
    /// Reads a schema (&lt;itemRule&gt;, &lt;itemParam&gt;, ... whose children are &lt;field id name type&gt; elements):
    /// each field's rules (&lt;rules&gt;&lt;rule name value exProperty&gt; with &lt;depend-group operator&gt;&lt;depend-express fieldId value/&gt;),
    /// options (&lt;options&gt;&lt;option displayName value/&gt;), child fields (&lt;fields&gt;) and values
    /// (&lt;value&gt;, &lt;values&gt;, &lt;default-values&gt;, &lt;complex-value&gt;, &lt;complex-values&gt;).
    /// </summary>
    public static class SchemaReader
    {
        public static IDictionary<string, Field> ReadXmlForMap(string xml)
        {
            var map = new Dictionary<string, Field>();
            foreach (Field field in ReadXmlForList(xml)) map[field.Id] = field;
            return map;
        }

        public static List<Field> ReadXmlForList(string xml)
        {
            if (string.IsNullOrEmpty(xml)) throw new ArgumentException("the schema XML is empty", "xml");
            XElement root = XDocument.Parse(xml).Root;
            return XmlUtils.Children(root, "field").Select(ReadField).ToList();
        }

        private static Field ReadField(XElement e)
        {
            Field field = SchemaFactory.CreateField(FieldTypeNames.FromXmlName(XmlUtils.Attr(e, "type")));
            field.Id = XmlUtils.Attr(e, "id");
            field.Name = XmlUtils.Attr(e, "name");
            XElement rules = XmlUtils.Child(e, "rules");
            if (rules != null) field.Rules.AddRange(XmlUtils.Children(rules, "rule").Select(ReadRule));

            if (field is OptionsField optionsField)
            {
                XElement options = XmlUtils.Child(e, "options");
                if (options != null)
                    optionsField.Options.AddRange(XmlUtils.Children(options, "option").Select(o =>
                        new Option { Text = XmlUtils.Attr(o, "displayName"), Value = XmlUtils.Attr(o, "value") }));
            }
            XElement children = XmlUtils.Child(e, "fields");
            List<Field> childFields = children == null ? new List<Field>() : XmlUtils.Children(children, "field").Select(ReadField).ToList();

            if (field is InputField input)
            {
                XElement v = XmlUtils.Child(e, "value");
                if (v != null) input.Value = v.Value;
            }
            else if (field is SingleCheckField single)
            {
                XElement v = XmlUtils.Child(e, "value");
                if (v != null) single.SetValue(v.Value);
            }
            else if (field is MultiCheckField multi)
            {
                XElement values = XmlUtils.Child(e, "values");
                if (values != null) multi.SetValues(XmlUtils.Children(values, "value").Select(v => new Value(v.Value)).ToList());
                XElement defaults = XmlUtils.Child(e, "default-values");
                if (defaults != null) multi.SetDefaultValue(XmlUtils.Children(defaults, "default-value").Select(v => v.Value).ToList());
            }
            else if (field is ComplexField complex)
            {
                complex.Fields.AddRange(childFields);
                XElement cv = XmlUtils.Child(e, "complex-value");
                if (cv != null) complex.SetComplexValue(ReadComplexValue(cv));
            }
            else if (field is MultiComplexField multiComplex)
            {
                multiComplex.Fields.AddRange(childFields);
                multiComplex.SetComplexValues(XmlUtils.Children(e, "complex-values").Select(ReadComplexValue).ToList());
            }
            return field;
        }

        private static ComplexValue ReadComplexValue(XElement e)
        {
            var value = new ComplexValue();
            foreach (XElement child in XmlUtils.Children(e, "field")) value.Put(ReadField(child));
            return value;
        }

        private static Rule ReadRule(XElement e)
        {
            var rule = new Rule { Name = XmlUtils.Attr(e, "name"), Value = XmlUtils.Attr(e, "value"), ExProperty = XmlUtils.Attr(e, "exProperty") };
            XElement group = XmlUtils.Child(e, "depend-group");
            if (group != null)
            {
                rule.DependGroup = new DependGroup { Operators = XmlUtils.Attr(group, "operator") };
                rule.DependGroup.GetDependExpressList().AddRange(XmlUtils.Children(group, "depend-express").Select(x =>
                    new DependExpress { FieldId = XmlUtils.Attr(x, "fieldId"), Value = XmlUtils.Attr(x, "value") }));
            }
            return rule;
        }
    }

    /// <summary>Writes fields with their values as the parameter XML: &lt;itemParam&gt;&lt;field id name type&gt;value part&lt;/field&gt;...&lt;/itemParam&gt;.</summary>
    public static class SchemaWriter
    {
        public static string WriteParamXmlString(List<Field> fields)
        {
            var root = new XElement("itemParam");
            foreach (Field field in fields) root.Add(FieldSerializer.ToElement(field));
            return root.ToString(SaveOptions.DisableFormatting);
        }
    }
}
