// Renrafen.Tool.ComModule.DbEntity.Sp_task (RepeatItem half): the task's remark and its number of duplicate groups still open, written from jalrero.RepeatItem's daos (ChooseShopDao, RepeatProductCheckDao, DeleteRepeatProductDao, EditProductDao).
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_task
    {
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        public int Num
        {
            get { return DataConvert.ToInt(entityCus["num"]); }
            set { entityCus["num"] = value; }
        }
    }
}
