/*
 * Presenter for the delivery-bill print-count settings dialog. Start initialises the lazily
 * created view from a template file path and shows it modally. The view reads the stored settings
 * through OnGetSettings, which reports a failure through an out parameter instead of throwing. The
 * view writes the settings back through WritePrintCnt.
 */
using System;
using System.Windows.Forms;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.Presenter
{
    public class DeleverBillSetCntPresenter : IDeleverBillSetCntPresenter
    {
        #region Fields

        private readonly IDeleverBillSetCntService _deleverBillSetCntService;
        private DeleverBillSetCnteView _deleverBillSetCntView;
        #endregion

        #region Constructors

        public DeleverBillSetCntPresenter(IDeleverBillSetCntService deleverBillSetCntService)
        {
            _deleverBillSetCntService = deleverBillSetCntService;
        }
        #endregion

        #region Properties

        public DeleverBillSetCnteView View
        {
            get
            {
                if (_deleverBillSetCntView == null)
                {
                    // The view is created on first access and gets this presenter so it can call
                    // back for reading and writing.
                    _deleverBillSetCntView = new DeleverBillSetCnteView();
                    _deleverBillSetCntView.Presenter = this;
                }
                return _deleverBillSetCntView;
            }
        }
        #endregion

        #region Public methods

        public void Start(string templateFile)
        {
            View.InitView(templateFile);
            View.ShowDialog();
        }
        /// <summary>
        /// Both outputs start as null. On success ex stays null and dto holds the settings. On
        /// failure dto stays null and ex carries the exception, so callers must check ex.
        /// </summary>
        public void OnGetSettings(out LogisiticsBillPrintSettingDTO dto, out Exception ex)
        {
            ex = null;
            dto = null;
            try
            {
                dto = _deleverBillSetCntService.ReadPrintCnt();
            }
            catch (Exception e)
            {
                ex = e;
            }
        }
        public void WritePrintCnt(LogisiticsBillPrintSettingDTO dto)
        {
            // Unlike the read, nothing is caught here, so any exception from the write reaches the
            // caller.
            _deleverBillSetCntService.WritePrintCnt(dto);
        }
        #endregion
    }
}
