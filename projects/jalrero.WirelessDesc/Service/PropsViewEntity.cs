/*
 * Plain holder of five independent strings for one property entry; nothing here derives one field
 * from another.
 */
namespace jalrero.WirelessDesc.Service
{
    class PropsViewEntity
    {
        public string ProKey { get; set; }
        public string PropertyValue { get; set; }
        public string PropertyName { get; set; }
        public string PropertyValueName { get; set; }
        public string PropertyValueAndName { get; set; }
    }
}
