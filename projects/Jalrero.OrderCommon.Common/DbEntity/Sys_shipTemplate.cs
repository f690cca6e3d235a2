/*
 * Wraps one sys_shipTemplate record, covering layout size, offsets, print strings, provider and
 * approval details, as typed properties over a single EntityCustom store. Each setter writes a
 * fixed key, and each getter converts the stored object through DataConvert, so no value is cached
 * or defaulted here. TransDataTableToEntityList creates one entity per DataTable row and copies
 * each column under its name. Clone duplicates the store. The ConnectValuesWithChar overloads
 * gather the stores of a list and pass them to ValuesConnectUtil, which joins one field's values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class Sys_shipTemplate : BaseEntity
	{
		/// <summary>
		/// This is the only holder of property values. Clone swaps in a copy, so data kept in any
		/// other field would be lost on cloning.
		/// </summary>
		private EntityCustom entityCus;
		
		public Sys_shipTemplate()
		{
			// The constructor sets no property, so a new template has no offsets, sizes or flags
			// until they are set or loaded.
			this.entityCus = new EntityCustom("sys_shipTemplate");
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
		/// 物流公司id : int
		/// </summary>
		public int Shipcompanyid
		{
			get{ return DataConvert.ToInt(this.entityCus["shipcompanyid"]);} 
			set{this.entityCus["shipcompanyid"] = value;}
		}

		/// <summary>
		/// 物流公司名称 : string
		/// </summary>
		public string Shipcompanyname
		{
			get{ return DataConvert.ToString(this.entityCus["shipcompanyname"]);} 
			set{this.entityCus["shipcompanyname"] = value;}
		}

		/// <summary>
		/// 模板名称 : string
		/// </summary>
		public string ShipTemplateName
		{
			get{ return DataConvert.ToString(this.entityCus["shiptemplatename"]);} 
			set{this.entityCus["shiptemplatename"] = value;}
		}

		/// <summary>
		/// 背景图片 : string
		/// </summary>
		public string Backgroundimage
		{
			get{ return DataConvert.ToString(this.entityCus["backgroundimage"]);} 
			set{this.entityCus["backgroundimage"] = value;}
		}

		/// <summary>
		/// 商品信息 : string
		/// </summary>
		public string PrdInfo
		{
			// The key keeps its capital letters, like Provinces and the CNPrint keys, unlike the
			// lowercase keys around it. A loaded column reaches this property only if its name
			// matches the key as EntityCustom compares keys.
			get{ return DataConvert.ToString(this.entityCus["PrdInfo"]);} 
			set{this.entityCus["PrdInfo"] = value;}
		}

		/// <summary>
		/// 宽 : double
		/// </summary>
		public double Width
		{
			// Width and Height are doubles stored as given. Nothing here checks that they are
			// positive.
			get{ return DataConvert.ToDouble(this.entityCus["width"]);} 
			set{this.entityCus["width"] = value;}
		}

		/// <summary>
		/// 高 : double
		/// </summary>
		public double Height
		{
			get{ return DataConvert.ToDouble(this.entityCus["height"]);} 
			set{this.entityCus["height"] = value;}
		}

		/// <summary>
		/// 是否基础模板 : bool
		/// </summary>
		public bool Isbase
		{
			// Setters store a CLR bool, while DataTable loads keep the column's own type. Both
			// kinds of value go through ToBoolean on read.
			get{ return DataConvert.ToBoolean(this.entityCus["isbase"]);} 
			set{this.entityCus["isbase"] = value;}
		}

		/// <summary>
		/// 是否多账号(1:是、0：否) : bool
		/// </summary>
		public bool IsDzmd
		{
			get{ return DataConvert.ToBoolean(this.entityCus["isDzmd"]);} 
			set{this.entityCus["isDzmd"] = value;}
		}

		/// <summary>
		/// 模板名称 : string
		/// </summary>
		public string Tmpname
		{
			get{ return DataConvert.ToString(this.entityCus["shipcompantname"]);} 
			set{this.entityCus["shipcompantname"] = value;}
		}

		/// <summary>
		/// 是否系统模板 : bool
		/// </summary>
		public bool Issystemtemplate
		{
			get{ return DataConvert.ToBoolean(this.entityCus["issystemtemplate"]);} 
			set{this.entityCus["issystemtemplate"] = value;}
		}

		/// <summary>
		/// 修改时间 : DateTime
		/// </summary>
		public DateTime Modifytime
		{
			// The setter stores a DateTime. A loaded string, or DBNull, is left for
			// DataConvert.ToDateTime to interpret.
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
		/// 原始模板ID : int
		/// </summary>
		public int Prototypeid
		{
			get{ return DataConvert.ToInt(this.entityCus["prototypeid"]);} 
			set{this.entityCus["prototypeid"] = value;}
		}

		/// <summary>
		/// 是否显示(0.不显示，1.显示) : bool
		/// </summary>
		public bool Show
		{
			get{ return DataConvert.ToBoolean(this.entityCus["show"]);} 
			set{this.entityCus["show"] = value;}
		}

		/// <summary>
		/// 横坐标偏移(默认100) : double
		/// </summary>
		public double LeftOffSet
		{
			get{ return DataConvert.ToDouble(this.entityCus["leftoffset"]);} 
			set{this.entityCus["leftoffset"] = value;}
		}

		/// <summary>
		/// 纵坐标偏移(默认300) : double
		/// </summary>
		public double TopOffSet
		{
			get{ return DataConvert.ToDouble(this.entityCus["topoffset"]);} 
			set{this.entityCus["topoffset"] = value;}
		}

		/// <summary>
		/// 拼多多横坐标偏移(默认50) : double
		/// </summary>
		public double PddLeftOffSet
		{
			// The Pdd offsets are separate keys from LeftOffSet and TopOffSet. Setting one pair
			// leaves the other pair unchanged.
			get{ return DataConvert.ToDouble(this.entityCus["pddLeftOffSet"]);} 
			set{this.entityCus["pddLeftOffSet"] = value;}
		}

		/// <summary>
		/// 拼多多纵坐标偏移(默认200) : double
		/// </summary>
		public double PddTopOffSet
		{
			get{ return DataConvert.ToDouble(this.entityCus["pddTopOffSet"]);} 
			set{this.entityCus["pddTopOffSet"] = value;}
		}

		/// <summary>
		/// 抄单限制省 : string
		/// </summary>
		public string Provinces
		{
			// Holds the provinces as a single string. Any list inside it is split outside this
			// class.
			get{ return DataConvert.ToString(this.entityCus["Provinces"]);} 
			set{this.entityCus["Provinces"] = value;}
		}

		/// <summary>
		/// 菜鸟加密串 : string
		/// </summary>
		public string CNPrintEncryptionString
		{
			// These print strings are stored and returned as given, with no encoding or decoding
			// here.
			get{ return DataConvert.ToString(this.entityCus["CNPrintEncryptionString"]);} 
			set{this.entityCus["CNPrintEncryptionString"] = value;}
		}

		/// <summary>
		/// 菜鸟打印商品信息 : string
		/// </summary>
		public string CNPrintPrdInfo
		{
			get{ return DataConvert.ToString(this.entityCus["CNPrintPrdInfo"]);} 
			set{this.entityCus["CNPrintPrdInfo"] = value;}
		}

		/// <summary>
		/// 菜鸟打印不加密商品信息(用于支持老版本) : string
		/// </summary>
		public string OldCNPrintPrdInfo
		{
			get{ return DataConvert.ToString(this.entityCus["OldCNPrintPrdInfo"]);} 
			set{this.entityCus["OldCNPrintPrdInfo"] = value;}
		}

		/// <summary>
		/// 授权账号系统Code : string
		/// </summary>
		public string ProviderCode
		{
			get{ return DataConvert.ToString(this.entityCus["providerCode"]);} 
			set{this.entityCus["providerCode"] = value;}
		}

		/// <summary>
		/// 授权账号系统名称 : string
		/// </summary>
		public string ProviderName
		{
			get{ return DataConvert.ToString(this.entityCus["providerName"]);} 
			set{this.entityCus["providerName"] = value;}
		}

		/// <summary>
		/// 授权账号类型(0:伍号 1：他人) : int
		/// </summary>
		public int ProviderType
		{
			get{ return DataConvert.ToInt(this.entityCus["providerType"]);} 
			set{this.entityCus["providerType"] = value;}
		}

		/// <summary>
		/// 模版支持的操作场景(0:发货打印;2:拼多多模版; 3:京东模版; 4:全部) : int
		/// </summary>
		public int OperationType
		{
			// The value is stored as a plain int. Nothing here limits it to the listed codes, so
			// any int that is set is kept.
			get{ return DataConvert.ToInt(this.entityCus["operationType"]);} 
			set{this.entityCus["operationType"] = value;}
		}

		/// <summary>
		/// 物流覆盖范围类型(0:身份证; 1: 姓名) : int
		/// </summary>
		public int rangeType
		{
			get{ return DataConvert.ToInt(this.entityCus["rangeType"]);} 
			set{this.entityCus["rangeType"] = value;}
		}

		/// <summary>
		/// 联系人 : string
		/// </summary>
		public string ContactName
		{
			get{ return DataConvert.ToString(this.entityCus["contactName"]);} 
			set{this.entityCus["contactName"] = value;}
		}

		/// <summary>
		/// 联系电话 : string
		/// </summary>
		public string ContactPhone
		{
			get{ return DataConvert.ToString(this.entityCus["contactPhone"]);} 
			set{this.entityCus["contactPhone"] = value;}
		}

		/// <summary>
		/// 手机 : string
		/// </summary>
		public string ContactMobile
		{
			get{ return DataConvert.ToString(this.entityCus["contactMobile"]);} 
			set{this.entityCus["contactMobile"] = value;}
		}

		/// <summary>
		/// 是否入驻物流平台 : bool
		/// </summary>
		public bool InPlatform
		{
			get{ return DataConvert.ToBoolean(this.entityCus["inPlatform"]);} 
			set{this.entityCus["inPlatform"] = value;}
		}

		/// <summary>
		/// 是否开通服务 : bool
		/// </summary>
		public bool SupportCOD
		{
			get{ return DataConvert.ToBoolean(this.entityCus["supportCOD"]);} 
			set{this.entityCus["supportCOD"] = value;}
		}

		/// <summary>
		/// 权限申请状态(0:未申请;1:申请中; 2:申请成功;3:申请失败 ) : int
		/// </summary>
		public int approveState
		{
			// Any int is kept here as well. The listed states are not enforced, and no order of
			// state changes is checked.
			get{ return DataConvert.ToInt(this.entityCus["approveState"]);} 
			set{this.entityCus["approveState"] = value;}
		}

		/// <summary>
		/// 权限申请回复内容 : string
		/// </summary>
		public string ApproveComment
		{
			get{ return DataConvert.ToString(this.entityCus["approveComment"]);} 
			set{this.entityCus["approveComment"] = value;}
		}

		/// <summary>
		/// 物流状态详情 : int
		/// </summary>
		public int ProviderState
		{
			get{ return DataConvert.ToInt(this.entityCus["providerState"]);} 
			set{this.entityCus["providerState"] = value;}
		}

		/// <summary>
		/// 克隆
		/// </summary>
		/// <returns>Sys_shipTemplate</returns>
		public Sys_shipTemplate Clone()
		{
			// The object initializer runs after the constructor, so the store the constructor
			// built is replaced by the cloned one.
			return new Sys_shipTemplate{entityCus=this.entityCus.Clone()};;
		}

		/// <summary>
		/// 把集合中实体类的EntityCustom特定的某个字段(或属性)以指定的连接符号连接成字符串 ，指定的连接符号如果是单引号，则自动转义为两个单引号
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_shipTemplate> list, string fieldName , char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list returns null instead of an empty string, before any store is
			// gathered.
			if(list == null || (list.Count < 1)){return null;}

			IList<EntityCustom> listCus = new List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				// Stores are gathered in list order, so joined values keep that order. A null
				// element throws NullReferenceException.
				listCus.Add(list[i].EntityCustom);
			}

			return ValuesConnectUtil.ConnectValuesWithChar(listCus, fieldName , connectChar, wrapCharType, trim);
		}

		/// <summary>
		/// 把集合中实体类的EntityCustom特定的某个字段(或属性)以逗号连接成字符串
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_shipTemplate> list, string fieldName , WrapCharType wrapCharType, bool trim)
		{
			// This forwards with a comma as the separator, keeping the null result for a null or
			// empty list.
			return ConnectValuesWithChar(list, fieldName , ',', wrapCharType, trim);
		}

		/// <summary>
		/// 把DataTable转化为实体类列表
		/// </summary>
		public static IList<Sys_shipTemplate> TransDataTableToEntityList(DataTable dt)
		{
			IList<Sys_shipTemplate> list = new List<Sys_shipTemplate>();
			Sys_shipTemplate ent = null;
			// An empty table gives an empty list. A null dt throws when dt.Rows is read.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				ent = new Sys_shipTemplate();
				foreach (DataColumn dc in dt.Columns)
				{
					// Each column goes in as the raw cell object under its name. For example, 3
					// rows with columns id, width and show give 3 entities, and each converts
					// those cells only when the property is read.
					ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}
				list.Add(ent);
			}
			return list;
		}
	}
}
