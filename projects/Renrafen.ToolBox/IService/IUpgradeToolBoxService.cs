/*
 * Declares the toolbox self-upgrade contract: checking for an upgrade, upgrading, repairing and
 * reporting versions.
 */
using System;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    interface IUpgradeToolBoxService : IServiceBase
    {
        Boolean NeedUpgrade(out bool mustUpgrade);
        void Upgrade();
        void Repare();

        string GetToolBoxCode(out string curVersion, out string lastVersion);
    }
}
