using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.DbFactory;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System;
using jalrero.CreateVideo.DbEntity.Enum;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IDao;

namespace jalrero.CreateVideo.IDao
{
    /// <summary>
    /// CreateResultDao的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ICreateResultDao
    {
        void DeleteGenerateItem(int taskId, IList<string> onlneKeyList);
        DataTable GetWiressDesc(int taskId);
        List<int> GetExportItem(int taskId);
    }
}
