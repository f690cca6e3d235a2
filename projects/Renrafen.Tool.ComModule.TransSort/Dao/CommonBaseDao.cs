// Renrafen.Tool.ComModule.TransSort.Dao.CommonBaseDao: the module's Dao base (missing from its part), as the other item modules have it.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransSort.Dao
{
    /// <summary>
    /// 所有工具Dao的基类
    /// </summary>
    public class CommonBaseDao
    {
        /// <summary>
        /// 表示从宝贝上架页面传过来的 toolCodeKey,此属性必须在初始化的时候赋值
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 工具数据库连接
        /// </summary>
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new System.Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.SQLServer, ToolServer.GetDbConnString(ToolCode));
            }
        }
    }
}
