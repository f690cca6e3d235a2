// Stand-in for the marketplace item-schema library (RENRAFEN.Schema): the dependency group of a rule: the rule applies when its expressions (field id, value) hold.

using System.Collections.Generic;

namespace RENRAFEN.Schema.Depend
{
    public class DependExpress
    {
        public string FieldId { get; set; }
        public string Value { get; set; }
    }

    public class DependGroup
    {
        private readonly List<DependExpress> _expressList = new List<DependExpress>();
        /// <summary>"and" or "or"</summary>
        public string Operators { get; set; }
        public List<DependExpress> GetDependExpressList() { return _expressList; }
    }
}
