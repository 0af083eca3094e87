/*
 * Drives the CompanionManagement module through the stub Game to check three things. Loading adds
 * exactly one Injections behavior and writes one timestamped log line. The TroopsManage party
 * screen keeps leaders and role holders in place while freeing other heroes. Character developer
 * entries come back as UCCharacterVM with focus checks tied to unspent points.
 */
using System;
using System.IO;
using CompanionManagement;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using Xunit;

public class InjectionsTests
{
	static CampaignGameStarter Start() => Game.StartCampaign(new CompanionManagement.CompanionManagement());

	[Fact]
	public void LoadAddsInjectionsAndLogsIt()
	{
		// The loader appends to this file, so deleting it first lets Assert.Single see only this
		// run's line.
		File.Delete("CMNoHarmony.txt");
		Assert.IsType<Injections>(Assert.Single(Start().Behaviors));
		// The format "dd/MM/yy HH:mm:ss.fff" is 8 + 1 + 8 + 4 = 21 characters, which is why only
		// that prefix is parsed.
		DateTime.ParseExact(Assert.Single(File.ReadAllLines("CMNoHarmony.txt")).Substring(0, 21), "dd/MM/yy HH:mm:ss.fff", null);
	}

	[Fact]
	public void TroopsManageKeepsLeadersAndRoleHolders()
	{
		// StartCampaign replaces Game.Current, so the module's handlers must be registered on the
		// new event manager before any screen is opened.
		Start();
		Hero left = new(), right = new(), engineer = new(), surgeon = new(), companion = new();
		CharacterObject recruit = new();
		var logic = new PartyScreenLogic { LeftPartyLeader = left, RightPartyLeader = right, LeftOwnerParty = new() { MobileParty = new() { EffectiveEngineer = engineer } }, RightOwnerParty = new() { MobileParty = new() { EffectiveSurgeon = surgeon } } };
		logic.MemberRoster.AddRange([left, right, engineer, surgeon, companion, recruit]);
		Assert.Equal(new[] { recruit }, Game.OpenPartyScreen(PartyScreenMode.Normal, logic).Transferable);
		Assert.Equal(new[] { companion, recruit }, Game.OpenPartyScreen(PartyScreenMode.TroopsManage, logic).Transferable);
		logic.LeftOwnerParty = logic.RightOwnerParty = new();
		// With neither owner party mobile, the engineer and surgeon become movable, while both
		// leaders stay fixed.
		Assert.Equal(new CharacterObject[] { engineer, surgeon, companion, recruit }, Game.OpenPartyScreen(PartyScreenMode.TroopsManage, logic).Transferable);
	}

	[Fact]
	public void CharacterDeveloperEntriesBecomeUCCharacterVM()
	{
		Start();
		var screen = Game.OpenCharacterDeveloper(new() { UnspentFocusPoints = 1 }, new());
		var entries = screen.HeroList.ConvertAll(Assert.IsType<UCCharacterVM>);
		entries[1].ExecuteSelectPerk();
		Assert.Same(entries[1], screen.PerkSelectionOf);
		// The first hero has one unspent focus point and passes at 4 but not at 5. The second hero
		// has none and fails at 4.
		Assert.True(entries[0].CanAddFocusToSkillWithFocusAmount(4));
		Assert.False(entries[0].CanAddFocusToSkillWithFocusAmount(5));
		Assert.False(entries[1].CanAddFocusToSkillWithFocusAmount(4));
	}
}
