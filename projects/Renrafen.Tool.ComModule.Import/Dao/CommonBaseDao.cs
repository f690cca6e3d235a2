/*
 * Gives data-access subclasses a SQL Server 2008 session for the database of one tool, chosen by
 * ToolCode, which must be set before Session is read.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Import.Dao {
    public class CommonBaseDao {
        private string _toolCode;
        public string ToolCode {
            get {  return _toolCode; }
            set { _toolCode = value; }
        }
        /// <summary>
        /// Each read builds a new Session, and a null or empty ToolCode throws first.
        /// </summary>
        protected Session Session { get {
            if (String.IsNullOrEmpty(ToolCode)) {
                throw new Exception("ToolCode不可以为空");
            }
            return new Session(
                DbTypeEnum.Mssql2008,
                ToolServer.GetDbConnString(ToolCode)); }
                }
    }
}
