/*
 * Backs a view for choosing a printer and an invoice template. Start binds the control passed in,
 * loads the stored print settings through the print-set service and hands them to the view's
 * InitialView. The Printer, InvoiceTmp and InvoiceTmpId properties read the current choices
 * straight from that view, and fall back to an empty string or 0 when no view is bound.
 * SaveAndUniteOrder can save the orders and write the chosen printer and template id back into the
 * settings loaded at Start, then has the view merge or split logistics numbers. Check validates
 * both choices, and user config keeps the last delivery print number.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.CaiGouDan.Common;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.CaiGouDan.Presenter
{
	public class ChoosePrinterAndTmpPresenter : IChoosePrinterAndTmpPresenter
	{
		public ChoosePrinterAndTmpPresenter(IChoosePrinterAndTmpService choosePrinterAndTmpService, IUserConfigService userConfigservice, IPrintSetService printSetService)
		{
			_choosePrinterAndTmpService = choosePrinterAndTmpService;
			_userConfigservice = userConfigservice;
			_printSetService = printSetService;
		}

		#region IChoosePrinterAndTmpPresenter 成员

		private ChoosePrinterAndTmpView View { get; set; }

		/// <summary>
		/// 电子面单设置 Presenter
		/// </summary>
		public IDeleverBillSetCntPresenter Presenter
		{
			get
			{
				// Created on first access through the presenter locator and cached in
				// _deleverPresenter, so every later call reuses the same instance.
				return _deleverPresenter ?? (_deleverPresenter = ObjectGetter.GetPresenter<IDeleverBillSetCntPresenter>());
			}
		}

		public void Start(XtraUserControl chooseSalerView)
		{
			// The cast yields null when the control is not a ChoosePrinterAndTmpView. Nothing is
			// bound in that case and View stays null, so the getters return their defaults and
			// SaveAndUniteOrder returns null.
			View = chooseSalerView as ChoosePrinterAndTmpView;
			if (View != null)
			{
				View.Presenter = this;
				// Settings must be loaded before InitialView, which receives _billPrintSet;
				// SavePrinterAndTmp later edits and saves this same object.
				GetPrintSet();
				View.InitialView(_billPrintSet);
			}
		}


		public void Dispose()
		{
		}

		public IList<string> GetPrinters()
		{
			var printers = new List<string>();
			try
			{
				// A new PrintDocument reports the system default printer, which is put first
				// unless its name contains the not-set text. Any exception is logged and whatever
				// was gathered so far is returned, possibly an empty list.
				var pd = new PrintDocument();
				var dpname = pd.PrinterSettings.PrinterName;
				if (!string.IsNullOrEmpty(dpname) && dpname.IndexOf("未设置默认打印机") <= -1)
				{ printers.Add(dpname); }
				// Installed printers follow, skipping the default already added. For example,
				// default B with installed A, B, C yields B, A, C.
				foreach (string printerName in PrinterSettings.InstalledPrinters)
				{
					if (printers.IndexOf(printerName) > -1)
					{ continue; }
					printers.Add(printerName);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex);
			}
			return printers;

		}

		private static readonly PrintDocument FPrintDocument = new PrintDocument();

		public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
		{
			return _choosePrinterAndTmpService.GetAllSysInvoiceTmp();
		}



		public void ShowDeleverBillSetCntView(string templateFile)
		{
			Presenter.Start(templateFile);
		}

		public string GetLastDeliverPrintNo()
		{
			// Falls back to "000000000" when no value is stored under
			// AppConfig/Basic/DeliverPrintNo.
			return _userConfigservice.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
		}

		public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
		{
			_userConfigservice.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
		}

		public int InvoiceTmpId
		{
			get { return View != null ? View.InvoiceTmpId : 0; }
		}

		public string Printer
		{
			get { return View != null ? View.Printer : ""; }
		}

		public string InvoiceTmp
		{
			get { return View != null ? View.InvoiceTmp : ""; }
		}

		public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit)
		{
			if (View != null)
			{
				// Orders are updated before the printer and template are saved; with isUpdate
				// false neither is written.
				if (isUpdate)
				{
					_choosePrinterAndTmpService.UpdateOrders(orders);
					SavePrinterAndTmp();
				}
				// isUnit chooses between merging and separating logistics numbers, and the view
				// builds the returned dictionary.
				if (isUnit)
				{
					return View.UniteOrderLogisticNo(orders);
				}

				return View.SeperateOrderLogisticNo(orders);
			}

			return null;
		}

		public string Check()
		{
			// Messages are concatenated and any outer comma is trimmed. A missing printer alone
			// gives the first message, and a missing template alone gives the second without its
			// comma. Both missing gives both messages, and neither gives an empty string, which
			// means valid.
			var errorInfo = "";
			if (string.IsNullOrEmpty(Printer))
			{
				errorInfo += "打印机不能为空";
			}
			if (string.IsNullOrEmpty(InvoiceTmp))
			{
				errorInfo += ",发货单模板不能为空";
			}

			return errorInfo.Trim(',');
		}

		private void GetPrintSet()
		{
			_billPrintSet = _printSetService.GetPrintSet();
		}


		private void SavePrinterAndTmp()
		{
			// Does nothing if Start never bound a view or the service returned null settings.
			if (_billPrintSet != null)
			{
				_billPrintSet.Invoicetmpprinter = Printer;
				_billPrintSet.Defaultinvoicetmpid = InvoiceTmpId;
				_printSetService.SavePrintSet(_billPrintSet);
			}
		}

		#endregion

		#region

		private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService;
		private readonly IPrintSetService _printSetService;
	

		private readonly IUserConfigService _userConfigservice;
		private Bill_printSet _billPrintSet;
		private IDeleverBillSetCntPresenter _deleverPresenter;
		#endregion

	}
}
