/*
 * Shows one quest card: it loads the subject sprite, fits it to the card, and places the card in
 * its panel's column. The card then runs a 0.1 s timer that counts down quest.time and drives the
 * progress bar. When the remaining time drops below 40, the quest is auto-accepted and its arrow
 * fades. Refresh re-slots the card when others leave. Kill slides the card out sideways and
 * destroys it.
 */
using UnityEngine;

public class QuestSprite : MonoBehaviour
{
	public tk2dSprite spriteObject;
	public tk2dSprite spriteObjectShadow;
	public tk2dSprite spriteObjectExample;
	public tk2dTextMesh textPrize;
	public tk2dTextMesh textPrizeShadow;
	public Progressor progressor;
	
	private GameController controller;
	public Quest quest;
	
	public GameObject arrowLeft;
	public GameObject arrowRight;
	
	public Quest GetQuest()
	{
		return quest;
	}
	
	public void Init(GameController controller, Quest quest, Transform parent, bool animated)
	{
		this.controller = controller;
		this.quest = quest;
		
		if (quest.isMinigame) {
			// Minigame quests use a sprite named by the level number minus 100, for example level
			// 103 shows sprite "3".
			spriteObject.SetSprite("" + (quest.level - 100));
		} else {
			Utils.Load(spriteObject, "Level_" + quest.level + "/Original/" + quest.subject );
			Utils.Load(spriteObjectShadow, "Level_" + quest.level + "/Original/" + quest.subject );
			Utils.Load(spriteObjectExample, "Level_" + quest.level + "/Original/" + quest.subject );
			Bounds bnds = spriteObject.GetUntrimmedBounds();
			// Fits the sprite into an 80×80 box without enlarging it: bounds of 160×40 give
			// min(0.5, 2, 1) = 0.5.
			float scale = Mathf.Min(Mathf.Min(80 / bnds.size.x, 80 / bnds.size.y), 1);
			
			spriteObject.scale = new Vector3(scale, scale, scale);
			spriteObjectShadow.scale = new Vector3(scale, scale, scale);
			spriteObjectExample.scale = new Vector3(scale, scale, scale);
		}
		
		
		transform.parent = parent;
		
		// Panel 2 sits at x 9; every other panel value sits at x -9.
		float intendedX = -9;
		if (quest.panel == 2)
			intendedX = 9;
		
		if (animated) {
			transform.localPosition = new Vector3(intendedX, -625, -10);
			
			TweenPosition tween = gameObject.GetComponent<TweenPosition>();
			if (tween == null)
				tween = gameObject.AddComponent<TweenPosition>();
			
			tween.Reset();
			tween.duration = 0.4f;
			tween.method = UITweener.Method.EaseIn;
			tween.from = transform.localPosition;
			// Cards stack 215 units apart downward from y 320, indexed by the controller's count
			// for this panel; a count of 2 gives y -110. Animated cards rise from y -625.
			tween.to = new Vector3(intendedX, 320 - controller.GetQuestsCount(quest.panel) * 215, -10);
			tween.Play(true);
		} else {
			transform.localPosition = new Vector3(intendedX, 320 - controller.GetQuestsCount(quest.panel) * 215, -10);
		}
		
		spriteObject.gameObject.SetActive(true);
		if (spriteObjectShadow != null)
			spriteObjectShadow.gameObject.SetActive(true);
		
		if (spriteObjectExample != null)
			spriteObjectExample.gameObject.SetActive(false);
		
		if (!quest.isMinigame) {
			textPrize.text = "$" + quest.money;
			textPrizeShadow.text = "$" + quest.money;
		}
	
		// Both meshes are committed even for minigames, whose prize text is left as it was.
		textPrize.Commit();
		textPrizeShadow.Commit();
		
		// An unaccepted card keeps only the arrow on its panel's side: left for panel 1, right
		// otherwise.
		if (quest.accepted) {
			arrowLeft.SetActive(false);
			arrowRight.SetActive(false);
		} else if (quest.panel == 1) {
			arrowRight.SetActive(false);
		} else {
			arrowLeft.SetActive(false);
		}
		
		InvokeRepeating("UpdateTime", 0, 0.1f);
	}
	
	public void Accept()
	{
		arrowLeft.SetActive(false);
		arrowRight.SetActive(false);
	}
	
	public void Refresh(int index)
	{
		TweenPosition tween = gameObject.GetComponent<TweenPosition>();
		if (tween == null)
			tween = gameObject.AddComponent<TweenPosition>();
		
		tween.Reset();
		tween.duration = 0.4f;
		tween.method = UITweener.Method.EaseIn;
		tween.from = transform.localPosition;
		tween.to = new Vector3(quest.panel == 1 ? -9 : 9, 320 - index * 215, -10);
		tween.Play(true);
			
	}
	
	private void UpdateTime()
	{
		// The countdown pauses while a dialog is open.
		if(controller.IsDialogVisible()) return;
		
		// Setting accepted first means the fade and the delayed Accept run only once per quest.
		if (!quest.accepted && quest.time < 40) {
			quest.accepted = true;
			TweenAlpha a = null;
			if (quest.panel == 1) {
				a = TweenAlpha.Create(arrowLeft.gameObject);
				
			} else {
				a = TweenAlpha.Create(arrowRight.gameObject);
			
			}
			a.fromAlpha = 1;
			a.toAlpha = 0;
			a.duration = 1;
			a.Play();
			
			Invoke("Accept", 2);
		}
		
		// Time drops 0.1 per 0.1 s tick, in step with real time. The repeat is cancelled once time
		// is no longer positive.
		if (quest.time > 0)
			quest.time -= 0.1f;
		else
            CancelInvoke("UpdateTime");
		
		// The bar shows the remaining time out of 60, so 30 fills half the bar.
		if (quest.time >= 0)
			progressor.SetProgress(quest.time, 60);
	}
	
	public bool Contains(Quest q)
	{
		return quest == q;
	}
	
	public void OnClick()
	{
		controller.OnQuestClick(quest);
	}
	
	/// <summary>
	/// The timer is stopped before the slide so a dying card no longer changes its quest. The card
	/// moves 500 units outward, to the left for panel 1, over 0.4 s and is destroyed after 1 s.
	/// </summary>
	public void Kill()
	{
		CancelInvoke("UpdateTime");
		
		TweenPosition tween = gameObject.GetComponent<TweenPosition>();
		if (tween == null)
			tween = gameObject.AddComponent<TweenPosition>();
		
		tween.Reset();
		tween.duration = 0.4f;
		tween.method = UITweener.Method.EaseIn;
		
		tween.from = transform.localPosition;
		Vector3 end = transform.localPosition;
		if(quest.panel == 1) 
			end.x  -= 50 * 10;
		else
			end.x  += 50 * 10;
		
		tween.to = end;
		tween.Play(true);
		Destroy(gameObject, 1);
	}
}
