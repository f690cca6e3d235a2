namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DbTypeEnum
    {
        Sqlite = 0,
        SqlServer = 1,
        SqlServerCe = 2,
        MySql = 3,
        Access = 4,
        Oracle = 5,

        // 调用方使用的同义写法
        SQLite = Sqlite,
        SqLite = Sqlite,
        SQLiteDATA = Sqlite,
        SqlServer2005 = SqlServer,
        Sqlserver = SqlServer,
        SQLServer = SqlServer,
        SQLSERVER = SqlServer,
        MSSQLSERVER = SqlServer,
        MSSQL2000 = SqlServer,
        MSSQL = SqlServer,
        SqlServerCE = SqlServerCe,
        SqlCE = SqlServerCe,
        SQLCE = SqlServerCe,
        SqlCe = SqlServerCe,
        Mysql = MySql,
        MYSQL = MySql,
        MySql5 = MySql,
        ACCESS = Access,
        Mssql2008 = SqlServer,
        sqlserver = SqlServer,
        HSQL = SqlServerCe,
        DbServer = SqlServer,
        MywaySqlServer = SqlServer,
        DBType_SQLServer = SqlServer,
        MySqlProvider = MySql,
        MSSqlServer = SqlServer,
    }
}
