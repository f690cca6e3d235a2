// Renrafen.Tool.ComModule.DbEntity.Sp_task (ImportTool half): the task's remark (the import tool writes "导入商品" there and names its picture folder by it) and the number of the data package's lines, written from jalrero.ImportTool's ImportPackageDao and TaskListDao.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_task
    {
        /// <summary>
        /// 属性:Remark(获取/设置)
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// 属性:Num（数据包的商品数）(获取/设置)
        /// </summary>
        public int Num
        {
            get { return DataConvert.ToInt(entityCus["num"]); }
            set { entityCus["num"] = value; }
        }
    }
}
