// Stand-in for the marketplace item-schema library (RENRAFEN.Schema): an option of a check field (display text and value).

namespace RENRAFEN.Schema.Options
{
    public class Option
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public string DisplayName() { return Text; }
        public string GetDisplayName() { return Text; }
    }

    /// <summary>An option that stands for a sale (SKU) property value.</summary>
    public class SkuProperty : Option
    {
    }
}
