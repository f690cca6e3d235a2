/*
 * Maps one row of field values to typed properties. Each property reads its value from a single
 * EntityCustom store by a lowercase key and converts it through DataConvert, and each setter
 * writes the raw value back under the same key. Rows come in through the setters or in bulk from a
 * DataTable. The static helpers pass the stores of a list to ValuesConnectUtil so that one field
 * can be joined across the whole list. Each constructor call creates a fresh store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Renrafen.CommonUtil;


namespace jalrero.RepeatItem.DbEntity
{
   public class Sp_repeatItem:BaseEntity
    {
        /// <summary>
        /// Backing store for every property below. Only values stored under the exact keys the
        /// properties use (id, itemname and so on) can be read through the typed properties.
        /// </summary>
        private EntityCustom entityCus;

        /// <summary>
        /// The store is created with the name sp_repeatItem. Clone and TransDataTableToEntityList
        /// both call this constructor and then replace or fill the store.
        /// </summary>
        public Sp_repeatItem()
        {
            entityCus = new EntityCustom("sp_repeatItem");
        }


        /// <summary>
        /// Returns the same store the properties read and write, so values written through it are
        /// seen by the property with the matching key.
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
                // Conversion happens on every read, so the store keeps whatever type the setter or
                // the DataTable cell gave it.
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
				entityCus["id"] = value;

            }
        }
        public int Repeatrecordid
        {
            get
            {
                return DataConvert.ToInt(entityCus["repeatrecordid"]);
            }
            set
            {
				entityCus["repeatrecordid"] = value;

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
        public string Onlinekey
        {
            get
            {
                return DataConvert.ToString(entityCus["onlinekey"]);
            }
            set
            {
				entityCus["onlinekey"] = value;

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
        public int Itemstate
        {
            get
            {
                return DataConvert.ToInt(entityCus["itemstate"]);
            }
            set
            {
				entityCus["itemstate"] = value;

            }
        }
        public int Salesnum
        {
            get
            {
                return DataConvert.ToInt(entityCus["salesnum"]);
            }
            set
            {
				entityCus["salesnum"] = value;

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
        /// Both timestamps are stored as given and read back through DataConvert.ToDateTime.
        /// Nothing in this class sets them itself.
        /// </summary>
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
        /// The constructor gives the new instance its own fresh store, which is then swapped for
        /// entityCus.Clone(). The copy therefore holds whatever EntityCustom.Clone returns instead
        /// of this instance's store object.
        /// </summary>
        public Sp_repeatItem Clone()
		{
			Sp_repeatItem s = new Sp_repeatItem();
			s.entityCus = this.entityCus.Clone();
			return s;
		}
        
        /// <summary>
        /// Returns null for a null or empty list and does not call ValuesConnectUtil. Otherwise it
        /// gathers each item's store in list order and leaves the joining, wrapping and trimming to
        /// ValuesConnectUtil. A null item in the list throws NullReferenceException when its store
        /// is read.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_repeatItem> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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
        /// Same join, with connectChar fixed to a comma.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_repeatItem> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }


        /// <summary>
        /// Creates one entity per row and copies every column into its store by ColumnName. Extra
        /// columns are kept but can only be reached through EntityCustom, and keys with no matching
        /// column stay unset. An empty table gives an empty list, not null, and a null table throws
        /// at dt.Rows.
        /// </summary>
        public static IList<Sp_repeatItem> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_repeatItem> list = new List<Sp_repeatItem>();
            // Declared once but assigned a new instance on each row, so every list element is a
            // separate object.
            Sp_repeatItem entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sp_repeatItem();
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
