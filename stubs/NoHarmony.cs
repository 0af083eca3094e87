// Small working replacement of the NoHarmony library.
using System;
using System.Collections.Generic;
using System.IO;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;

namespace NoHarmony
{
	public abstract class NoHarmonyLoader : MBSubModuleBase
	{
		public string LogFile, LogDateFormat;
		List<Type> _behaviors = [];
		public abstract void NoHarmonyInit();
		public abstract void NoHarmonyLoad();
		public void AddBehavior<T>() where T : CampaignBehaviorBase => _behaviors.Add(typeof(T));
		public override void OnSubModuleLoad()
		{
			NoHarmonyInit();
			NoHarmonyLoad();
		}
		public override void OnGameStart(CampaignGameStarter starter)
		{
			foreach (var t in _behaviors)
			{
				starter.AddBehavior((CampaignBehaviorBase)Activator.CreateInstance(t));
				File.AppendAllText(LogFile, $"{DateTime.Now.ToString(LogDateFormat)} added {t.Name}\n");
			}
		}
	}
}
