// Renrafen.Tool.ComModule.DbEntity.Sp_jdSkuPic: the members that the upload module (Renrafen.Tool.ComModule.Upload) reads, written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_jdSkuPic
    {
        public string Colorid
        {
            get { return DataConvert.ToString(entityCus["colorid"]); }
            set { entityCus["colorid"] = value; }
        }

        public string Colorname
        {
            get { return DataConvert.ToString(entityCus["colorname"]); }
            set { entityCus["colorname"] = value; }
        }

        public int IsMainPic
        {
            get { return DataConvert.ToInt(entityCus["ismainpic"]); }
            set { entityCus["ismainpic"] = value; }
        }

        public string Localpath
        {
            get { return DataConvert.ToString(entityCus["localpath"]); }
            set { entityCus["localpath"] = value; }
        }

        public int Picindex
        {
            get { return DataConvert.ToInt(entityCus["picindex"]); }
            set { entityCus["picindex"] = value; }
        }
    }
}
