/*
 * Holds a dataset name and a list of info strings, with no behavior.
 */
using System.Collections.Generic;

namespace FastJSON
{
    public sealed class DatasetSchema
    {
        public List<string> Info;
        public string Name;
    }
}
