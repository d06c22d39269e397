/*
 * Runs the lobby scene: it restores saved quests from PlayerPrefs on start, adds new quests once a
 * second through QuestCycle, and saves the open quests again in OnDestroy. Each quest lives in two
 * places that must stay in step: the quests dictionary keyed by level, and one of two sprite
 * lists, one per side panel, whose order sets each sprite's slot. Non-minigame quests are also
 * bound to the LevelSprite for their level, and activeLevel tracks the one level currently
 * highlighted. The back key and the many dialogs route through OnClickHome and IsDialogVisible,
 * which pause the quest cycle while any dialog is open.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class GameController : MonoBehaviour {
	public Transform questPanelLeft;
	public Transform questPanelRight;
	public GameObject questSpritePrefab; 
	public GameObject minigameSpritePrefab; 

	public DialogLevelDetails levelDetailDialog;
	public Dialog dialogLevelUp;
	public DialogMarket dialogMarket;
	public Dialog dialogMarketDetail;
	public DialogMoney dialogMoney;
	public DialogQuestDetails questDetailDialog;
	public DialogBonus dialogBonus;
	public Dialog dialogConform1;
	public Dialog dialogConform2;
	public Dialog dialogWelcome;
	public Dialog [] dialogMinigame;
	public DialogLevelError dialogLevelError;
	public Dialog dialogMainHelp;
	public DialogCollections dialogCollections;
	public Dialog dialogExit;
	public Dialog dialogDebug;

	public LevelSprite [] levelSprites;
	
	/// <summary>
	/// List order is display order: after a removal, each remaining sprite gets Refresh(t) with its
	/// new position t, starting at 0.
	/// </summary>
	private List<QuestSprite> questSpritesLeft = new List<QuestSprite>(); 
	private List<QuestSprite> questSpritesRight = new List<QuestSprite>(); 
	/// <summary>
	/// Keyed by quest level, so each level holds at most one quest; Dictionary.Add throws if a
	/// level is already present.
	/// </summary>
	private Dictionary<int, Quest> quests = new Dictionary<int, Quest>();

	private GeneratorFace generatorFace;
	private GeneratorLevel generatorLevel;
	private GeneratorMode generatorMode;
	private GeneratorSubject generatorSubject;
	
	private LevelSprite activeLevel;
	
	private int playerLevel;
	private int unlockClicked;

	public GameObject buttonDebug;

	void Awake () {
		generatorFace = GetComponent<GeneratorFace>();
		generatorLevel = GetComponent<GeneratorLevel>();
		generatorMode = GetComponent<GeneratorMode>();
		generatorSubject = GetComponent<GeneratorSubject>();
		
		// Read once here; GenerateQuest uses it to pick the side, and Start uses it to gate ads.
		playerLevel = PlayerPrefs.GetInt("player_level", 1);
	}

	// Use this for initialization
	void Start () {
		MusicManager.PlayLobby();
		// Saved quests are numbered from 1 to QUEST_COUNT, matching the indices OnDestroy writes.
		int questCount = PlayerPrefs.GetInt("QUEST_COUNT", 0);
		
		for (int i = 1; i <= questCount; i++) {
			Quest quest = new Quest();
			quest.index		= i;
			quest.level		= PlayerPrefs.GetInt("QUEST_LEVEL_"+i, 1);
			quest.subject	= PlayerPrefs.GetInt("QUEST_SUBJECT_"+i, 1);
			quest.face		= PlayerPrefs.GetInt("QUEST_FACE_"+i, 1);
			quest.mode		= PlayerPrefs.GetInt("QUEST_MODE_"+i, 1);
			quest.side		= PlayerPrefs.GetInt("QUEST_SIDE_"+i, 1);
			quest.money		= PlayerPrefs.GetInt("QUEST_MONEY_"+i, 0);
			quest.text_en	= PlayerPrefs.GetString("QUEST_TEXT_EN_"+i, string.Empty);
			quest.text_ru	= PlayerPrefs.GetString("QUEST_TEXT_RU_"+i, string.Empty);
			quest.panel		= PlayerPrefs.GetInt("QUEST_PANEL_"+i, 1);
			quest.time		= PlayerPrefs.GetFloat("QUEST_TIME_"+i, 60f);
			quest.isMinigame= PlayerPrefs.GetInt("IS_MINIGAME_"+i, 0) == 1;
			// Time is capped at 60, the value GenerateQuest gives a new quest.
			if (quest.time > 60f) quest.time = 60f; 
			quest.accepted	= PlayerPrefs.GetInt("QUEST_ACCEPTED_"+i, 1) == 1;

			// Quests with 5 or fewer seconds left are dropped, not restored.
			if (quest.time > 5f) {
				GameObject go;
				if (quest.isMinigame) {
					go = (GameObject)Instantiate(minigameSpritePrefab);
				} else {
					go = (GameObject)Instantiate(questSpritePrefab);
				}
				QuestSprite o = go.GetComponent<QuestSprite>();
				// The last argument is false for restored quests and true in GenerateQuest.
				o.Init(this, quest, (quest.panel == 1) ? questPanelLeft : questPanelRight, false);
				quests.Add(quest.level, quest);
				if (quest.panel == 1) {
					questSpritesLeft.Add(o);
				} else {
					questSpritesRight.Add(o);
				}
				
				if (!quest.isMinigame) {
					LevelSprite level = GetLevelByNo(quest.level);
					level.SetQuest(quest);
				}
				
				quest.Print();
			}
		}
		
		for (int i = 0; i < levelSprites.Length; i++) {
			levelSprites[i].Init(this);
		}
		
		// On the first run the welcome dialog shows, and the quest cycle starts only from
		// OnCloseWelcome; on later runs it starts here, first after 1 second and then every
		// second.
		if (PlayerPrefs.GetInt("welcome_show", 0) == 0) {
			PlayerPrefs.SetInt("welcome_show", 1);
			dialogWelcome.Show();
		} else {
			InvokeRepeating("QuestCycle", 1, 1);
		}

        // Fullscreen ads show only from player level 3.
        if (playerLevel >= 3) {
            AmazonAdsController.ShowFullscreenAds();
        }
	}
	
	public void OnCloseWelcome() {
		dialogWelcome.Hide();
		ShowMainHelp();
		InvokeRepeating("QuestCycle", 1, 1);
	}

	
	public void UnlockDebug1() {
		unlockClicked++;
		// Exactly the sixth click reveals the debug button; OnClickOptions resets the count to 0.
		if (unlockClicked == 6) { 
			SoundManager.PlayBonus();
			buttonDebug.SetActive(true);
		}
	}
	
	public void UnlockDebug2() {
		SoundManager.PlayBonus();
	
		dialogConform2.Hide();
		dialogDebug.Show();
		Log.ENABLED = true;
	}
	
	public void OnClickCollections() {
		SoundManager.PlayClick();
		SoundManager.OpenDialog();
		dialogCollections.Prepare();
		dialogCollections.Show();
	}
	
	
	// Update is called once per frame
	void Update () {
		// Unity reports the Android back button as Escape, so back, Home and Menu all act like
		// OnClickHome.
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Menu)) { 
			OnClickHome();
		}
	}
	
	/// <summary>
	/// Each press hides one visible dialog, checked in a fixed order, and stops there. Only when
	/// none is visible does it stop Billing and open the exit dialog.
	/// </summary>
	private void OnClickHome() {
		for (int i = 0; i < dialogMinigame.Length; i++) {
			if (dialogMinigame[i] != null && dialogMinigame[i].isVisible) {
				dialogMinigame[i].Hide();
				return;
			}
		}
		
		if (dialogExit.isVisible) {
			dialogExit.Hide();
			return;
		}

		if (dialogCollections.isVisible) {
			dialogCollections.Hide();
			return;
		}		

		if (dialogMainHelp.isVisible) {
			dialogMainHelp.Hide();
			return;
		}
		
		if (dialogWelcome.isVisible) {
			dialogWelcome.Hide();
			// OnCloseWelcome also starts the quest cycle and shows the main help, so closing the
			// welcome dialog with the back key works the same as its own button.
			OnCloseWelcome();
			return;
		}
		
		if (dialogLevelError.isVisible) {
			dialogLevelError.Hide();
			return;
		}
		
		if (dialogConform2.isVisible) {
			dialogConform2.Hide();
			return;
		}
		
		if (dialogDebug.isVisible) {
			dialogDebug.Hide();
			return;
		}
		
		if (dialogConform1.isVisible) {
			dialogConform1.Hide();
			return;
		}
		
		if (dialogBonus.isVisible) {
			dialogBonus.Hide();
			return;
		}
		
		if (dialogLevelUp.isVisible) {
			dialogLevelUp.Hide();
			return;
		}
		
		if (dialogMoney.isVisible) {
			dialogMoney.Hide();
			return;
		}
		
		if (dialogMarketDetail.isVisible) {
			dialogMarketDetail.Hide();
			return;
		}
		
		if (dialogMarket.isVisible) {
			dialogMarket.Hide();
			return;
		}
		
		if (questDetailDialog.isVisible) {
			questDetailDialog.Hide();
			return;
		}
		
		if (levelDetailDialog.isVisible) {
			levelDetailDialog.Hide();
			return;
		}
		
		if (Billing.isSupported) {
			Billing.Stop ();
		}

		SoundManager.OpenDialog();
		dialogExit.Show();
	}
	
	public void OnClickExit() {
		SoundManager.PlayClick();
		Application.Quit();	
	}
	
	public void OnClickOptions() {
		unlockClicked = 0;
		SoundManager.OpenDialog();
		dialogConform1.Show();
	}
	
	public void OnClickMarket() {
		SoundManager.OpenMarket();
		dialogMarket.Prepare();
		dialogMarket.Show();
	}
	
	public void OnClickMoney() {
		if(AFServerLib.IS_IAP_ENABLED()==true){
			SoundManager.OpenMarket();
			dialogMoney.Show();
		}
	}
	
	public void GenerateQuest() {
		// The number of open quests is capped at 8 and at the player level. At player level 3,
		// counts 0, 1 and 2 pass the test, so at most 3 quests are open.
		if (quests.Count < 8 && quests.Count < PanelExperience.player_level) {
			int level = generatorLevel.GetCurrentLevel();
			// Level 100 marks a minigame; adding an offset from RND.Range spreads it across the
			// dialogMinigame entries, which OnQuestClick indexes by level minus 100.
			if (level == 100) {
				level = level + RND.Range(0, dialogMinigame.Length - 1);
			}
			// A level that already has a quest makes the method call itself again to draw another
			// level.
			if (quests.ContainsKey(level)) {
				GenerateQuest();
				return;
			}
			SoundManager.PlayQuest();

			Quest quest = new Quest();
			quest.level = level;
			// Random.Range(0, 1000) returns 0 to 999, so side 1 comes up for 501 to 999, 499 out
			// of 1000 draws; at player level 1 the side is always 1.
			quest.side = (playerLevel == 1) ? 1 : ((UnityEngine.Random.Range(0, 1000) > 500) ? 1 : 2);
			quest.accepted = false;
			
			if (quest.level >= 100) {
				quest.isMinigame = true;
			} else {
				quest.subject = generatorSubject.GetCurrentSubject(quest.level);
				quest.face = generatorFace.GetCurrentFace();
				quest.mode = generatorMode.GetCurrentMode(quest.level);
				quest.money = GeneratorMoney.GetMoney(quest.level, quest.mode, quest.side);
				
				string str = String.Empty;
				
				// Each line of the TEXTS/<level> resource starts with a subject number and then
				// the words. The words of the line matching quest.subject become str.
				TextAsset textAsset = (TextAsset)Resources.Load("TEXTS/"+quest.level);
				
				StringReader reader = new StringReader(textAsset.text);
				
				string s = reader.ReadLine();
				while (s != null) {
					string [] ss = s.Split(' ');
					if (ss != null && ss.Length > 0) {
						int index = Convert.ToInt16(ss[0]);
						if (index == quest.subject) {
							str = string.Empty;
							for (int j = 1; j < ss.Length; j++) {
								// The words are joined with a trailing space, so the line "3 find
								// the key" gives "find the key " for subject 3.
								str = str + ss[j] + " ";
							}
							break;
						}
					}
					s = reader.ReadLine();
				}
				
				// The same template is turned into the English text with argument 0 and the
				// Russian text with argument 1.
				quest.text_en = GeneratorText.GetText(quest.face, str, 0);
				quest.text_ru = GeneratorText.GetText(quest.face, str, 1);
			}
			
			quest.time = 60f;
			
			// Each panel holds 4 sprites. While both have room the side is random; otherwise the
			// quest goes to whichever side has room.
			if (questSpritesLeft.Count < 4 && questSpritesRight.Count < 4) {
				quest.panel = RND.TrueFalse() ? 1 : 2;
			} else if (questSpritesLeft.Count < 4) {
				quest.panel = 1;
			} else if (questSpritesRight.Count < 4) {
				quest.panel = 2;
			}
			
			GameObject go;
			if (quest.isMinigame) {
				go = (GameObject)Instantiate(minigameSpritePrefab);
			} else {
				go = (GameObject)Instantiate(questSpritePrefab);
			}
			QuestSprite o = go.GetComponent<QuestSprite>();
			o.Init(this, quest, (quest.panel == 1) ? questPanelLeft : questPanelRight, true);
			quests.Add(quest.level, quest);
			if (quest.panel == 1) {
				questSpritesLeft.Add(o);
			} else {
				questSpritesRight.Add(o);
			}
			
			if (!quest.isMinigame) {
				LevelSprite levelSprite = GetLevelByNo(quest.level);
				levelSprite.SetQuest(quest);
			}
			
			quest.Print();
		}
	}
	
	/// <summary>
	/// Called once a second by InvokeRepeating, and it does nothing while any dialog is open.
	/// </summary>
	public void QuestCycle() {
		if (IsDialogVisible()) {
			return;
		}
		
		foreach (QuestSprite q in questSpritesLeft) {
			Quest quest = q.quest;
			if (quest.time <= 0) {
				SoundManager.PlayQuest();
				// At most one expired quest is removed per tick. The return after the re-index is
				// needed because the list was changed while foreach was still walking it.
				questSpritesLeft.Remove(q);
				quests.Remove(quest.level);
				q.Kill();
				if (!quest.isMinigame) {
					LevelSprite level = GetLevelByNo(quest.level);
					// Unbinds the expired quest from its level so the level no longer shows it.
					level.SetQuest(null);
				}
				int t = 0;
				foreach (QuestSprite q2 in questSpritesLeft) {
					q2.Refresh(t);
					t++;
				}
				return;
			}
		}
		foreach (QuestSprite q in questSpritesRight) {
			Quest quest = q.quest;
			if (quest.time <= 0) {
				SoundManager.PlayQuest();
				questSpritesRight.Remove(q);
				quests.Remove(quest.level);
				q.Kill();
				if (!quest.isMinigame) {
					LevelSprite level = GetLevelByNo(quest.level);
					level.SetQuest(null);
				}
				int t = 0;
				foreach (QuestSprite q2 in questSpritesRight) {
					q2.Refresh(t);
					t++;
				}
				return;
			}
		}
		
		// A new quest is generated only on ticks that removed nothing.
		if (quests.Count < 8 && quests.Count < PanelExperience.player_level) {
			GenerateQuest();
		}
	}
	
	public void SetQuestSolved() {
		// Clears only the dictionary; the sprite lists and level bindings are left as they are.
		quests.Clear();
	}
		
	public int GetQuestsCount(int panel) {
		return (panel == 1) ? questSpritesLeft.Count : questSpritesRight.Count;
	}
	
	public void OnLockedLevelClick(LevelSprite level) {
		SoundManager.PlayError();
		dialogLevelError.Prepare(level.levelNo);
		dialogLevelError.Show();
	}
	
	public void UnlockLevel(int level) {
		levelSprites[level-1].Unlock();
	}

	public void OnLevelClick(LevelSprite level) {
		SoundManager.OpenDialog();
		levelDetailDialog.Prepare(this, level);
		levelDetailDialog.Show();
	}
	
	public LevelSprite GetLevelByNo(int levelNo) {
		// Level numbers start at 1, so level 1 is levelSprites[0].
		return levelSprites[levelNo - 1];
	}
	
	public void OnQuestClick(Quest quest) {
		SoundManager.OpenDialog();
		if (activeLevel != null) {
			activeLevel.DeActivate();
			activeLevel = null;
		}
		// A minigame quest leaves its panel as soon as it is clicked, and the other sprites on
		// that side move up, before its dialog opens.
		if (quest.isMinigame) {
			foreach (QuestSprite q in questSpritesLeft) {
				if (q.quest == quest) {
					questSpritesLeft.Remove(q);
					quests.Remove(quest.level);
					q.Kill();
					int t = 0;
					foreach (QuestSprite q2 in questSpritesLeft) {
						q2.Refresh(t);
						t++;
					}
					break;
				}
			}
			foreach (QuestSprite q in questSpritesRight) {
				if (q.quest == quest) {
					questSpritesRight.Remove(q);
					quests.Remove(quest.level);
					q.Kill();
					int t = 0;
					foreach (QuestSprite q2 in questSpritesRight) {
						q2.Refresh(t);
						t++;
					}
					break;
				}
			}
			
			// Minigame levels start at 100, so level 100 opens dialogMinigame[0].
			Dialog d = dialogMinigame[(quest.level-100)];
			d.Show();
		} else {
			if (quest.accepted) {
				// Only an accepted quest highlights its level; the previous highlight was cleared
				// above.
				activeLevel = GetLevelByNo(quest.level);
				activeLevel.Activate();
			}
	
			questDetailDialog.Show(this, quest);
		}
	}
	
	public void ShowMainHelp() {		
		SoundManager.PlayFairyFinish();
		dialogMainHelp.Show();
	}
	
	/// <summary>
	/// Covers every dialog OnClickHome handles, plus dialogDebug, with the minigame dialogs first.
	/// </summary>
	public bool IsDialogVisible() {
		for (int i = 0; i < dialogMinigame.Length; i++) {
			if (dialogMinigame[i] != null && dialogMinigame[i].isVisible) {
				return true;
			}
		}
		
		if (dialogExit.isVisible) {
			return true;
		}
		
		if (dialogCollections.isVisible) {
			return true;
		}
		
		if (dialogMainHelp.isVisible) {
			return true;
		}
		
		if (dialogLevelError.isVisible) {
			return true;
		}
		
		if (dialogWelcome.isVisible) {
			return true;
		}
		
		if (dialogConform2.isVisible) {
			return true;
		}
		
		if (dialogConform1.isVisible) {
			return true;
		}
		
		if (dialogBonus.isVisible) {
			return true;
		}
		
		if (dialogLevelUp.isVisible) {
			return true;
		}
		
		if (dialogMoney.isVisible) {
			return true;
		}
		
		if (dialogMarketDetail.isVisible) {
			return true;
		}
		
		if (dialogMarket.isVisible) {
			return true;
		}
		
		if (questDetailDialog.isVisible) {
			return true;
		}
		
		if (levelDetailDialog.isVisible) {
			return true;
		}
		
		if (dialogDebug.isVisible) {
			return true;
		}
		
		return false;
	}
	
	public void RefuseQuest(Quest quest) {
		if (activeLevel != null) {
			activeLevel.DeActivate();
			activeLevel = null;
		}
	}

	public void RemoveQuest(Quest quest) {
		// Removes the quest from the dictionary and from the first sprite in each list holding it.
		// Unlike QuestCycle, it does not call Kill or re-index the other sprites.
		if (quest != null) {
			quests.Remove(quest.level);
			
			foreach (QuestSprite qs in questSpritesLeft) {
				if (qs.Contains(quest)) {
					questSpritesLeft.Remove(qs);
					break;
				}
			}
			foreach (QuestSprite qs in questSpritesRight) {
				if (qs.Contains(quest)) {
					questSpritesRight.Remove(qs);
					break;
				}
			}
		}
	}
	
	public void AcceptQuest(Quest quest) {
		// The quest itself is flagged accepted, and every sprite holding it, on either side, is
		// told to show that.
		quest.accepted = true;
		
		foreach (QuestSprite qs in questSpritesLeft) {
			if (qs.Contains(quest)) {
				qs.Accept();
			}
		}
		foreach (QuestSprite qs in questSpritesRight) {
			if (qs.Contains(quest)) {
				qs.Accept();
			}
		}
		
	}
	
	public void PlayQuest(Quest quest) {
		SoundManager.OpenDialog();
		if (activeLevel != null) {
			activeLevel.DeActivate();
			activeLevel = null;
		}
	
		// The quest is bound to its level before the level details open, so the dialog can read
		// it.
		activeLevel = GetLevelByNo(quest.level);
		activeLevel.Activate();
		activeLevel.SetQuest(quest);
		levelDetailDialog.Prepare(this, activeLevel);
		levelDetailDialog.Show();
	}

	public void ShowQuest(Quest quest) {
		if (activeLevel != null) {
			activeLevel.DeActivate();
			activeLevel = null;
		}
		
		activeLevel = GetLevelByNo(quest.level);
		activeLevel.Activate();
	}
	
	public void OnClickConform1Ok() {
		SoundManager.PlayClick();
		dialogConform1.Hide();
		dialogConform2.Show();
	}
	
	public void OnClickConform2Ok() {
		SoundManager.PlayClick();
		Application.LoadLevel("SceneReset");
	}
	
	public void SuccessMiniGame() {
		SoundManager.PlayWin();
		// The short delay lets the win sound start before HideBonus closes the minigame and shows
		// the bonus.
		Invoke("HideBonus", 0.25f);
	}
	
	private void HideBonus() {
		for (int i = 0; i < dialogMinigame.Length; i++) {
			if (dialogMinigame[i] != null && dialogMinigame[i].isVisible) {
				dialogMinigame[i].Hide();
			}
		}
		
		System.Random random = new System.Random();
		// Next(1, 8) returns 1 to 7, so c is always in range and the bonus dialog opens with that
		// value and 3.
		int c = random.Next(1, 8);
		if (c >= 1 && c <= 7) {
			dialogBonus.Prepare(c, 3);
			dialogBonus.Show();
		}		
	}
	
	void OnDestroy() {
		// Quests are written 1-based, left panel first and then right, in the form Start reads
		// back.
		PlayerPrefs.SetInt("QUEST_COUNT", quests.Count);
		int index = 1;
		foreach (QuestSprite qs in questSpritesLeft) {
			Quest quest = qs.GetQuest();
			
			PlayerPrefs.SetInt("QUEST_LEVEL_"+index, quest.level);
			PlayerPrefs.SetInt("QUEST_SUBJECT_"+index, quest.subject);
			PlayerPrefs.SetInt("QUEST_FACE_"+index, quest.face);
			PlayerPrefs.SetInt("QUEST_MODE_"+index, quest.mode);
			PlayerPrefs.SetInt("QUEST_SIDE_"+index, quest.side);
			PlayerPrefs.SetInt("QUEST_MONEY_"+index, quest.money);
			PlayerPrefs.SetInt("QUEST_PANEL_"+index, quest.panel);
			PlayerPrefs.SetInt("QUEST_ACCEPTED_"+index, quest.accepted ? 1 : 0);
			PlayerPrefs.SetString("QUEST_TEXT_EN_"+index, quest.text_en);
			PlayerPrefs.SetString("QUEST_TEXT_RU_"+index, quest.text_ru);
			PlayerPrefs.SetFloat("QUEST_TIME_"+index, quest.time);
			PlayerPrefs.SetInt("IS_MINIGAME_"+index, quest.isMinigame ? 1 : 0);
			
			index++;
		}
		foreach (QuestSprite qs in questSpritesRight) {
			Quest quest = qs.GetQuest();
			
			PlayerPrefs.SetInt("QUEST_LEVEL_"+index, quest.level);
			PlayerPrefs.SetInt("QUEST_SUBJECT_"+index, quest.subject);
			PlayerPrefs.SetInt("QUEST_FACE_"+index, quest.face);
			PlayerPrefs.SetInt("QUEST_MODE_"+index, quest.mode);
			PlayerPrefs.SetInt("QUEST_SIDE_"+index, quest.side);
			PlayerPrefs.SetInt("QUEST_MONEY_"+index, quest.money);
			PlayerPrefs.SetInt("QUEST_PANEL_"+index, quest.panel);
			PlayerPrefs.SetInt("QUEST_ACCEPTED_"+index, quest.accepted ? 1 : 0);
			PlayerPrefs.SetString("QUEST_TEXT_EN_"+index, quest.text_en);
			PlayerPrefs.SetString("QUEST_TEXT_RU_"+index, quest.text_ru);
			PlayerPrefs.SetFloat("QUEST_TIME_"+index, quest.time);
			PlayerPrefs.SetInt("IS_MINIGAME_"+index, quest.isMinigame ? 1 : 0);
			
			index++;
		}
		
		PlayerPrefs.Save();
	}
	
	public void OnClickFeedback() {
		SoundManager.PlayClick();
		
		dialogConform1.Hide();
		// Builds a support email body from device model, type, operating system and system
		// language.
		string content = "---------------------------------\n"+
			"Please let us know what's wrong and we'll get back to you as soon as we can.\n"+
			"---------------------------------\n"+
			"Device Information\n"+
			"Hidden Objects Mystical Order v" + 1.6f + "\n"+
			"Device: " + SystemInfo.deviceModel + " " + SystemInfo.deviceType + "\n"+
			"OS Version: " + SystemInfo.operatingSystem + "\n"+
			"Language: " + Application.systemLanguage.ToString() + "\n"+
			"========================\n\n";

		// Opens the device email app through an Android Java plugin, so this works only on
		// Android.
		AndroidJavaClass jc = new AndroidJavaClass("com.brinerel.unitymessaging.UnityMessaging");
		jc.CallStatic<bool>("openEmailApp", "Hidden Objects Mystical Order game issue", content, "support@game.example");
	}

	// for some reason units escape doesnt use essp
	private string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
