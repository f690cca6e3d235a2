// Renrafen.Tool.ComModule.DbEntity.Historydata: the user who exported the item (column sszgusername of historydata), written from its caller (the Create Video tool's CreateVideoDao).
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Historydata
    {
        public string Sszgusername
        {
            get { return DataConvert.ToString(EntityCustom["sszgusername"]); }
            set { EntityCustom["sszgusername"] = value; }
        }
    }
}
