/*
 * Wraps one sys_shipTemplateLable record, holding one printable label's font, colour, location and
 * size, as typed properties over a single EntityCustom store. Setters write fixed keys, and
 * getters convert through DataConvert on each read. Sys_shiptemplate_id holds the Id of the
 * Sys_shipTemplate the label belongs to. TransDataTableToEntityList builds one label per DataTable
 * row by copying every column under its name. Clone copies the store. The ConnectValuesWithChar
 * overloads gather the stores of a list and pass them to ValuesConnectUtil to join one field's
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class Sys_shipTemplateLable : BaseEntity
	{
		/// <summary>
		/// Holds every property value. Clone replaces it with a copy, so state kept anywhere else
		/// would not survive cloning.
		/// </summary>
		private EntityCustom entityCus;
		
		public Sys_shipTemplateLable()
		{
			// No property is set here, so a new label has no font, location or owning template
			// until it is set or loaded.
			this.entityCus = new EntityCustom("sys_shipTemplateLable");
		}

		public override EntityCustom EntityCustom
		{
			get{return this.entityCus;}
		}

		/// <summary>
		/// 主键Id : int
		/// </summary>
		public int Id
		{
			get{ return DataConvert.ToInt(this.entityCus["id"]);} 
			set{this.entityCus["id"] = value;}
		}

		/// <summary>
		/// 物流公司模板ID : int
		/// </summary>
		public int Sys_shiptemplate_id
		{
			// This is an int link to a template Id. Nothing here checks that the template exists
			// or matches.
			get{ return DataConvert.ToInt(this.entityCus["sys_shiptemplate_id"]);} 
			set{this.entityCus["sys_shiptemplate_id"] = value;}
		}

		/// <summary>
		/// 标签项名称 : string
		/// </summary>
		public string Name
		{
			get{ return DataConvert.ToString(this.entityCus["name"]);} 
			set{this.entityCus["name"] = value;}
		}

		/// <summary>
		/// 字体是否加粗 : bool
		/// </summary>
		public bool Fontbold
		{
			// The font flags store CLR bools on set, while DataTable loads keep the column's own
			// type. Every flag reads through ToBoolean.
			get{ return DataConvert.ToBoolean(this.entityCus["fontbold"]);} 
			set{this.entityCus["fontbold"] = value;}
		}

		/// <summary>
		/// 字体字符集 : int
		/// </summary>
		public int Fontcharset
		{
			get{ return DataConvert.ToInt(this.entityCus["fontcharset"]);} 
			set{this.entityCus["fontcharset"] = value;}
		}

		/// <summary>
		/// 字体的RGB颜色值 : string
		/// </summary>
		public string Fontcolorrgb
		{
			// The colour is kept as text and returned as given. Any parsing into colour parts
			// happens outside this class.
			get{ return DataConvert.ToString(this.entityCus["fontcolorrgb"]);} 
			set{this.entityCus["fontcolorrgb"] = value;}
		}

		/// <summary>
		/// 字体高度设置 : int
		/// </summary>
		public int Fontheight
		{
			// Font height and charset are plain ints with no range check here.
			get{ return DataConvert.ToInt(this.entityCus["fontheight"]);} 
			set{this.entityCus["fontheight"] = value;}
		}

		/// <summary>
		/// 字体是否斜体 : bool
		/// </summary>
		public bool Fontitalic
		{
			get{ return DataConvert.ToBoolean(this.entityCus["fontitalic"]);} 
			set{this.entityCus["fontitalic"] = value;}
		}

		/// <summary>
		/// 字体名称设置 : string
		/// </summary>
		public string Fontname
		{
			get{ return DataConvert.ToString(this.entityCus["fontname"]);} 
			set{this.entityCus["fontname"] = value;}
		}

		/// <summary>
		/// 字体是否中间画线 : bool
		/// </summary>
		public bool Fontstrikeout
		{
			get{ return DataConvert.ToBoolean(this.entityCus["fontstrikeout"]);} 
			set{this.entityCus["fontstrikeout"] = value;}
		}

		/// <summary>
		/// 字体是否加下划线 : bool
		/// </summary>
		public bool Fontunderline
		{
			get{ return DataConvert.ToBoolean(this.entityCus["fontunderline"]);} 
			set{this.entityCus["fontunderline"] = value;}
		}

		/// <summary>
		/// 标签打印位置 : string
		/// </summary>
		public string Location
		{
			// Location and Labelsize are free strings. Their format is not checked or parsed in
			// this class.
			get{ return DataConvert.ToString(this.entityCus["location"]);} 
			set{this.entityCus["location"] = value;}
		}

		/// <summary>
		/// 标签打印大小 (s：打印机中相关的大小) : string
		/// </summary>
		public string Labelsize
		{
			get{ return DataConvert.ToString(this.entityCus["labelsize"]);} 
			set{this.entityCus["labelsize"] = value;}
		}

		/// <summary>
		/// 是否显示 : bool
		/// </summary>
		public bool Show
		{
			get{ return DataConvert.ToBoolean(this.entityCus["show"]);} 
			set{this.entityCus["show"] = value;}
		}

		/// <summary>
		/// 是否是基础模板 : bool
		/// </summary>
		public bool Isbase
		{
			get{ return DataConvert.ToBoolean(this.entityCus["isbase"]);} 
			set{this.entityCus["isbase"] = value;}
		}

		/// <summary>
		/// 修改时间 : DateTime
		/// </summary>
		public DateTime Modifytime
		{
			get{ return DataConvert.ToDateTime(this.entityCus["modifytime"]);} 
			set{this.entityCus["modifytime"] = value;}
		}

		/// <summary>
		/// 删除 : int
		/// </summary>
		public int Del
		{
			get{ return DataConvert.ToInt(this.entityCus["del"]);} 
			set{this.entityCus["del"] = value;}
		}

		/// <summary>
		/// 备注 : string
		/// </summary>
		public string Remark
		{
			get{ return DataConvert.ToString(this.entityCus["remark"]);} 
			set{this.entityCus["remark"] = value;}
		}

		/// <summary>
		/// 克隆
		/// </summary>
		/// <returns>Sys_shipTemplateLable</returns>
		public Sys_shipTemplateLable Clone()
		{
			// The initializer runs after the constructor, so the store the constructor created is
			// replaced by the cloned one.
			return new Sys_shipTemplateLable{entityCus=this.entityCus.Clone()};;
		}

		/// <summary>
		/// 把集合中实体类的EntityCustom特定的某个字段(或属性)以指定的连接符号连接成字符串 ，指定的连接符号如果是单引号，则自动转义为两个单引号
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_shipTemplateLable> list, string fieldName , char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list gives null, not an empty string. A null element throws when its
			// EntityCustom is read.
			if(list == null || (list.Count < 1)){return null;}

			IList<EntityCustom> listCus = new List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				// The stores keep list order, and that order carries into the joined result.
				listCus.Add(list[i].EntityCustom);
			}

			return ValuesConnectUtil.ConnectValuesWithChar(listCus, fieldName , connectChar, wrapCharType, trim);
		}

		/// <summary>
		/// 把集合中实体类的EntityCustom特定的某个字段(或属性)以逗号连接成字符串
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_shipTemplateLable> list, string fieldName , WrapCharType wrapCharType, bool trim)
		{
			// This forwards with a comma as the separator and keeps the same null result.
			return ConnectValuesWithChar(list, fieldName , ',', wrapCharType, trim);
		}

		/// <summary>
		/// 把DataTable转化为实体类列表
		/// </summary>
		public static IList<Sys_shipTemplateLable> TransDataTableToEntityList(DataTable dt)
		{
			IList<Sys_shipTemplateLable> list = new List<Sys_shipTemplateLable>();
			Sys_shipTemplateLable ent = null;
			// An empty table yields an empty list. A null dt throws when dt.Rows is read.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				ent = new Sys_shipTemplateLable();
				foreach (DataColumn dc in dt.Columns)
				{
					// Each cell is stored raw under its column name, DBNull included. For example,
					// a row whose columns are id, name and show gives one label holding those
					// three keys.
					ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}
				list.Add(ent);
			}
			return list;
		}
	}
}
