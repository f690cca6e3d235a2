/*
 * Turns delimited text payloads into entity objects for a table. OperateReturnStr first unwraps a
 * payload: base64 text marked with a "gzip:" prefix is gunzipped, and any other text goes to
 * Base64.FromBase64. The OperateUpdateData overloads then split the text into records on ';' and
 * values on '|', unescape each value and store it under the matching field name. The BaseEntity
 * overload also turns each record into a typed entity by looking up its table name in a lowercase
 * name-to-type map, which is built once by scanning the application's base directory for classes
 * derived directly from BaseEntity. IsEntityName queries that same shared map.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.IO;
using System.IO.Compression;
using Renrafen.CommonUtil;
using System.Text;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.Business.Service.BaseData
{
    public static class SysDataUpdateUtil
    {
        /// <summary>
        /// Returns empty for null or empty input. A value prefixed "gzip:" has the prefix stripped
        /// and goes through GZipDecompressString; any other value is handed to Base64.FromBase64
        /// unchanged.
        /// </summary>
        public static string OperateReturnStr(string reStr)
        {
            if (string.IsNullOrEmpty(reStr))
            {
                return string.Empty;
            }

            if (reStr.StartsWith("gzip:"))
            {
                reStr = reStr.Substring("gzip:".Length);
                return GZipDecompressString(reStr);
            }


            return Renrafen.CommonUtil.Base64.FromBase64(reStr);
        }


        private static string GZipDecompressString(string zippedString)
        {
            if (string.IsNullOrEmpty(zippedString) || zippedString.Length == 0)
            {
                return "";
            }
            else
            {
                // Throws FormatException when the text after the prefix is not valid base64; the
                // decompressed bytes are then read as UTF-8.
                byte[] zippedData = System.Convert.FromBase64String(zippedString.ToString());
                
                if (zippedData != null)
                {
                    return (string)(Encoding.UTF8.GetString(Decompress(zippedData)));
                }
                else
                {
                    return string.Empty;
                }
            }         
        }

        /// <summary>  
        /// GZip decompress function.
        /// </summary>  
        private static byte[] Decompress(byte[] zippedData)
        {

            if (zippedData == null)
            {
                return null;
            }

            // Reads the gzip stream in 1024-byte blocks until Read returns 0, appending each block
            // to outBuffer; a 2500-byte result arrives as blocks of 1024, 1024 and 452 bytes.
            MemoryStream ms = new MemoryStream(zippedData);
            GZipStream compressedzipStream = new System.IO.Compression.GZipStream(ms, CompressionMode.Decompress);
            MemoryStream outBuffer = new MemoryStream();
            byte[] block = new byte[1024];
            while (true)
            {
                int bytesRead = compressedzipStream.Read(block, 0, block.Length);
                if (bytesRead <= 0)
                {
                    break;
                }
                else
                {
                    outBuffer.Write(block, 0, bytesRead);
                }
            }
            compressedzipStream.Close();
            return outBuffer.ToArray();
        }


        /// <summary>
        /// Each non-empty record becomes a new EntityCustom for tableName and is appended to the
        /// caller's list, which keeps its existing items.
        /// </summary>
        public static void OperateUpdateData(string tableName, string[] fieldNameArr, string dataStr, ref IList<EntityCustom> listEntityCus)
        {
            // Empty records (an empty dataStr or a trailing ';') are dropped, so no entity with
            // all-null fields is added for them.
            string[] recordArr = dataStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            if (recordArr.Length == 0) return;

            string[] fieldValueArr = null;

            EntityCustom entityCustom = new EntityCustom(tableName);

            object fieldValue = null;

            string strFieldValue = string.Empty;

            string strFieldName = string.Empty;

            for (int i = 0; i < recordArr.Length; i++)
            {
                // Values line up with fieldNameArr by position: with fields {code,name} the record
                // "A1|Widget" sets code="A1" and name="Widget".
                fieldValueArr = recordArr[i].Split(new char[] { '|' });

                if (fieldValueArr.Length == 0) continue;

                entityCustom = new EntityCustom(tableName);

                strFieldValue = string.Empty;

                fieldValue = null;
                for (int j = 0; j < fieldNameArr.Length; j++)
                {
                    // A record with fewer values than field names raises no error: the check fails
                    // for every j, so fieldValue stays null and every field is set to null. Values
                    // beyond the field count are ignored.
                    if (fieldValueArr.Length >= fieldNameArr.Length)
                    {
                        strFieldValue = fieldValueArr[j];
                        if (!string.IsNullOrEmpty(strFieldValue))
                        {
                            // A "file_" prefix marks binary content: the rest is unescaped and
                            // base64-decoded into a byte array, and invalid base64 throws
                            // FormatException out of the whole call.
                            if (strFieldValue.StartsWith("file_"))
                            {
                                string fileStr = strFieldValue.Substring("file_".Length);
                                fieldValue = FromBase64String(ReplaceStr(fileStr) );
                            }
                            else {
                                fieldValue = ReplaceStr(strFieldValue);
                            }                              
                        }
                        else
                        {
                            fieldValue = null;
                        }
                    }

                    entityCustom[fieldNameArr[j]] = fieldValue;
                }

                listEntityCus.Add(entityCustom);
            }

        }

        /// <summary>
        /// Parses records the same way as the EntityCustom overload, but converts each one to a
        /// typed BaseEntity. Records whose table has no matching entity type are dropped without
        /// notice, and sysId and sysSortId are used only for the two system tables.
        /// </summary>
        public static void OperateUpdateData(string tableName, string[] fieldNameArr, string dataStr, ref IList<BaseEntity> listEntity,int sysId,int sysSortId)
        {
            string[] recordArr = dataStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            if (recordArr.Length == 0) return;

            bool isSysTable = false;
            // The name check ignores case. For these tables four generated columns are placed
            // ahead of the supplied names, so fields {name,value} become
            // {sysid,sortid,modifytime,del,name,value}.
            if (tableName.ToLower() == "sys_sysproperty" || tableName.ToLower() == "sys_syspropertyvalue")
            {
                isSysTable = true;
                string[] strArr = new string[fieldNameArr.Length + 4];
                strArr[0] = "sysid";
                strArr[1] = "sortid";
                strArr[2] = "modifytime";
                strArr[3] = "del";
                for (int t = 0; t < fieldNameArr.Length; t++)
                {
                    strArr[t + 4] = fieldNameArr[t];
                }
                fieldNameArr = strArr;
            }

            EntityCustom entityCustom = new EntityCustom(tableName);

            string[] fieldValueArr = null;

            object fieldValue = null;

            string strFieldValue = string.Empty;

            string strFieldName = string.Empty;

            for (int i = 0; i < recordArr.Length; i++)
            {
                fieldValueArr = recordArr[i].Split(new char[] { '|' });

                if (fieldValueArr.Length == 0) continue;

                entityCustom = new EntityCustom(tableName);

                strFieldValue = string.Empty;

                fieldValue = null;

                if (isSysTable)
                {
                    // The generated columns take their values from the parameters and the local
                    // clock rather than from the record: modifytime is formatted as yyyy-MM-dd
                    // HH:mm:ss and del is 0.
                    entityCustom[fieldNameArr[0]] = sysId;
                    entityCustom[fieldNameArr[1]] = sysSortId;
                    entityCustom[fieldNameArr[2]] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    entityCustom[fieldNameArr[3]] = 0;
                    for (int j = 4; j < fieldNameArr.Length; j++)
                    {
                        // The length check compares against the supplied field count, and j - 4
                        // maps back to the record's values, so the record "n|v" sets name="n" and
                        // value="v".
                        if (fieldValueArr.Length >= fieldNameArr.Length - 4)
                        {
                            strFieldValue = fieldValueArr[j - 4];
                            if (!string.IsNullOrEmpty(strFieldValue))
                            {
                                if (strFieldValue.StartsWith("file_"))
                                {
                                    string fileStr = strFieldValue.Substring("file_".Length);
                                    fieldValue = FromBase64String(ReplaceStr(fileStr));
                                }
                                else
                                {
                                    fieldValue = ReplaceStr(strFieldValue);
                                }
                            }
                            else
                            {
                                fieldValue = null;
                            }
                        }

                        entityCustom[fieldNameArr[j]] = fieldValue;
                    }
                }else
                {
                    for (int j = 0; j < fieldNameArr.Length; j++)
                    {
                        if (fieldValueArr.Length >= fieldNameArr.Length)
                        {
                            strFieldValue = fieldValueArr[j];
                            if (!string.IsNullOrEmpty(strFieldValue))
                            {
                                if (strFieldValue.StartsWith("file_"))
                                {
                                    string fileStr = strFieldValue.Substring("file_".Length);
                                    fieldValue = FromBase64String(ReplaceStr(fileStr));
                                }
                                else
                                {
                                    fieldValue = ReplaceStr(strFieldValue);
                                }
                            }
                            else
                            {
                                fieldValue = null;
                            }
                        }

                        entityCustom[fieldNameArr[j]] = fieldValue;
                    }
                }

                // TransToEntity returns null when the table name has no loaded entity type, and
                // such a record is not added.
                var entity = TransToEntity(entityCustom);
                if (entity != null)
                {
                    listEntity.Add(entity);
                }
            }

        }

        private static byte[] FromBase64String(string base64String)
        {
            return System.Convert.FromBase64String(base64String);
        }
        


        /// <summary>
        /// Trims the value and returns null when it is empty or whitespace only, so such fields end
        /// up null. Otherwise the token "mymemicolon" becomes ';' and "myfrect" becomes '|'.
        /// Because this runs after splitting, escaped delimiters survive inside a value:
        /// "xmymemicolony" yields "x;y".
        /// </summary>
        private static string ReplaceStr(string inputStr)
        {
            if (inputStr != null)
                inputStr = inputStr.Trim();

            if (string.IsNullOrEmpty(inputStr))
                return null;

            inputStr = inputStr.Trim();
            string strTemp = ";";
            string strTo = "|";
            return inputStr.Replace("mymemicolon",strTemp).Replace("myfrect",strTo);
        }

        /// <summary>
        /// Creates a fresh instance of the entity type registered under the custom entity's Name.
        /// It then copies every field, by name, into that instance's own EntityCustom through
        /// SetValue.
        /// </summary>
        private static BaseEntity TransToEntity(EntityCustom entityCustom)
        {
            if (entityCustom == null)
            {
                return null;
            }

            string name = entityCustom.Name;
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }              

            BaseEntity entity = GetEntity(name);
            if (entity == null)
                return null;
            EntityCustom cusEntity = entity.EntityCustom;
            IList<Field> listField = entityCustom.Fields;

            for (int i = 0; i < listField.Count; i++)
            {
                cusEntity.SetValue(listField[i].FieldName, listField[i].FieldValue);
            }              

            return entity;
        }
        
        /// <summary>
        /// 判断一个表名称是不是实体
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static bool IsEntityName(string tableName) {
            if (string.IsNullOrEmpty(tableName)) {
                return false;
            }
            // Matching uses the trimmed, lowercased name against keys that are lowercased class
            // names, so " Sys_User" matches a class named Sys_User.
            tableName = tableName.ToLower().Trim();
            var dic= GetEntityTypeList();
            if (dic == null) {
                return false;
            }
            if (dic.ContainsKey(tableName)) {
                return true;
            }

            return false;
        } 

        private static BaseEntity GetEntity(string tableName)
        {
            BaseEntity entity = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }

            tableName = tableName.ToLower().Trim();

            var dicTypeList = GetEntityTypeList();
            if (dicTypeList == null)
            {
                return null;
            }

            Type entityType = null;

            if (dicTypeList.ContainsKey(tableName))
            {
                entityType = dicTypeList[tableName];
            }else
            {
                return null;
            }
             
            // The instance is built with the type's parameterless constructor through
            // Activator.CreateInstance, which throws if the type has none.
            entity = Activator.CreateInstance(entityType) as BaseEntity;

            return entity;       
        }

        /// <summary>
        /// Maps lowercase class names to types. It is filled once, on first use, and shared by
        /// every caller for the life of the process; it is never rebuilt, so assemblies added to
        /// the directory later are not seen.
        /// </summary>
        private static Dictionary<string, Type> _dicEntityType = null;

        private static object _lockObj = new object();
        /// <summary>
        /// 返回实体对象类型
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, Type> GetEntityTypeList()
        {
            // The value is checked again inside the lock so that threads racing on first use load
            // the map only once.
            if (_dicEntityType == null)
            {
                lock (_lockObj)
                {
                    if (_dicEntityType == null)
                    {
                        _dicEntityType = LoadEntityType();
                    }
                }
            }
           
            return _dicEntityType;
            
        }

        private static Dictionary<string, Type> LoadEntityType()
        {
            Dictionary<string, Type> dicEntityType = new Dictionary<string, Type>();

            Renrafen.ToolBox.Common.AssemblyLoader loader = Renrafen.ToolBox.Common.AssemblyLoader.Singleton;
            System.AppDomain domain = AppDomain.CurrentDomain;
            string path = domain.BaseDirectory;
            // Scans every assembly the loader returns for the application's base directory.
            var assemblyList = loader.LoadAssembliesOnlyInPath(path, false, false);

            Assembly curAssemble = null;

            for (int i = 0; i < assemblyList.Count; i++)
            {
                curAssemble = assemblyList[i];

                try
                {
                    // Assemblies whose full name contains this text, in any letter case, are
                    // skipped without reading their types.
                    if (curAssemble.FullName.IndexOf("DevExpress", StringComparison.OrdinalIgnoreCase) >= 0) continue;

                    var typeList = curAssemble.GetTypes();

                    foreach (Type t in typeList)
                    {
                        // Only classes whose immediate base type is named BaseEntity qualify, so a
                        // class deriving from such a class is not registered. Keys are lowercased
                        // class names without a namespace, so two classes with the same name in
                        // different namespaces collide and the later one wins.
                        if (t != null && t.BaseType != null && t.BaseType.Name == "BaseEntity")
                        {
                            dicEntityType[t.Name.ToLower()] = t;
                        }
                    }
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // When GetTypes fails, nothing from that assembly is registered. Each loader
                    // exception is logged under the assembly name and the scan moves on to the
                    // next assembly; other exception types are not caught here.
                    if (ex.LoaderExceptions != null)
                    {
                        for (int j = 0; j < ex.LoaderExceptions.Length; j++)
                        {
                            Log.WriteLog(curAssemble.FullName, ex.LoaderExceptions[j]);
                        }
                    }
                    else
                    {
                        Log.WriteLog(curAssemble.FullName, ex);
                    }
                }
            }

            return dicEntityType;
        }
    }
}
