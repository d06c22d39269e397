/*
 * Drives SceneMain through Program commands (waits, sends, keys and pointer events) and checks
 * quest cards, dialogs, the level map, market, options reset, debug unlock, money display and
 * purchases by reading the objects the scene creates and the PlayerPrefs it writes. Each test sets
 * its PlayerPrefs before StartMain or Program.Start, then alternates Run steps with assertions, so
 * the length of each wait decides which timers have fired by the next check. Cards() rebuilds the
 * list from live objects on every call, so a removed card drops out of it.
 */
using UnityEngine;
using Xunit;

public class MainSceneTests : GameTest
{
	[Fact]
	public void QuestCardsComeEachSecondUpToPlayerLevelCountDownAndExpire()
	{
		// Player level 2 caps the cards at two although three levels are open: at 5.1 s one card
		// per second would give five, and the count is 2.
		PlayerPrefs.SetInt("player_level", 2);
		PlayerPrefs.SetInt("OPENED_LEVELS_COUNT", 3);
		StartMain();
		Run("wait 1.1");
		QuestSprite first = Assert.Single(Cards());
		Assert.Equal("$" + first.quest.money, first.textPrize.text);
		Assert.StartsWith("Please find the old key", first.quest.text_en);
		// Level1's marker is on while a quest for that level is on the board.
		Assert.True(Get<LevelSprite>("Level1").questMarker.activeSelf);
		Run("wait 4");
		Assert.Equal(2, Cards().Count);
		Assert.Equal(new[] { 1, 2 }, Cards().ConvertAll(c => c.quest.level));
		Assert.False(first.quest.accepted);
		// Elapsed time is now 21.6 s; the first quest was not accepted at 5.1 s and is accepted
		// now with no click, and by 24.1 s its arrows are hidden.
		Run("wait 16.5");
		Assert.True(first.quest.accepted);
		Run("wait 2.5");
		Assert.False(first.arrowLeft.activeSelf || first.arrowRight.activeSelf);
		// At 62.5 s the quest's time has run out and Level1's marker is off; one second later the
		// card itself is gone.
		Run("wait 38.4");
		Assert.True(first.quest.time <= 0);
		Assert.False(Get<LevelSprite>("Level1").questMarker.activeSelf);
		Run("wait 1");
		Assert.DoesNotContain(first, Cards());
	}

	[Fact]
	public void QuestsAreSavedOnQuitAndRestoredCappedOrDropped()
	{
		StartMain();
		Run("wait 1.1");
		Quest quest = Cards()[0].quest;
		// Quitting writes the quests to PlayerPrefs, as QUEST_MONEY_1 matching the card's money
		// shows.
		PlayerLoop.Quit();
		Assert.Equal(quest.money, PlayerPrefs.GetInt("QUEST_MONEY_1"));
		// The saved state is edited before the restart: quest 1 gets 100 s left, and a second
		// quest at level 2 with 5 s left is added.
		PlayerPrefs.SetFloat("QUEST_TIME_1", 100f);
		PlayerPrefs.SetInt("QUEST_COUNT", 2);
		PlayerPrefs.SetInt("QUEST_LEVEL_2", 2);
		PlayerPrefs.SetFloat("QUEST_TIME_2", 5f);
		PlayerPrefs.Save();
		PlayerLoop.Reset();
		Program.Start("SceneMain");
		Run("wait 0.02");
		Quest restored = Assert.Single(Cards()).quest;
		Assert.Equal(quest.text_en, restored.text_en);
		Assert.False(restored.accepted);
		// The 100 s comes back capped: 0.02 s after start it lies in 59.8..60, so the cap is 60
		// and the clock already runs.
		Assert.InRange(restored.time, 59.8f, 60f);
		// The second saved quest is not restored: only one card comes back and Level2 shows no
		// marker.
		Assert.False(Get<LevelSprite>("Level2").questMarker.activeSelf);
	}

	[Fact]
	public void QuestDetailsButtonsAcceptShowPlayAndRefuse()
	{
		StartMain();
		Run("wait 1.1", "send QuestCard(Clone) OnClick");
		Assert.True(Get<Dialog>("DialogQuestDetails").isVisible);
		Assert.Equal(Cards()[0].quest.text_en, Get<DialogQuestDetails>("DialogQuestDetails").text.text);
		// Accept closes the details, marks the quest accepted and hides both arrows on its card.
		Run("send DialogQuestDetails OnClickAccept");
		Assert.False(Get<Dialog>("DialogQuestDetails").isVisible);
		Assert.True(Cards()[0].quest.accepted);
		Assert.False(Cards()[0].arrowRight.activeSelf || Cards()[0].arrowLeft.activeSelf);
		GameObject highlight = Get<LevelSprite>("Level1").highlight;
		// With the accepted card's details open, Level1 is highlighted; Refuse turns the highlight
		// off, while Show and Play leave it on, and Play also opens the level 1 details.
		Run("send QuestCard(Clone) OnClick");
		Assert.True(highlight.activeSelf);
		Run("send DialogQuestDetails OnClickRefuse");
		Assert.False(highlight.activeSelf);
		Run("send QuestCard(Clone) OnClick", "send DialogQuestDetails OnClickShow");
		Assert.True(highlight.activeSelf);
		Run("send QuestCard(Clone) OnClick", "send DialogQuestDetails OnClickPlay");
		Assert.True(highlight.activeSelf);
		Assert.Equal("Level 1", Get<DialogLevelDetails>("DialogLevelDetails").title.text);
	}

	[Fact]
	public void MinigameCardOpensItsDialogAndSuccessGivesThreeOfAStoreItem()
	{
		// With GENERATOR_COUNTER preset to 4, the first card is a minigame and its prize text
		// reads Bonus instead of an amount.
		PlayerPrefs.SetInt("GENERATOR_COUNTER", 4);
		StartMain();
		Run("wait 1.1");
		QuestSprite card = Assert.Single(Cards());
		Assert.True(card.quest.isMinigame);
		Assert.Equal("Bonus", card.textPrize.text);
		// One second after the click, the minigame card is gone from the board.
		Run("send MinigameCard(Clone) OnClick", "wait 1");
		Assert.Empty(Cards());
		// The dialog number is the level minus 99: level 100 gives DialogMinigame1.
		Dialog minigame = Get<Dialog>("DialogMinigame" + (card.quest.level - 99));
		Assert.True(minigame.isVisible);
		Run("send GameController SuccessMiniGame", "wait 0.3");
		Assert.False(minigame.isVisible);
		Assert.True(Get<Dialog>("DialogBonus").isVisible);
		// The bonus title is "Store item " plus the item number; starting from empty prefs, that
		// item's count is 3.
		int item = int.Parse(Get<DialogBonus>("DialogBonus").title.text.Substring("Store item ".Length));
		Assert.Equal(3, PlayerPrefs.GetInt("store_count_" + item));
	}

	[Fact]
	public void BackKeyClosesTopmostDialogElseStopsBillingAndAsksToExit()
	{
		StartMain();
		// Options opens DialogConform1 over the market, and Escape closes only that top dialog.
		Run("send GameController OnClickMarket", "send GameController OnClickOptions", "key Escape");
		Assert.False(Get<Dialog>("DialogConform1").isVisible);
		Assert.True(Get<Dialog>("DialogMarket").isVisible);
		Run("key Escape");
		Assert.False(Get<Dialog>("DialogMarket").isVisible);
		Assert.True(Billing.isSupported);
		// With no dialog left open, Home shows DialogExit and turns Billing.isSupported off.
		Run("key Home");
		Assert.True(Get<Dialog>("DialogExit").isVisible);
		Assert.False(Billing.isSupported);
		Run("send GameController OnClickExit");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void LevelMapDragsFlingsSpringsBackAndOpensLevels()
	{
		StartMain();
		Transform content = Object("Content").transform;
		// The tap at x 1324 hits level 2, which is locked, so the error dialog opens instead of
		// the details.
		Run("wait 0.1", "down 1324 600", "up 1324 600");
		Assert.True(Get<Dialog>("DialogLevelError").isVisible);
		Assert.Equal("Level 2 is locked", Get<DialogLevelError>("DialogLevelError").text.text);
		// After UnlockLevel 2, OPENED_LEVELS_COUNT is 2 and the same tap opens the level 2
		// details.
		Run("key Escape", "send GameController UnlockLevel 2", "down 1324 600", "up 1324 600");
		Assert.Equal(2, PlayerPrefs.GetInt("OPENED_LEVELS_COUNT"));
		Assert.Equal("Level 2", Get<DialogLevelDetails>("DialogLevelDetails").title.text);
		Run("down 1024 600", "up 1024 600");
		Assert.Equal("Level 2", Get<DialogLevelDetails>("DialogLevelDetails").title.text);
		// The content follows the finger one to one: a 200 px drag moves it to x 200.
		Run("key Escape", "down 1024 600", "move 1224 600");
		Assert.Equal(200, content.localPosition.x, 1);
		// Released past its left bound at 0, it springs back to within 0..1 in one second.
		Run("up 1224 600", "wait 1");
		Assert.InRange(content.localPosition.x, 0f, 1f);
		// A short 100 px swipe left flings the content on by more than 1000 px.
		Run("key Escape", "down 1024 600", "move 924 600", "up 924 600", "wait 1");
		Assert.True(content.localPosition.x < -1000);
		// Init with bounds -7200..0 brings the content back to exactly 0 within a second.
		Get<WidgetHorizontalScrollView>("LevelMap").Init(-24 * 300, 0);
		Run("wait 1");
		Assert.Equal(0, content.localPosition.x);
	}

	[Fact]
	public void CollectionCardsShowNameFoundItemsAndState()
	{
		// Level 1 is marked solved, and only item 3 of level 2 is marked found.
		PlayerPrefs.SetInt("level_solved_1", 1);
		PlayerPrefs.SetInt("subject_finded_2_3", 1);
		StartMain();
		Run("send GameController OnClickCollections");
		WidgetCollection[] cards = Get<DialogCollections>("DialogCollections").cards;
		Assert.Equal("Level 1", cards[0].title.text);
		// Each card's state shows in its button colour: solved level 1 is green, level 2 with one
		// found item is cyan, and level 3 with no prefs is red.
		Assert.Equal(new Color(0, 1, 0, 1), cards[0].button.color);
		Assert.Equal(Color.white, cards[0].images[8].color);
		Assert.Equal(new Color(0, 1, 1, 1), cards[1].button.color);
		Assert.Equal(Color.white, cards[1].images[2].color);
		// On card 1, images[2] is white while images[0] is drawn partly transparent.
		Assert.Equal(0.74509805f, cards[1].images[0].color.a);
		Assert.Equal(new Color(1, 0, 0, 1), cards[2].button.color);
		Assert.Equal(1200, cards[2].transform.localPosition.x);
	}

	[Fact]
	public void MarketShowsCountsAndMoneyDialogNeedsIap()
	{
		PlayerPrefs.SetInt("store_count_4", 10);
		// With in-app purchases off at start, ButtonAdd is hidden and OnClickMoney opens nothing.
		AFServerLib.iapEnabled = false;
		StartMain();
		Assert.False(Object("ButtonAdd").activeSelf);
		Run("send GameController OnClickMarket", "send GameController OnClickMoney");
		// Counts come from store_count_N, and an unset count shows 0.
		Assert.Equal("10", Get<tk2dTextMesh>("Count4").text);
		Assert.Equal("0", Get<tk2dTextMesh>("Count1").text);
		Assert.False(Get<Dialog>("DialogMoney").isVisible);
		// The flag is read on each click, so turning it on mid-scene lets the money dialog open.
		AFServerLib.iapEnabled = true;
		Run("send GameController OnClickMoney");
		Assert.True(Get<Dialog>("DialogMoney").isVisible);
	}

	[Fact]
	public void OptionsConfirmedTwiceResetTheGameKeepingLanguageAndSound()
	{
		PlayerPrefs.SetString("current_language", "russian");
		PlayerPrefs.SetInt("store_count_1", 99);
		// soundEnabled is static and tests run one at a time in one process, so the finally block
		// restores it for the tests that follow.
		SoundManager.soundEnabled = false;
		try {
			StartMain();
			Run("send GameController OnClickOptions", "send GameController OnClickConform1Ok");
			Assert.True(Get<Dialog>("DialogConform2").isVisible);
			// The second confirmation loads SceneReset, and one frame later it has moved on to
			// SceneMenu.
			Run("send GameController OnClickConform2Ok");
			Assert.Equal("SceneReset", Application.loadedLevelName);
			Run("wait 0.02");
			Assert.Equal("SceneMenu", Application.loadedLevelName);
		} finally {
			SoundManager.soundEnabled = true;
		}
		// The reset sets store item 1 back to 3 and keeps the language and the sound-off choice;
		// 45 energy is also the value GetEnergyCount(1) returns in the tool tests.
		Assert.Equal(3, PlayerPrefs.GetInt("store_count_1"));
		Assert.Equal("russian", PlayerPrefs.GetString("current_language"));
		Assert.Equal(0, PlayerPrefs.GetInt("pref_sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("pref_music"));
		// A default of -1 tells a QUEST_COUNT written as 0 apart from a missing key.
		Assert.Equal(0, PlayerPrefs.GetInt("QUEST_COUNT", -1));
		Assert.Equal(45, PlayerPrefs.GetInt("current_energy"));
	}

	[Fact]
	public void DebugUnlocksOnSixthTapAndQaTogglesItsFlags()
	{
		Log.ENABLED = false;
		StartMain();
		// Five taps on UnlockDebug1 leave the debug button hidden; the sixth, then UnlockDebug2,
		// shows it, opens DialogDebug and turns logging on.
		for (int i = 0; i < 5; i++)
			Run("send GameController UnlockDebug1");
		Assert.False(Object("ButtonDebug").activeSelf);
		Run("send GameController UnlockDebug1", "send GameController UnlockDebug2");
		Assert.True(Object("ButtonDebug").activeSelf);
		Assert.True(Get<Dialog>("DialogDebug").isVisible);
		Assert.True(Log.ENABLED);
		// The labels fill in after a frame: an unchecked option ends in a space, a checked one
		// ends in V.
		Run("wait 0.02");
		Assert.Equal("Unlock All Levels ", Get<QAText>("QALevels").text.text);
		Run("send QALevels CheckLevels");
		Assert.Equal("Unlock All Levels V", Get<QAText>("QALevels").text.text);
		Assert.Equal(1, PlayerPrefs.GetInt("QA_UNLOCK_ALL"));
		Run("send QALevels CheckLevels", "send QATime CheckTime", "send QATime CheckTime");
		Assert.False(QA.UNLOCK_ALL);
		Assert.Equal("Infinite Time ", Get<QAText>("QATime").text.text);
		Assert.Equal("Find 15 objects", Get<QAText>("QAObjects").text.text);
		// The object count goes from 15 to 1 in two steps, and a third step wraps it back to 15.
		Run("send QAObjects CheckObjects", "send QAObjects CheckObjects");
		Assert.Equal("Find 1 objects", Get<QAText>("QAObjects").text.text);
		Run("send QAObjects CheckObjects");
		Assert.Equal(15, QA.COUNT);
	}

	[Fact]
	public void FeedbackOpensSupportMailWithDeviceInformation()
	{
		StartMain();
		// The mail call is only printed, so the test reads the captured console text for the
		// method, the subject, a Device line built from SystemInfo.deviceModel, and the recipient.
		Run("send GameController OnClickFeedback");
		string printed = output.ToString();
		Assert.Contains(".openEmailApp(", printed);
		Assert.Contains(" game issue, ", printed);
		Assert.Contains("Device: " + SystemInfo.deviceModel + " Desktop\n", printed);
		Assert.Contains(", support@game.example)", printed);
	}

	[Fact]
	public void WelcomeOnFirstStartThenHelpThenQuests()
	{
		// Without welcome_show, the welcome dialog appears and no cards come.
		Program.Start("SceneMain");
		Run("wait 2");
		Assert.True(Get<Dialog>("DialogWelcome").isVisible);
		Assert.Empty(Cards());
		// Closing the welcome brings the help dialog, still with no cards; only after Escape does
		// the first card arrive.
		Run("send GameController OnCloseWelcome", "wait 2");
		Assert.True(Get<Dialog>("DialogMainHelp").isVisible);
		Assert.Empty(Cards());
		Run("key Escape", "wait 1");
		Assert.Single(Cards());
		// After a quit and a restart, the welcome stays hidden, so having seen it once outlives
		// the restart.
		PlayerLoop.Quit();
		PlayerLoop.Reset();
		Program.Start("SceneMain");
		Run("wait 0.02");
		Assert.False(Get<Dialog>("DialogWelcome").isVisible);
	}

	[Fact]
	public void MoneyFormatsChangesCountsUpAndShrinksLongNumbers()
	{
		// Format groups digits in threes with commas.
		Assert.Equal("999", PanelMoney.Format(999));
		Assert.Equal("1,000", PanelMoney.Format(1000));
		Assert.Equal("1,234,567", PanelMoney.Format(1234567));
		StartMain();
		Run("wait 0.2");
		tk2dTextMesh text = Get<PanelMoney>("PanelMoney").text;
		Assert.Equal("100", text.text);
		// Change updates the text at once, with no animation object.
		PanelMoney.Change(-40);
		Assert.Equal("60", text.text);
		Assert.Null(Object("MoneyAnime(Clone)"));
		// ChangeAnimated stores the new total 2600 at once but spawns MoneyAnime and counts the
		// text up: 60, then 1,060, then 2,060 after 0.1 s steps, and 2,600 by 2.1 s.
		PanelMoney.ChangeAnimated(2540);
		Assert.Equal(2600, PlayerPrefs.GetInt("current_money"));
		Assert.NotNull(Object("MoneyAnime(Clone)"));
		Run("wait 0.1");
		Assert.Equal("1,060", text.text);
		Run("wait 0.1");
		Assert.Equal("2,060", text.text);
		Run("wait 1.9");
		Assert.Equal("2,600", text.text);
		Assert.Equal("2,600", Get<PanelMoneyShow>("PanelMoneyShow").text.text);
		// The text shrinks as the number grows: 12,345,678 (eight digits) gives scale 0.9, and
		// 123,456,789 (nine digits) gives 0.8.
		PanelMoney.Change(12345678 - 2600);
		Assert.Equal(0.9f, text.scale.x);
		PanelMoney.Change(111111111);
		Assert.Equal(0.8f, text.scale.x);
	}

	[Fact]
	public void PurchasesAreRefusedUnpaidAndPaidOnesAreConsumedIntoMoney()
	{
		StartMain();
		// While Billing answers unpaid, a purchase is logged with status False and no money is
		// added.
		Run("wait 0.02", "send InAppPurchases Purchase item_1");
		Assert.Contains("OnPurchaseDone: status=False sku=item_1", output.ToString());
		// A default of 100 lets this pass whether current_money stayed unset or stayed at 100.
		Assert.Equal(100, PlayerPrefs.GetInt("current_money", 100));
		Billing.testAnswersPaid = true;
		// Paid now: item_9 opens no bonus dialog, while item_2 adds 50,000, shown with a plus sign
		// and commas.
		Run("send InAppPurchases Purchase item_9");
		Assert.False(Get<Dialog>("DialogBonus").isVisible);
		Run("send InAppPurchases Purchase item_2");
		DialogBonus bonus = Get<DialogBonus>("DialogBonus");
		Assert.True(bonus.isVisible);
		Assert.Equal("Purchase", bonus.title.text);
		Assert.Equal("+50,000", bonus.text.text);
		Assert.Equal(50100, PlayerPrefs.GetInt("current_money"));
		// GetBonus adds its amount, 500, under the title Free bonus.
		Run("send InAppPurchases GetBonus 500");
		Assert.Equal("Free bonus", bonus.title.text);
		Assert.Equal(50600, PlayerPrefs.GetInt("current_money"));
	}
}
