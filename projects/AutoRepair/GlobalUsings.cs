// ExcuteUseProgessBar (DownOrUpgradeToolService.NeedDownloadOrUpdate) is the toolbox's, in Renrafen.ToolBox.Common.
global using Renrafen.ToolBox.Common;
