using UnityEngine;

/// <summary>
/// One level on the map, inside the content of a WidgetHorizontalScrollView.
/// </summary>
public class LevelSprite : MonoBehaviour {
	public int levelNo;
	public tk2dSprite sprite;
	public GameObject lockSprite;
	public GameObject questMarker;
	public GameObject highlight;
	public Vector2 size = new Vector2(250, 250);

	private static Color colorPressed = new Color(0.7f, 0.7f, 0.7f, 1);

	private GameController controller;
	private bool locked;
	private Quest quest;

	/// <summary>
	/// Locked unless levelNo is within OPENED_LEVELS_COUNT, or QA.UNLOCK_ALL is set.
	/// </summary>
	public void Init(GameController controller) {
		this.controller = controller;
		locked = !(levelNo <= PlayerPrefs.GetInt("OPENED_LEVELS_COUNT", 1) || QA.UNLOCK_ALL);
		lockSprite.SetActive(locked);
	}

	public void Unlock() {
		locked = false;
		lockSprite.SetActive(false);
		if (PlayerPrefs.GetInt("OPENED_LEVELS_COUNT", 1) < levelNo) {
			PlayerPrefs.SetInt("OPENED_LEVELS_COUNT", levelNo);
		}
	}

	public void SetQuest(Quest quest) {
		this.quest = quest;
		questMarker.SetActive(quest != null);
	}

	public void Activate() {
		highlight.SetActive(true);
	}

	public void DeActivate() {
		highlight.SetActive(false);
	}

	/// <summary>
	/// The point is relative to the screen centre, as the scroll view passes it; the level's box
	/// lies around its local position plus its content's.
	/// </summary>
	public bool Contains(Vector2 point) {
		Vector3 center = transform.localPosition + transform.parent.localPosition;
		return Mathf.Abs(point.x - center.x) <= size.x / 2 && Mathf.Abs(point.y - center.y) <= size.y / 2;
	}

	public void OnTouchDown() {
		sprite.color = colorPressed;
	}

	public void OnTouchUp() {
		sprite.color = Color.white;
	}

	public void OnClick() {
		if (locked) {
			controller.OnLockedLevelClick(this);
		} else {
			controller.OnLevelClick(this);
		}
	}
}
