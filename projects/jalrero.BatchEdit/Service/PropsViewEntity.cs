/*
 * Plain holder for one property entry: its key, value, name, value name and a combined
 * value-and-name string.
 */
namespace jalrero.BatchEdit.Service
{
    internal class PropsViewEntity
    {
        public string ProKey { get; set; }
        public string PropertyValue { get; set; }
        public string PropertyName { get; set; }
        public string PropertyValueName { get; set; }
        public string PropertyValueAndName { get; set; }
    }
}
