// Renrafen.Tool.ComModule.DbEntity.Sp_sellProperty: the members that the upload module (Renrafen.Tool.ComModule.Upload) reads and writes, written from its callers.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_sellProperty
    {
        public string NewSkuInfo
        {
            get { return DataConvert.ToString(entityCus["newskuinfo"]); }
            set { entityCus["newskuinfo"] = value; }
        }
    }
}
