/*
 * Runs a console demo that starts a campaign with the CompanionManagement module. It opens the
 * party screen in both modes over one roster and prints who can move. It then opens the character
 * developer for two heroes and prints each entry's type and its focus checks at 4 and 5.
 */
using System;
using CompanionManagement;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;

Game.StartCampaign(new CompanionManagement.CompanionManagement());
Hero lord = new() { Name = "Lord" }, scout = new() { Name = "Scout" }, ana = new() { Name = "Ana", UnspentFocusPoints = 2 };
// Only the left party has a mobile party, with the scout as its role holder; the right owner party
// has none.
var logic = new PartyScreenLogic { LeftPartyLeader = lord, LeftOwnerParty = new() { MobileParty = new() { EffectiveScout = scout } }, RightOwnerParty = new() };
logic.MemberRoster.AddRange([lord, scout, ana, new() { Name = "Recruit" }]);
foreach (var mode in new[] { PartyScreenMode.Normal, PartyScreenMode.TroopsManage })
	Console.WriteLine($"{mode}: can move {string.Join(", ", Game.OpenPartyScreen(mode, logic).Transferable.ConvertAll(c => c.Name))}");
foreach (UCCharacterVM entry in Game.OpenCharacterDeveloper(ana, lord).HeroList)
	Console.WriteLine($"{entry.Hero.Name}: {entry.GetType().Name}, focus at 4 {entry.CanAddFocusToSkillWithFocusAmount(4)}, at 5 {entry.CanAddFocusToSkillWithFocusAmount(5)}");
