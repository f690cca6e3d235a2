// Stand-in for the marketplace item-schema library (RENRAFEN.Schema): a rule of a field (requiredRule, maxLengthRule, minValueRule, regexRule, disableRule ...).

using RENRAFEN.Schema.Depend;

namespace RENRAFEN.Schema.Rules
{
    public class Rule
    {
        public string Name { get; set; }
        public string Value { get; set; }
        /// <summary>"include" when a bound is inclusive</summary>
        public string ExProperty { get; set; }
        public DependGroup DependGroup { get; set; }
    }
}
