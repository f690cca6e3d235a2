// Stand-in for the marketplace item-schema library (RENRAFEN.Schema): the fields of each kind, with their rules, options, child fields and values.

using System.Collections.Generic;
using RENRAFEN.Schema.Enums;
using RENRAFEN.Schema.Options;
using RENRAFEN.Schema.Rules;
using RENRAFEN.Schema.Values;

namespace RENRAFEN.Schema.Fields
{
    public abstract class Field
    {
        internal readonly List<Rule> Rules = new List<Rule>();
        public string Id { get; set; }
        public string Name { get; set; }
        public abstract FieldTypeEnum Type { get; }
        public List<Rule> GetRules() { return Rules; }
        public Rule GetRuleByName(string name) { return Rules.Find(r => r.Name == name); }
    }

    public class InputField : Field
    {
        public override FieldTypeEnum Type { get { return FieldTypeEnum.Input; } }
        public string Value { get; set; }
    }

    /// <summary>A free-text field.</summary>
    public class TextField : InputField
    {
    }

    public abstract class OptionsField : Field
    {
        internal readonly List<Option> Options = new List<Option>();
        public List<Option> GetOptions() { return Options; }
    }

    public class SingleCheckField : OptionsField
    {
        internal Value Value;
        public override FieldTypeEnum Type { get { return FieldTypeEnum.SingleCheck; } }
        public void SetValue(string value) { Value = new Value(value); }
        public void SetValue(Value value) { Value = value; }
    }

    public class MultiCheckField : OptionsField
    {
        internal List<Value> Values = new List<Value>();
        internal List<string> DefaultValues = new List<string>();
        public override FieldTypeEnum Type { get { return FieldTypeEnum.MultiCheck; } }
        public void SetValues(List<Value> values) { Values = values ?? new List<Value>(); }
        public void SetDefaultValue(List<string> values) { DefaultValues = values ?? new List<string>(); }
    }

    public class ComplexField : Field
    {
        internal readonly List<Field> Fields = new List<Field>();
        internal ComplexValue ComplexValue;
        public override FieldTypeEnum Type { get { return FieldTypeEnum.Complex; } }
        public List<Field> GetFieldList() { return Fields; }
        public void SetComplexValue(ComplexValue value) { ComplexValue = value; }
    }

    public class MultiComplexField : Field
    {
        internal readonly List<Field> Fields = new List<Field>();
        internal List<ComplexValue> ComplexValues = new List<ComplexValue>();
        public override FieldTypeEnum Type { get { return FieldTypeEnum.MultiComplex; } }
        public List<Field> GetFieldList() { return Fields; }
        public void SetComplexValues(List<ComplexValue> values) { ComplexValues = values ?? new List<ComplexValue>(); }
    }

    internal class LabelField : Field
    {
        public override FieldTypeEnum Type { get { return FieldTypeEnum.Label; } }
    }
}
