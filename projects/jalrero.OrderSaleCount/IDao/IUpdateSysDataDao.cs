// IUpdateSysDataDao: written from its implementer UpdateSysDataDao.cs (no part holds it).
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IUpdateSysDataDao
    {
        void UpdateData(Session seesion, string lastUpdatetime, string updateTimeNow, int sysid,bool iscorrelAtion);
        void DeleteData(string updateTimeNow);
        void UpdateSysshipTempLate();
    }
}
