/*
 * Each read of Session builds a new SQL Server session on the shared connection string, but throws
 * first when the shared tool code is empty.
 */
using Jalrero.OrderCommon.Common.DbEntity.Tb;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Jalrero.OrderCommon.Common.Dao
{
	public class CommonBaseDao
	{
		protected Session Session
		{
			get
			{
				if (string.IsNullOrEmpty(CommonData.CommonToolCode))
				{
					throw new System.Exception("ToolCode不可以为空");
				}
				return new Session(DbTypeEnum.SqlServer, CommonData.CommonConnString);
			}
		}
	}
}
