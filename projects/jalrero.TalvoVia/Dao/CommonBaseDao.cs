// CommonBaseDao: the base of this tool's Daos (their database session), which no part of this tool holds; after the Beike youpin tool's (part 016).
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System;

namespace jalrero.TalvoVia.Dao
{
    //公用的Dao基类
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                string ToolCode = jalrero.TalvoVia.Common.CommonData.ToolCode;
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.SqLite, jalrero.TalvoVia.Common.CommonData.ConnString);
            }
        }
    }
}
