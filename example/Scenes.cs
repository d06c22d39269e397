// The host's part: builds the objects and inspector fields that each scene's scripts use, as the
// engine would load them from the scenes (which are not part of the sources).
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each call overwrites the same four entries, so Start can call this every time.
	/// </summary>
	public static void Register()
	{
		PlayerLoop.scenes["SceneMain"] = BuildMain;
		PlayerLoop.scenes["SceneTest"] = BuildTest;
		PlayerLoop.scenes["SceneReset"] = () => Add<ResetAll>("ResetAll", null);
		// The menu scene's builder makes no objects.
		PlayerLoop.scenes["SceneMenu"] = () => { };
	}

	private static GameObject Make(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so x and y are relative to it; for a root they
		// are world coordinates.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	private static T Add<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component, new()
	{
		return Make(name, parent, x, y).AddComponent<T>();
	}

	private static GameObject Hidden(GameObject go)
	{
		// Returns the same object, so calls nest as in Hidden(Make(...)).
		go.SetActive(false);
		return go;
	}

	private static T Window<T>(string name) where T : Dialog, new()
	{
		// Every dialog is a root at (1024, 600), the centre of the 2048 by 1200 area its cover
		// spans.
		T dialog = Add<T>(name, null, 1024, 600);
		// Covers the screen in front of the level map's collider, as the scenes' dialogs do.
		Collider cover = dialog.gameObject.AddComponent<Collider>();
		cover.size = new Vector3(2048, 1200, 1);
		// The map's collider has depth 10 around z 0, spanning -5 to 5; this cover, 1 deep at -6,
		// spans -6.5 to -5.5 and lies wholly on the negative side.
		cover.center = new Vector3(0, 0, -6);
		// The dialog starts inactive, so isVisible is false until Show.
		dialog.gameObject.SetActive(false);
		return dialog;
	}

	private static tk2dTextMesh Text(string name, Transform parent, float y = 0)
	{
		return Add<tk2dTextMesh>(name, parent, 0, y);
	}

	private static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>A quest card prefab, kept inactive; mini-game cards pick their sprite by name from items.</summary>
	private static GameObject Card(string name, tk2dSpriteCollectionData items)
	{
		QuestSprite card = Add<QuestSprite>(name, null);
		Transform t = card.transform;
		// Only the Item sprite gets the collection; the quest card passes null, so its Item has
		// none.
		card.spriteObject = Add<tk2dSprite>("Item", t);
		card.spriteObject.Collection = items;
		card.spriteObjectShadow = Add<tk2dSprite>("Shadow", t);
		card.spriteObjectExample = Add<tk2dSprite>("Example", t);
		card.textPrize = Text("Prize", t, -60);
		card.textPrizeShadow = Text("PrizeShadow", t, -60);
		// Only the mini-game card, built with a collection, has the "Bonus" prize text.
		if (items != null)
			card.textPrize.text = card.textPrizeShadow.text = "Bonus";
		card.progressor = Add<Progressor>("Progress", t, 0, -90);
		card.progressor.Max = 200;
		card.progressor.progressor = Add<tk2dTiledSprite>("Bar", card.progressor.transform);
		// The bar is 200 wide, matching the Max of 200 set above.
		card.progressor.progressor.dimensions = new Vector2(200, 20);
		card.arrowLeft = Add<tk2dSprite>("ArrowLeft", t, -110).gameObject;
		card.arrowRight = Add<tk2dSprite>("ArrowRight", t, 110).gameObject;
		return Hidden(card.gameObject);
	}

	private static void BuildMain()
	{
		GameController game = Add<GameController>("GameController", null);
		// The generators share the controller's object, where DialogLevelDetails finds
		// GeneratorMode through controller.GetComponent.
		game.gameObject.AddComponent<GeneratorFace>();
		game.gameObject.AddComponent<GeneratorLevel>();
		game.gameObject.AddComponent<GeneratorMode>();
		game.gameObject.AddComponent<GeneratorSubject>();
		game.questPanelLeft = Make("QuestPanelLeft", null, 120, 600).transform;
		// The panels sit 120 in from each edge of the 2048-wide screen: 120 and 2048 - 120 = 1928.
		game.questPanelRight = Make("QuestPanelRight", null, 1928, 600).transform;
		game.questSpritePrefab = Card("QuestCard", null);
		tk2dSpriteCollectionData minigames = new tk2dSpriteCollectionData { name = "Minigames" };
		minigames.spriteDefinitions = new tk2dSpriteDefinition[3];
		game.dialogMinigame = new Dialog[3];
		for (int i = 0; i < 3; i++) {
			// "" + i names the definitions "0" to "2"; dialog i gets the name DialogMinigame(i+1).
			minigames.spriteDefinitions[i] = new tk2dSpriteDefinition { name = "" + i, size = new Vector3(80, 80, 0) };
			game.dialogMinigame[i] = Window<Dialog>("DialogMinigame" + (i + 1));
		}
		game.minigameSpritePrefab = Card("MinigameCard", minigames);

		game.levelDetailDialog = Window<DialogLevelDetails>("DialogLevelDetails");
		game.levelDetailDialog.title = Text("Title", game.levelDetailDialog.transform, 100);
		game.levelDetailDialog.mode = Text("Mode", game.levelDetailDialog.transform);
		game.dialogLevelUp = Window<Dialog>("DialogLevelUp");
		game.dialogMarket = Window<DialogMarket>("DialogMarket");
		game.dialogMarket.counts = new tk2dTextMesh[7];
		for (int i = 0; i < 7; i++)
			game.dialogMarket.counts[i] = Text("Count" + (i + 1), game.dialogMarket.transform, 300 - i * 100);
		game.dialogMarketDetail = Window<Dialog>("DialogMarketDetail");
		game.dialogMoney = Window<DialogMoney>("DialogMoney");
		game.questDetailDialog = Window<DialogQuestDetails>("DialogQuestDetails");
		game.questDetailDialog.text = Text("Text", game.questDetailDialog.transform, 100);
		game.questDetailDialog.money = Text("Money", game.questDetailDialog.transform);
		game.dialogBonus = Window<DialogBonus>("DialogBonus");
		game.dialogBonus.title = Text("Title", game.dialogBonus.transform, 100);
		game.dialogBonus.text = Text("Text", game.dialogBonus.transform);
		game.dialogConform1 = Window<Dialog>("DialogConform1");
		game.dialogConform2 = Window<Dialog>("DialogConform2");
		game.dialogWelcome = Window<Dialog>("DialogWelcome");
		game.dialogLevelError = Window<DialogLevelError>("DialogLevelError");
		game.dialogLevelError.text = Text("Text", game.dialogLevelError.transform);
		game.dialogMainHelp = Window<Dialog>("DialogMainHelp");
		game.dialogExit = Window<Dialog>("DialogExit");

		game.dialogCollections = Window<DialogCollections>("DialogCollections");
		// The 25 cards match the 25 levels: DialogCollections.Prepare hands card i level i+1.
		game.dialogCollections.cards = new WidgetCollection[25];
		for (int i = 0; i < 25; i++) {
			WidgetCollection card = Add<WidgetCollection>("Collection" + (i + 1), game.dialogCollections.transform);
			card.title = Text("Title", card.transform, 350);
			card.button = Add<tk2dSprite>("Button", card.transform, 0, -350);
			card.images = new tk2dSprite[9];
			for (int j = 0; j < 9; j++)
				card.images[j] = Add<tk2dSprite>("Item" + (j + 1), card.transform, j % 3 * 200 - 200, 200 - j / 3 * 200);
			game.dialogCollections.cards[i] = card;
		}

		ControllerCommonDialog debug = Window<ControllerCommonDialog>("DialogDebug");
		game.dialogDebug = debug;
		string[] rows = { "QALevels", "QAHints", "QATime", "QAObjects" };
		for (int i = 0; i < rows.Length; i++) {
			QAText row = Add<QAText>(rows[i], debug.transform, 0, 150 - i * 100);
			// Each row sets exactly one flag, chosen by its index: QALevels gets levels, QAHints
			// hints, QATime time and QAObjects objects.
			row.levels = i == 0;
			row.hints = i == 1;
			row.time = i == 2;
			row.objects = i == 3;
			row.text = Text("Text", row.transform);
			row.dialog = debug;
		}
		game.buttonDebug = Hidden(Make("ButtonDebug", null, 1900, 1100));

		WidgetHorizontalScrollView map = Add<WidgetHorizontalScrollView>("LevelMap", null, 1024, 600);
		map.gameObject.AddComponent<Collider>().size = new Vector3(2048, 700, 10);
		map.content = Make("Content", map.transform).transform;
		// -24 * 300 = -7200 is the negative of the last level's x, since level i+1 sits at i * 300
		// and Level25 is at 7200.
		map.minX = -24 * 300;
		map.maxX = 0;
		map.levels = new LevelSprite[25];
		for (int i = 0; i < 25; i++) {
			LevelSprite level = Add<LevelSprite>("Level" + (i + 1), map.content, i * 300);
			level.levelNo = i + 1;
			level.sprite = level.gameObject.AddComponent<tk2dSprite>();
			level.lockSprite = Make("Lock", level.transform);
			level.questMarker = Hidden(Make("QuestMarker", level.transform, 0, 100));
			level.highlight = Hidden(Make("Highlight", level.transform));
			map.levels[i] = level;
		}
		// The controller and the map hold the same array, not copies.
		game.levelSprites = map.levels;

		PanelMoney money = Add<PanelMoney>("PanelMoney", null, 1024, 1150);
		money.text = Text("Text", money.transform);
		// MoneyAnime is a hidden root of its own, not a child of the panel.
		money.animePrefab = Hidden(Add<tk2dSprite>("MoneyAnime", null).gameObject);
		money.buttonAdd = Make("ButtonAdd", money.transform, 200);
		PanelMoneyShow show = Add<PanelMoneyShow>("PanelMoneyShow", null, 1024, 1080);
		show.text = Text("Text", show.transform);
		PanelExperience experience = Add<PanelExperience>("PanelExperience", null, 200, 1150);
		experience.text = Text("Text", experience.transform);

		SoundManager sound = Add<SoundManager>("SoundManager", null);
		sound.gameObject.AddComponent<AudioSource>();
		sound.bonus = Clip("bonus");
		sound.fairyFinish = Clip("fairy_finish");
		sound.click = Clip("click");
		sound.dialog = Clip("dialog");
		sound.market = Clip("market");
		sound.quest = Clip("quest");
		sound.error = Clip("error");
		sound.win = Clip("win");
		MusicManager music = Add<MusicManager>("MusicManager", null);
		music.gameObject.AddComponent<AudioSource>();
		music.lobby = Clip("lobby");

		// InAppPurchases is given the same DialogBonus the controller holds.
		Add<InAppPurchases>("InAppPurchases", null).dialogBonus = game.dialogBonus;

		ToastSprite toast = Add<ToastSprite>("ToastSprite", null);
		toast.sprite = Add<tk2dSprite>("Back", toast.transform);
		toast.textSprite = Text("Text", toast.transform);
		// The toast object is hidden and handed to Toast as its prefab.
		Add<Toast>("Toast", null).prefab = Hidden(toast.gameObject);

		Add<tk2dSprite>("Fader", null, 1024, 600).gameObject.AddComponent<DestroyWithAlpha>();
	}

	private static void BuildTest()
	{
		Add<SceneTest>("SceneTest", null);
		Add<ButtonTest>("ButtonTest", null, 300, 300).gameObject.AddComponent<tk2dSprite>();
		TouchableButton touchable = Add<TouchableButton>("TouchableButton", null, 700, 300);
		touchable.pressOffset = new Vector3(0, -10, 0);
		touchable.gameObject.AddComponent<tk2dButton>();
		touchable.gameObject.AddComponent<Collider>().size = new Vector3(200, 100, 10);
		Activator activator = Add<Activator>("Activator", null);
		activator.time = 1;
		// The two target objects start hidden.
		activator.toDo = new GameObject[] { Hidden(Make("Activated1", null)), Hidden(Make("Activated2", null)) };
		Add<SixternSprite>("SixternSprite", null, 1100, 300);
		TopShelf shelf = Add<TopShelf>("TopShelf", null, 1024, 1099);
		shelf.gameObject.AddComponent<Collider>().size = new Vector3(2048, 200, 10);
		WidgetVerticalScrollView list = Add<WidgetVerticalScrollView>("ScrollView", null);
		list.content = Make("Content", list.transform).transform;
		list.maxY = 1000;
		TextureLoader loader = Add<TextureLoader>("TextureLoader", null);
		// Path.Combine joins the pieces with the platform's separator under the program's base
		// directory.
		loader.url = Path.Combine(AppContext.BaseDirectory, "Resources", "Level_1", "Original", "1.png");
		// The loader's collection starts with two materials.
		loader.data = new tk2dSpriteCollectionData { name = "Loaded", materials = new Material[] { new Material(), new Material() } };
	}
}
