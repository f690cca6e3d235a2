/*
 * Holds one record's values under lowercase keys in an EntityCustom built with the name
 * sp_repeatRecord. Values are converted to int, string or DateTime only when a property is read.
 * They arrive through the setters or row by row from a DataTable. The static helpers turn a list
 * of records back into their stores so that ValuesConnectUtil can join one field across them.
 * Several keys (itemname, itemcode, picurl, repeattype) are spelled the same as in Sp_repeatItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Renrafen.CommonUtil;


namespace jalrero.RepeatItem.DbEntity
{
   public class Sp_repeatRecord:BaseEntity
    {
        /// <summary>
        /// The only state an instance has. Every typed property is a view over one key in it, and
        /// TransDataTableToEntityList writes columns into it directly by name.
        /// </summary>
        private EntityCustom entityCus;

        public Sp_repeatRecord()
        {
            entityCus = new EntityCustom("sp_repeatRecord");
        }


        /// <summary>
        /// Overrides the BaseEntity member and returns the same store the properties use, so writes
        /// made through it show up in the properties whose key matches.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        public int Id
        {
            get
            {
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
				entityCus["id"] = value;

            }
        }
        /// <summary>
        /// Taskid, Sysid and Shopid are plain int fields: the setter stores the int as given, and
        /// the getter converts it on read through DataConvert.ToInt.
        /// </summary>
        public int Taskid
        {
            get
            {
                return DataConvert.ToInt(entityCus["taskid"]);
            }
            set
            {
				entityCus["taskid"] = value;

            }
        }
        public int Sysid
        {
            get
            {
                return DataConvert.ToInt(entityCus["sysid"]);
            }
            set
            {
				entityCus["sysid"] = value;

            }
        }
        public int Shopid
        {
            get
            {
                return DataConvert.ToInt(entityCus["shopid"]);
            }
            set
            {
				entityCus["shopid"] = value;

            }
        }
        /// <summary>
        /// Text fields are read back through DataConvert.ToString every time, whatever object type
        /// the store holds under the key.
        /// </summary>
        public string Shopaccount
        {
            get
            {
                return DataConvert.ToString(entityCus["shopaccount"]);
            }
            set
            {
				entityCus["shopaccount"] = value;

            }
        }
        public string Itemname
        {
            get
            {
                return DataConvert.ToString(entityCus["itemname"]);
            }
            set
            {
				entityCus["itemname"] = value;

            }
        }
        public string Itemcode
        {
            get
            {
                return DataConvert.ToString(entityCus["itemcode"]);
            }
            set
            {
				entityCus["itemcode"] = value;

            }
        }
        public string Picurl
        {
            get
            {
                return DataConvert.ToString(entityCus["picurl"]);
            }
            set
            {
				entityCus["picurl"] = value;

            }
        }
        public int Repeattype
        {
            get
            {
                return DataConvert.ToInt(entityCus["repeattype"]);
            }
            set
            {
				entityCus["repeattype"] = value;

            }
        }
        /// <summary>
        /// Repeatnum is stored and returned like the other int fields; nothing in this class counts
        /// or updates it.
        /// </summary>
        public int Repeatnum
        {
            get
            {
                return DataConvert.ToInt(entityCus["repeatnum"]);
            }
            set
            {
				entityCus["repeatnum"] = value;

            }
        }
        public DateTime Modifytime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["modifytime"]);
            }
            set
            {
				entityCus["modifytime"] = value;

            }
        }
        public DateTime Createtime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["createtime"]);
            }
            set
            {
				entityCus["createtime"] = value;

            }
        }

        /// <summary>
        /// The store built by the new instance's constructor is discarded at once and replaced by
        /// entityCus.Clone(). How deep that copy goes is decided by EntityCustom.Clone.
        /// </summary>
        public Sp_repeatRecord Clone()
		{
			Sp_repeatRecord s = new Sp_repeatRecord();
			s.entityCus = this.entityCus.Clone();
			return s;
		}
        
        /// <summary>
        /// A null or empty list gives null, so callers must handle null rather than an empty
        /// string. For a non-empty list, every record's store is collected in order, and the join
        /// itself, including wrapping and trimming, is left to ValuesConnectUtil.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_repeatRecord> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Comma-separated form: forwards with ',' as connectChar, so the null result for an empty
        /// list carries over.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_repeatRecord> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }


        /// <summary>
        /// Walks the rows by index and, for each row, every column in table order. It calls
        /// SetValue with the column name and the cell object exactly as the DataRow returns it.
        /// </summary>
        public static IList<Sp_repeatRecord> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_repeatRecord> list = new List<Sp_repeatRecord>();
            Sp_repeatRecord entity = null;
            // For example, a table with 3 rows and 12 columns gives 3 records with 12 SetValue
            // calls each, and a table with no rows gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sp_repeatRecord();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }

                list.Add(entity);
            }
            return list;
        }
    }
}
