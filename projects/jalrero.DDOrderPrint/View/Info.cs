/*
 * Defines a mutable holder that pairs two strings, an identifier and a name, with no logic or
 * validation of its own.
 */
using System.CodeDom.Compiler;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Web.Configuration;
using System.Windows.Forms;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IPresenter;
using RenrafenCommonUtil;
using jalrero.Tool;
using System.IO.Ports;

namespace jalrero.DDOrderPrint.View
{
    public class Info
    {
        /// <summary>
        /// Both properties stay null until set, and nothing here requires them to be non-empty or
        /// unique.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
