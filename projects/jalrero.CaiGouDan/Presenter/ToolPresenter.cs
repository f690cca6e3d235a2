/*
 * Lifecycle hooks for the tool. OnInitialTool builds the local database connection string,
 * upgrades the tool database, initialises shared data and the order library, then runs a series of
 * one-time data updates, each guarded by a user-config flag set to true once the update returns.
 * It then starts a background thread for one more flagged update. When a previous version is
 * recorded and the current version number without dots is at most 43200, it migrates invoice and
 * ship templates, report files and template images into the order-common folders. OnOpenTool
 * starts the order print presenter, and OnCloseTool confirms the close and stops the displayed
 * view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.CaiGouDan.Common;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.IView;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Presenter
{
	public class ToolPresenter : IToolPresenter
	{
		#region ---构造函数---
		/// <summary>
		/// 构造函数
		/// </summary>
		public ToolPresenter(IToolService service, IInvoiceTemService invoiceTemService, Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService, IPrintSetService printSetService, jalrero.CaiGouDan.IService.IShipTemplateService shipTempervice)
		{
			_service = service;
			_invoiceTemService = invoiceTemService;
			_shipTemplateService = shipTemplateService;
			_printSetService = printSetService;
			_shipTempervice = shipTempervice;
		}
		#endregion ---构造函数---

		#region ---OnCloseTool---
		/// <summary>
		/// OnCloseTool 关闭工具
		/// </summary>
		public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
		{
			// Closing is allowed by default; with no displayed view the method returns without
			// prompting or stopping anything.
			cancelClose = false;

			var curDisplayView = toolView.GetCurrentDisplayView();
			if (curDisplayView == null)
			{
				return;
			}

			var message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
			message += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
			// During application exit the confirmation is skipped; otherwise any answer but OK
			// cancels the close and leaves the view running.
			if (!beforeAppExit)
			{
				var result = XtraMessageBox.Show(message, @"关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (result != DialogResult.OK)
				{
					cancelClose = true;
					return;
				}
			}

			// Only views implementing IStop get a Stop call before closing.
			IStop stopableView = null;
			if (curDisplayView is IStop)
			{
				stopableView = curDisplayView as IStop;
			}

			if (stopableView != null)
			{
				stopableView.Stop();
			}
		}
		#endregion ---OnCloseTool---

		#region ---OnInitialTool---
		/// <summary>
		/// OnInitialTool 初始化工具
		/// </summary>
		public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
		{
			// Database file in the DB folder beside the executing assembly's first module.
			var curDir = CurrentDomainDirectory + @"DB\nsdata.sdf";
			// The password is decoded from Base64 as UTF-8 at run time. The same string is used
			// for the schema upgrade and for CommonData.Initial.
			var connStr = @"Temp File Max Size = 2048;
                                    Data source=" + curDir + @";Password = " +
										Encoding.UTF8.GetString(Convert.FromBase64String(UpdateDbSql.Pwd)) +
										@";Max Database Size = 2048; Max Buffer Size = 2048";
			// Runs first so that the schema is current before the base-data updates and CommonData
			// use the database.
			UpgradeToolDb.UpgardeToolDb(toolView.Code, connStr, UpdateDbSql.GetUpdateSql());
			// Tells the caller that employee base data needs refreshing.
			needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
			needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Employee);
			_service.StartUpdateBaseData();
			CommonData.Initial(toolView, connStr);
			var orderConnStr = @"ORDERCOMMON";

			//订单库的初始化
			Jalrero.OrderCommon.Common.CommonData.Initial(orderConnStr);

			//向订单表添加新字段
			_service.InsertOrderFiled();

			// Each block below runs its update only while its flag reads false, with a missing
			// flag defaulting to "false". The flag is set only after the call returns, so an
			// update that throws stays pending and runs again on the next initialisation.
			var logisticsNoCountAdd = DataConvert.ToBoolean(ConfigData.GetUserConfig("CaiGouDan", "bill_column", "logisticsNoCountAdd", "false"));

			if (!logisticsNoCountAdd)
			{
				_service.UpdateSqlofLogisticsNoCount();
				ConfigData.SetUserConfig("CaiGouDan", "bill_column", "logisticsNoCountAdd", "true");
			}

			var updateBaseDate10062 = DataConvert.ToBoolean(ConfigData.GetUserConfig("CaiGouDan", "bill_column", "updateBaseDate10062", "false"));

			if (!updateBaseDate10062)
			{
				_service.updateBaseDate10062();
				ConfigData.SetUserConfig("CaiGouDan", "bill_column", "updateBaseDate10062", "true");
			}

			var updateBaseDate10014 = DataConvert.ToBoolean(ConfigData.GetUserConfig("CaiGouDan", "bill_column", "updateBaseDate10014", "false"));

			if (!updateBaseDate10014)
			{
				_service.updateBaseDate10014();
				ConfigData.SetUserConfig("CaiGouDan", "bill_column", "updateBaseDate10014", "true");
			}

			var updateBaseDate10013= DataConvert.ToBoolean(ConfigData.GetUserConfig("CaiGouDan", "bill_column", "updateBaseDate10013", "false"));

			if (!updateBaseDate10013)
			{
				_service.updateBaseDate10013();
				ConfigData.SetUserConfig("CaiGouDan", "bill_column", "updateBaseDate10013", "true");
			}

			bool updateBaseDate10033 = DataConvert.ToBoolean(ConfigData.GetUserConfig("CaiGouDan", "Version", "updateBaseDate10033", "false"));
			if (!updateBaseDate10033)
			{
				_service.InsertBaseData10033();
				ConfigData.SetUserConfig("CaiGouDan", "Version", "updateBaseDate10033", "true");
			}

			//初始化或着更新采购单订单状态
			var isInsertAndUpdate = DataConvert.ToBoolean(ConfigData.GetUserConfig("Upgrade", "InsertAndUpdate", "Purchase", "false"));
			// This flag sits under the Upgrade section rather than CaiGouDan, but follows the same
			// run-once pattern.
			if (!isInsertAndUpdate)
			{
				_service.InsertAndUpdateBaseData();
				ConfigData.SetUserConfig("Upgrade", "InsertAndUpdate", "Purchase", "true");
			}

			// Started after the flagged updates above; it runs on a background thread, so
			// initialisation does not wait for it.
			CreatIndex();

			#region 升级采购单模板至订单工具

			// Versions are compared as integers after stripping dots, e.g. "1.2.3" becomes 123. A
			// missing file or node gives "0.0", which becomes "00".
			var lastVersion = DataConvert.ToInt(LastVersion.Replace(".", ""));
			var curVersion = DataConvert.ToInt(CurVersion.Replace(".", ""));
			// A zero last version, as when updateConfig.xml is absent, skips the template
			// migration entirely.
			if (lastVersion > 0)
			{
				if (curVersion <= 43200)
				{
					bool isPurchaseUpgrade = DataConvert.ToBoolean(ConfigData.GetUserConfig("Upgrade", "Version", "CAIGOUDAN43200", "false"));

					if (!isPurchaseUpgrade)
					{
						// A failure is logged and the flag stays false, so the migration is
						// retried on the next start.
						try
						{
							UpgradeInvoiceAndShipTemplate();
							ConfigData.SetUserConfig("Upgrade", "Version", "CAIGOUDAN43200", "true");
						}
						catch (Exception ex)
						{
							Log.WriteLog("版本号：" + CurVersion + "升级失败，" + ex);
						}
					}
				}
			} 
			#endregion
		}

		private void UpgradeInvoiceAndShipTemplate()
		{
			// Names are collected first because the invoice report files to copy are named after
			// the templates.
			var invoiceTmp = _shipTempervice.GetInvoiceTmp();
			IList<string> tmpNames = null;

			if (invoiceTmp != null && invoiceTmp.Count > 0)
			{
				tmpNames = new List<string>();
				foreach (var item in invoiceTmp)
				{

					tmpNames.Add(item.Tmpname);
				}
			}

			var shipTemplates = _shipTempervice.GetShipTemplate();

			if (invoiceTmp != null && invoiceTmp.Count > 0)
			{
				// Templates are synchronised into the order-common services before their report
				// files are copied.
				_invoiceTemService.SynchSysInvoiceTmp(invoiceTmp, CommonData.ToolCode);
			}

			if (shipTemplates != null && shipTemplates.Count > 0)
			{
				_shipTemplateService.SynchSysShipTemplate(shipTemplates);
			}
			var orderReportFilePath = AppConfig.CurrentDomainDirectory + @"Tool\CAIGOUDAN\Report";
			var purchaseReportFilePath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report";
			if (tmpNames != null)
			{
				foreach (var item in tmpNames)
				{
					var tmpFileName = item + ".grf";

					// Each invoice report Name.grf found in the CAIGOUDAN Report folder is copied
					// into the ORDERCOMMON Report folder as 采购Name.grf. Any existing target is
					// deleted first, because File.Copy without overwrite fails when the target
					// exists.
					if (File.Exists(orderReportFilePath + @"\" + tmpFileName))
					{
						var purchaseName = @"采购" + tmpFileName;
						var delpurchasePath = purchaseReportFilePath + @"\" + purchaseName;
						if (File.Exists(delpurchasePath))
						{
							File.Delete(delpurchasePath);
						}
						var sourcePath = orderReportFilePath + @"\" + tmpFileName;
						var descPath = purchaseReportFilePath + @"\" + purchaseName;
						File.Copy(sourcePath, descPath);
					}

				}
			}

			if (shipTemplates != null && shipTemplates.Count > 0)
			{
				foreach (var shipTemplate in shipTemplates.Keys)
				{
					// Ship template reports keep their file name, again replacing any existing
					// copy at the target.
					var tmpFileName = shipTemplate.ShipTemplateName + ".grf";
					if (File.Exists(orderReportFilePath + @"\" + tmpFileName))
					{
						var delOrderPath = purchaseReportFilePath + @"\" + tmpFileName;
						if (File.Exists(delOrderPath))
						{
							File.Delete(delOrderPath);
						}
						var sourcePath = orderReportFilePath + @"\" + tmpFileName;
						var descPath = purchaseReportFilePath + @"\" + tmpFileName;
						File.Copy(sourcePath, descPath);
					}
				}
			}

			//upgreade TemplatePhoto file to new path 
			var orderImgPath = AppConfig.CurrentDomainDirectory + @"Tool\CAIGOUDAN\TemplatePhoto";
			var purchaseImgPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\TemplatePhoto";
			// Images are copied only when missing at the target, so files already there are kept.
			// Directory.GetFiles throws if the source folder is absent, and the caller then logs
			// the failure.
			var imgPath = Directory.GetFiles(orderImgPath);
			foreach (var item in imgPath)
			{
				// Takes the text after the last backslash, e.g. X\TemplatePhoto\a.png gives a.png.
				var imgName = item.Substring(item.LastIndexOf("\\") + 1);
				var descFile = purchaseImgPath + @"\" + imgName;
				if (!File.Exists(descFile))
				{
					var sourcePth = orderImgPath + @"\" + imgName;
					var descPth = purchaseImgPath + @"\" + imgName;
					File.Copy(sourcePth, descPth);
				}

			}


		}

		/// <summary>
		/// Reads the lastVer node of updateConfig.xml in the configured update folder; any
		/// exception or missing file or node yields "0.0".
		/// </summary>
		private string LastVersion
		{
			get
			{
				var defautVersion = "0.0";
				try
				{
					var strBasePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");

					// Adds a trailing backslash so the file name can be appended directly.
					if (!strBasePath.EndsWith("\\"))
					{
						strBasePath += "\\";
					}

					var upDateXmlPath = strBasePath + "updateConfig.xml";

					if (!File.Exists(upDateXmlPath))
					{
						return defautVersion;
					}

					var xmlOperate = new XmlConfigUtil(upDateXmlPath);
					var curVerNode = xmlOperate.GetSeletedNode("lastVer");

					if (curVerNode != null)
					{
						defautVersion = curVerNode.InnerText;
					}

					return defautVersion;
				}
				catch (Exception ex)
				{
					Log.WriteLog("获取上一版本号失败," + ex);
					return defautVersion;
				}
			}
		}

		/// <summary>
		/// Same lookup as LastVersion, but for the curVer node.
		/// </summary>
		private string CurVersion
		{
			get
			{
				var defautVersion = "0.0";
				try
				{
					var strBasePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");

					if (!strBasePath.EndsWith("\\"))
					{
						strBasePath += "\\";
					}

					var upDateXmlPath = strBasePath + "updateConfig.xml";

					if (!File.Exists(upDateXmlPath))
					{
						return defautVersion;
					}

					var xmlOperate = new XmlConfigUtil(upDateXmlPath);
					var curVerNode = xmlOperate.GetSeletedNode("curVer");

					if (curVerNode != null)
					{
						defautVersion = curVerNode.InnerText;
					}

					return defautVersion;
				}
				catch (Exception ex)
				{
					Log.WriteLog("获取当前版本号失败," + ex);
					return defautVersion;
				}
			}
		}

		#endregion ---OnInitialTool---

		#region ---OnOpenTool---
		/// <summary>
		/// OnOpenTool 打开工具
		/// </summary>
		public void OnOpenTool()
		{
			// Resolved anew each time the tool opens rather than cached.
			var orderPrintPresenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
			orderPrintPresenter.Start();
		}
		#endregion ---OnOpenTool---

		#region ---count excute---

		private void CreatIndex()
		{

			// IsBackground lets the process exit without waiting for this thread.
			var thre = new System.Threading.Thread(StartCreaIndex) { IsBackground = true };
			thre.Start();
		}

		private void StartCreaIndex()
		{
			// Flag-guarded like the updates in OnInitialTool, but runs on the thread started by
			// CreatIndex.
			bool updateBaseDate10034 = DataConvert.ToBoolean(ConfigData.GetUserConfig("CaiGouDan", "Version", "updateBaseDate10034", "false"));
			if (!updateBaseDate10034)
			{
				_service.UpdateSqlofOrder();
				ConfigData.SetUserConfig("CaiGouDan", "Version", "updateBaseDate10034", "true");
			}
			System.Threading.Thread.CurrentThread.Abort();
		}

		#endregion

		/// <summary>
		/// CurrentDomainDirectory
		/// </summary>
		private string CurrentDomainDirectory
		{
			get
			{

				// Directory of the executing assembly's first module, always ending in a backslash
				// so that relative paths can be appended.
				var curDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
				if (!curDir.EndsWith("\\"))
				{
					curDir += @"\";
				}
				return curDir;
			}
		}

		#region ---字段和属性---

		/// <summary>
		/// Services injected through the constructor. Two different IShipTemplateService types are
		/// held: the order-common one synchronises templates, and this tool's one reads the
		/// existing invoice and ship templates.
		/// </summary>
		private IToolService _service;

		private IInvoiceTemService _invoiceTemService;

		private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;

		private IPrintSetService _printSetService;
		private jalrero.CaiGouDan.IService.IShipTemplateService _shipTempervice;

		#endregion ---字段和属性---

	}
}
