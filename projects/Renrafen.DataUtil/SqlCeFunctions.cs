// Renrafen.DataUtil: the SQL Server CE function NEWID() that the order modules' SQL calls, on SQLite (a new GUID for each row).
using System;
using System.Data.SQLite;

namespace Renrafen.DataUtil
{
    [SQLiteFunction(Name = "NEWID", Arguments = 0, FuncType = FunctionType.Scalar)]
    public class NewIdFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return Guid.NewGuid().ToString();
        }
    }
}
