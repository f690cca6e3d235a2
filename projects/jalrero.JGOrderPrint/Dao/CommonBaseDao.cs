// CommonBaseDao: the base of this tool's Daos (their database session), which no part of this tool holds; after the other order tools' copy.
using System;
using Renrafen.DataUtil;
using jalrero.JGOrderPrint.Common;

namespace jalrero.JGOrderPrint.Dao
{
    public class CommonBaseDao
    {
        /// <summary>
        /// 底层dao：工具数据库（工具代码和连接字符串由 CommonData.Initial 登记）
        /// </summary>
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, CommonData.ConnString);
            }
        }
    }
}
