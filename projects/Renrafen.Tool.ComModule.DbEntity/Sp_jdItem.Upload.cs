// Renrafen.Tool.ComModule.DbEntity.Sp_jdItem: the members that the upload module (Renrafen.Tool.ComModule.Upload) reads, written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_jdItem
    {
        public string Adcontent
        {
            get { return DataConvert.ToString(entityCus["adcontent"]); }
            set { entityCus["adcontent"] = value; }
        }

        public decimal Costprice
        {
            get { return DataConvert.ToDecimal(entityCus["costprice"]); }
            set { entityCus["costprice"] = value; }
        }

        public bool Iscanvat
        {
            get { return DataConvert.ToBoolean(entityCus["iscanvat"]); }
            set { entityCus["iscanvat"] = value; }
        }

        public string Itemnum
        {
            get { return DataConvert.ToString(entityCus["itemnum"]); }
            set { entityCus["itemnum"] = value; }
        }

        public string Packlisting
        {
            get { return DataConvert.ToString(entityCus["packlisting"]); }
            set { entityCus["packlisting"] = value; }
        }

        public string Service
        {
            get { return DataConvert.ToString(entityCus["service"]); }
            set { entityCus["service"] = value; }
        }

        public string Upccode
        {
            get { return DataConvert.ToString(entityCus["upccode"]); }
            set { entityCus["upccode"] = value; }
        }
    }
}
