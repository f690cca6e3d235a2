// CommonBaseDao: the base of this tool's Daos (the Session of the tool's database), which no part of this tool holds; as the other order tools' own copies (e.g. part 174's).
using System;
using jalrero.CaiGouDan.Common;
using Renrafen.CommonUtil;

namespace jalrero.CaiGouDan.Dao
{
    public class CommonBaseDao
    {
        /// <summary>
        /// 获取数据访问层工具类
        /// </summary>
        protected Renrafen.DataUtil.Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Renrafen.DataUtil.Session(DbTypeEnum.SQLSERVER, CommonData.ConnString);
            }
        }
    }
}
