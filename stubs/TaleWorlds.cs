// Plain stand-in for the game host's TaleWorlds.* assemblies.
using System;
using System.Collections.Generic;
using System.Linq;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.ViewModelCollection;
using TaleWorlds.CampaignSystem.ViewModelCollection.CharacterDeveloper;
using TaleWorlds.Engine.GauntletUI;
using TaleWorlds.Engine.Screens;

namespace TaleWorlds.Core
{
	public enum TutorialContexts { PartyScreen, CharacterDevelopment }
	public class TutorialContextChangedEvent
	{
		public TutorialContexts NewContext;
	}
	public class EventManager
	{
		List<Delegate> _handlers = [];
		public void RegisterEvent<T>(Action<T> handler) => _handlers.Add(handler);
		public void TriggerEvent<T>(T eve) => _handlers.OfType<Action<T>>().ToList().ForEach(h => h(eve));
	}
	public abstract class MBSubModuleBase
	{
		public abstract void OnSubModuleLoad();
		public abstract void OnGameStart(CampaignGameStarter starter);
	}
	public class Game
	{
		public static Game Current;
		public EventManager EventManager = new();
		public static CampaignGameStarter StartCampaign(MBSubModuleBase module)
		{
			Current = new();
			module.OnSubModuleLoad();
			var starter = new CampaignGameStarter();
			module.OnGameStart(starter);
			starter.Behaviors.ForEach(b => b.RegisterEvents());
			return starter;
		}
		public static PartyVM OpenPartyScreen(PartyScreenMode mode, PartyScreenLogic logic)
		{
			PartyScreenManager.Instance.CurrentMode = mode;
			PartyScreenManager.PartyScreenLogic = logic;
			return Open("PartyScreen", new PartyVM(), TutorialContexts.PartyScreen);
		}
		public static CharacterDeveloperVM OpenCharacterDeveloper(params Hero[] heroes) => Open("CharacterDeveloper", new CharacterDeveloperVM(heroes), TutorialContexts.CharacterDevelopment);
		static T Open<T>(string movie, T dataSource, TutorialContexts context)
		{
			ScreenManager.FocusedLayer = new GauntletLayer { _moviesAndDatasources = { (new() { MovieName = movie }, dataSource) } };
			Current.EventManager.TriggerEvent(new TutorialContextChangedEvent { NewContext = context });
			return dataSource;
		}
	}
}

namespace TaleWorlds.CampaignSystem
{
	public interface IDataStore { }
	public abstract class CampaignBehaviorBase
	{
		public abstract void RegisterEvents();
		public abstract void SyncData(IDataStore dataStore);
	}
	public class CampaignGameStarter
	{
		public List<CampaignBehaviorBase> Behaviors = [];
		public void AddBehavior(CampaignBehaviorBase behavior) => Behaviors.Add(behavior);
	}
	public class CharacterObject
	{
		public string Name;
		public Hero HeroObject => this as Hero;
		public bool IsHero => this is Hero;
	}
	/// <summary>
	/// Hero derives from CharacterObject in this stub, so one object is both. In Bannerlord, Hero
	/// is a separate class that holds its own CharacterObject and is reached through
	/// CharacterObject.HeroObject.
	/// </summary>
	public class Hero : CharacterObject
	{
		public int UnspentFocusPoints;
	}
	public class MobileParty
	{
		public Hero EffectiveEngineer, EffectiveQuartermaster, EffectiveScout, EffectiveSurgeon;
	}
	public class PartyBase
	{
		public MobileParty MobileParty;
		public bool IsMobile => MobileParty != null;
	}
	public enum PartyScreenMode { Normal, TroopsManage }
	public class PartyScreenManager
	{
		public static PartyScreenManager Instance = new();
		public static PartyScreenLogic PartyScreenLogic;
		public PartyScreenMode CurrentMode;
	}
	public class PartyScreenLogic
	{
		public enum TroopType { Member }
		public enum PartyRosterSide { Left }
		public delegate bool IsTroopTransferableDelegate(CharacterObject character, TroopType type, PartyRosterSide side, PartyBase leftOwnerParty);
		public IsTroopTransferableDelegate IsTroopTransferable = (character, _, _, _) => !character.IsHero;
		public CharacterObject LeftPartyLeader, RightPartyLeader;
		public PartyBase LeftOwnerParty, RightOwnerParty;
		public List<CharacterObject> MemberRoster = [];
		public void SetTroopTransferableDelegate(IsTroopTransferableDelegate rule) => IsTroopTransferable = rule;
	}
}

namespace TaleWorlds.CampaignSystem.ViewModelCollection
{
	public class PartyVM
	{
		public List<CharacterObject> Transferable;
		public PartyVM() => InitializeTroopLists();
		void InitializeTroopLists()
		{
			var logic = PartyScreenManager.PartyScreenLogic;
			Transferable = logic.MemberRoster.FindAll(character => logic.IsTroopTransferable(character, default, default, logic.LeftOwnerParty));
		}
	}
}

namespace TaleWorlds.CampaignSystem.ViewModelCollection.CharacterDeveloper
{
	public class CharacterVM(Hero hero, Action<CharacterVM> onPerkSelection)
	{
		public Hero Hero = hero;
		public int UnspentCharacterPoints => Hero.UnspentFocusPoints;
		public void ExecuteSelectPerk() => onPerkSelection(this);
	}
	public class CharacterDeveloperVM
	{
		List<CharacterVM> _heroList;
		public CharacterVM PerkSelectionOf;
		public CharacterDeveloperVM(Hero[] heroes) => _heroList = heroes.Select(h => new CharacterVM(h, OnPerkSelection)).ToList();
		public List<CharacterVM> HeroList => _heroList;
		void OnPerkSelection(CharacterVM character) => PerkSelectionOf = character;
	}
}

namespace TaleWorlds.Engine.Screens
{
	public static class ScreenManager
	{
		public static object FocusedLayer;
	}
}

namespace TaleWorlds.Engine.GauntletUI
{
	public class GauntletMovie
	{
		public string MovieName;
	}
	public class GauntletLayer
	{
		/// <summary>
		/// The list is public in this stub, whereas the game's GauntletLayer keeps this field
		/// private.
		/// </summary>
		public List<(GauntletMovie, object)> _moviesAndDatasources = [];
	}
}
