/*
 * Declares database maintenance actions: update, schema repair, repair from a file path, and a
 * per-tool check that outputs a file path. It also returns per-system strings and gets or closes
 * tool views.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
namespace Renrafen.ToolBox.IPresenter
{
    internal  interface IUpdateDbPresenter : IPresenterBase
    {
        void UpdateDb();

        void RepaireDbSchema();

        bool RepaireDb(string filePath);

        bool CheckDbIsOk(string toolCode, bool isMain, out string filePath);

        void StartStickUpOrderDb(string Type);

        string StickUpOrderDb(int sysId);

        ToolViewBase GetToolView(string toolCode, string args);

        bool CloseTool(string toolCode, params string[] args);

        string GetSysidToCompactDB(int Sysid);
    }
}
