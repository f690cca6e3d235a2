// Renrafen.Tool.ComModule.DbEntity.Sp_item: the members that the upload module (Renrafen.Tool.ComModule.Upload) reads and writes, written from its callers.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_item
    {
        public string AttachImages
        {
            get { return DataConvert.ToString(entityCus["attachimages"]); }
            set { entityCus["attachimages"] = value; }
        }

        public string Is3D
        {
            get { return DataConvert.ToString(entityCus["is3d"]); }
            set { entityCus["is3d"] = value; }
        }
    }
}
