// Stand-in for the marketplace item-schema library (RENRAFEN.Schema): the values of check fields and of complex fields.

using System.Collections.Generic;
using RENRAFEN.Schema.Fields;

namespace RENRAFEN.Schema.Values
{
    public class Value
    {
        public Value() { }
        public Value(string value) { PropertyValue = value; }
        public string Id { get; set; }
        public string PropertyValue { get; set; }
    }

    /// <summary>One value of a complex field: its child fields, each holding its own value, in the order set.</summary>
    public class ComplexValue
    {
        internal readonly List<Field> Fields = new List<Field>();

        internal void Put(Field field)
        {
            int i = Fields.FindIndex(f => f.Id == field.Id);
            if (i >= 0) Fields[i] = field; else Fields.Add(field);
        }

        public void SetInputFieldValue(string fieldId, string value)
        {
            Put(new InputField { Id = fieldId, Value = value });
        }

        public void SetSingleCheckFieldValue(string fieldId, Value value)
        {
            var field = new SingleCheckField { Id = fieldId };
            field.SetValue(value);
            Put(field);
        }

        public void SetMultiCheckFieldValues(string fieldId, List<Value> values)
        {
            var field = new MultiCheckField { Id = fieldId };
            field.SetValues(values);
            Put(field);
        }

        public void SetComplexFieldValue(string fieldId, ComplexValue value)
        {
            var field = new ComplexField { Id = fieldId };
            field.SetComplexValue(value);
            Put(field);
        }

        public void SetMultiComplexFieldValues(string fieldId, List<ComplexValue> values)
        {
            var field = new MultiComplexField { Id = fieldId };
            field.SetComplexValues(values);
            Put(field);
        }
    }
}
