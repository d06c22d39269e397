using UnityEngine;

/// <summary>
/// Shows one quest; its four buttons hide it and hand the quest back to the controller.
/// </summary>
public class DialogQuestDetails : Dialog {
	public tk2dTextMesh text;
	public tk2dTextMesh money;

	private GameController controller;
	private Quest quest;

	public void Show(GameController controller, Quest quest) {
		this.controller = controller;
		this.quest = quest;
		string language = PlayerPrefs.GetString("current_language", Application.systemLanguage.ToString().ToLower());
		text.text = language == "russian" ? quest.text_ru : quest.text_en;
		text.Commit();
		money.text = "$" + quest.money;
		money.Commit();
		Show();
	}

	public void OnClickAccept() {
		Hide();
		controller.AcceptQuest(quest);
	}

	public void OnClickRefuse() {
		Hide();
		controller.RefuseQuest(quest);
	}

	public void OnClickPlay() {
		Hide();
		controller.PlayQuest(quest);
	}

	public void OnClickShow() {
		Hide();
		controller.ShowQuest(quest);
	}
}
