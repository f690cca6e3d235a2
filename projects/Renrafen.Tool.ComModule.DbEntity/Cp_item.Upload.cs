// Renrafen.Tool.ComModule.DbEntity.Cp_item: the members that the upload module (Renrafen.Tool.ComModule.Upload) reads and writes, written from its callers.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Cp_item
    {

        public int Syssortid
        {
            get { return DataConvert.ToInt(entityCus["syssortid"]); }
            set { entityCus["syssortid"] = value; }
        }

        public string Syssortname
        {
            get { return DataConvert.ToString(entityCus["syssortname"]); }
            set { entityCus["syssortname"] = value; }
        }

        public string Binds
        {
            get { return DataConvert.ToString(entityCus["binds"]); }
            set { entityCus["binds"] = value; }
        }

        public string Customerprops
        {
            get { return DataConvert.ToString(entityCus["customerprops"]); }
            set { entityCus["customerprops"] = value; }
        }

        public string Desc
        {
            get { return DataConvert.ToString(entityCus["desc"]); }
            set { entityCus["desc"] = value; }
        }

        public string Outerid
        {
            get { return DataConvert.ToString(entityCus["outerid"]); }
            set { entityCus["outerid"] = value; }
        }

        public string Propertyalias
        {
            get { return DataConvert.ToString(entityCus["propertyalias"]); }
            set { entityCus["propertyalias"] = value; }
        }

        public string Saleprops
        {
            get { return DataConvert.ToString(entityCus["saleprops"]); }
            set { entityCus["saleprops"] = value; }
        }
    }
}
