using System.Data.SqlClient;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.Common
{
}
