// PackageDeliveryInfo: this tool's copy of the order tools' PackageDeliveryInfo (no part of this tool holds it), after the KS tool's copy (projects/jalrero.KSOrderPrint).
// order tools' copies of it; no part of this tool holds it. Lowercase public fields bind to the JSON by name.
using System.Collections;

namespace jalrero.TalvoVia.DbEntity
{
    public class PackageDeliveryInfo
    {
        public string message;
        public string nu;
        public int ischeck;
        public string com;
        public string updatetime;
        public int status;
        public string condition;
        public int state;
        public ArrayList data;
    }
}
