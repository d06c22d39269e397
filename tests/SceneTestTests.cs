/*
 * Checks the helper components of SceneMain and SceneTest one at a time (toast, fader, progress
 * bar, top shelf, vertical scroll view, touchable and flashing buttons, activator, rotating
 * sprite, scene buttons and texture loader) by advancing time with wait and reading transforms,
 * colours and the loaded scene name. Some tests build a bare GameObject while inactive, fill in
 * its fields and only then activate it, so the component starts with those fields already set.
 */
using UnityEngine;
using Xunit;

public class SceneTestTests : GameTest
{
	[Fact]
	public void ToastShowsPlacedFadesInHidesAndIsDestroyed()
	{
		StartMain();
		// The toast has no parent, so its local position is also its world position.
		Toast.Show(Object("PanelMoney"), "Hello", new Vector3(10, 20, 0));
		GameObject toast = Object("ToastSprite(Clone)");
		Assert.Null(toast.transform.parent);
		Assert.Equal(new Vector3(1034, 1170, 0), toast.transform.localPosition);
		Assert.Equal("Hello", toast.GetComponent<ToastSprite>().textSprite.text);
		// It starts fully transparent, is opaque by 0.32 s, is transparent again by 2.82 s yet
		// still exists, and is destroyed by 3.07 s.
		Run("wait 0.02");
		Assert.Equal(0f, toast.GetComponent<ToastSprite>().sprite.color.a);
		Assert.Equal(0f, toast.GetComponent<ToastSprite>().textSprite.color.a);
		Run("wait 0.3");
		Assert.Equal(1f, toast.GetComponent<ToastSprite>().sprite.color.a);
		Assert.Equal(1f, toast.GetComponent<ToastSprite>().textSprite.color.a);
		Run("wait 2.5");
		Assert.Equal(0f, toast.GetComponent<ToastSprite>().sprite.color.a);
		Assert.NotNull(Object("ToastSprite(Clone)"));
		Run("wait 0.25");
		Assert.Null(Object("ToastSprite(Clone)"));
	}

	[Fact]
	public void FaderFadesOutHidesAndFadesInBeforeLoadingTheScene()
	{
		StartMain();
		tk2dSprite fader = Get<tk2dSprite>("Fader");
		Assert.Equal(1f, fader.color.a);
		// The fader starts opaque, is near half alpha at 0.5 s, and is inactive by 2.02 s.
		Run("wait 0.5");
		Assert.InRange(fader.color.a, 0.4f, 0.6f);
		Run("wait 1.52");
		Assert.False(fader.gameObject.activeSelf);
		// Activate turns the fader back on and fades it in: at 0.96 s the scene has not changed
		// and alpha is above 0.9, and by 1.02 s SceneTest is loaded.
		DestroyWithAlpha.Activate("SceneTest");
		Assert.True(fader.gameObject.activeSelf);
		Run("wait 0.96");
		Assert.Equal("SceneMain", Application.loadedLevelName);
		Assert.True(fader.color.a > 0.9f);
		Run("wait 0.06");
		Assert.Equal("SceneTest", Application.loadedLevelName);
	}

	[Fact]
	public void FaderActivateReachesTheNewestAfterAnOlderOneIsDestroyed()
	{
		StartMain();
		GameObject newer = new GameObject("Fader2");
		newer.AddComponent<tk2dSprite>();
		newer.AddComponent<DestroyWithAlpha>();
		// Activate is static, so it has to reach a live instance: destroying the first fader does
		// not stop Fader2 from loading the scene.
		UnityEngine.Object.Destroy(Object("Fader"));
		Run("wait 0.1");
		DestroyWithAlpha.Activate("SceneTest");
		Run("wait 1.1");
		Assert.Equal("SceneTest", Application.loadedLevelName);
	}

	[Fact]
	public void ProgressorEasesToItsShareOfMaxOrJumps()
	{
		GameObject go = new GameObject("Progress");
		go.SetActive(false);
		Progressor progressor = go.AddComponent<Progressor>();
		// Fields are set while the object is inactive so the Progressor starts with its bar and
		// Max in place.
		progressor.Max = 200;
		progressor.progressor2 = go.AddComponent<tk2dSlicedSprite>();
		progressor.progressor2.dimensions = new Vector2(200, 20);
		go.SetActive(true);
		// The target is 1/3 of Max 200, about 66.7; the width eases there from 200, lying in
		// 100..199 at 0.1 s and in 66..67 by 4 s.
		progressor.SetProgress(1, 3);
		Run("wait 0.1");
		Assert.InRange(progressor.progressor2.dimensions.x, 100, 199);
		Run("wait 4");
		Assert.InRange(progressor.progressor2.dimensions.x, 66, 67);
		// With delayMode off, 30 of 60 sets the width to 100 at once and keeps the height at 20.
		progressor.delayMode = false;
		progressor.SetProgress(30f, 60f);
		Assert.Equal(new Vector2(100, 20), progressor.progressor2.dimensions);
	}

	[Fact]
	public void TopShelfTapTogglesDragClampsAndReleaseDecides()
	{
		Program.Start("SceneTest");
		Transform shelf = Object("TopShelf").transform;
		// A tap on the closed shelf opens it to y of about 932.
		Run("wait 0.1", "down 1024 1100", "up 1024 1100", "wait 1");
		Assert.True(shelf.GetComponent<TopShelf>().IsOpened());
		Assert.InRange(shelf.localPosition.y, 931, 933);
		// A 300 px drag up would reach about 1232, but the shelf stops near 1098; released there,
		// it closes.
		Run("down 1024 950", "move 1024 1250", "wait 1");
		Assert.InRange(shelf.localPosition.y, 1097, 1099);
		Run("up 1024 1250", "wait 1");
		Assert.False(shelf.GetComponent<TopShelf>().IsOpened());
		// Down and up 60 px apart do not count as a tap, so the shelf stays closed.
		Run("wait 1", "down 1024 1100", "up 1024 1160");
		Assert.False(shelf.GetComponent<TopShelf>().IsOpened());
		Run("wait 1", "down 1024 1000", "move 1024 850", "up 1024 850", "wait 1");
		// Touches come from Input.touches: one that begins at y 200 and moves to 1000 leaves the
		// shelf at the opened height again.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(1024, 200) } };
		Run("wait 0.02");
		Input.touches[0] = new Touch { phase = TouchPhase.Moved, position = new Vector2(1024, 1000) };
		Run("wait 1");
		Assert.InRange(shelf.localPosition.y, 931, 933);
	}

	[Fact]
	public void VerticalScrollDragsFlingsClampsAndSpringsBack()
	{
		Program.Start("SceneTest");
		WidgetVerticalScrollView list = Get<WidgetVerticalScrollView>("ScrollView");
		Transform content = list.content;
		// The content follows the finger one to one, then springs back into its bounds after
		// release.
		Run("wait 0.1", "down 300 500", "move 300 300");
		Assert.Equal(-200, content.localPosition.y, 1);
		Run("up 300 300", "wait 1");
		Assert.InRange(content.localPosition.y, -1, 0);
		// A 100 px swipe flings the content past 400 in a second, and it settles at the 1000
		// limit.
		Run("down 300 500", "move 300 600", "up 300 600", "wait 1");
		Assert.True(content.localPosition.y > 400);
		Run("wait 10");
		Assert.InRange(content.localPosition.y, 999, 1000);
		// Init with 0..500 pulls the content back to 0; ScrollToMax and ScrollToMin jump to the
		// ends at once.
		list.Init(0, 500);
		Run("wait 1");
		Assert.Equal(0, content.localPosition.y);
		list.ScrollToMax();
		Assert.Equal(500, content.localPosition.y);
		list.ScrollToMin();
		Assert.Equal(0, content.localPosition.y);
		GameObject view = new GameObject("List");
		view.SetActive(false);
		WidgetVerticalScrollView other = view.AddComponent<WidgetVerticalScrollView>();
		other.content = new GameObject("Items").transform;
		other.content.localPosition = new Vector3(0, 300, 0);
		other.maxY = 1000;
		// On activation, a position already within 0..1000 is kept.
		view.SetActive(true);
		Run("wait 1");
		Assert.Equal(300, other.content.localPosition.y);
	}

	[Fact]
	public void TouchableButtonMovesByOffsetWhilePressed()
	{
		Program.Start("SceneTest");
		Transform button = Object("TouchableButton").transform;
		// A press away from the button leaves it at 300; a press on it moves it down by 10 until
		// release, which restores it wherever the finger lifts.
		Run("wait 0.1", "down 100 100");
		Assert.Equal(300, button.localPosition.y);
		Run("up 100 100", "down 700 300");
		Assert.Equal(290, button.localPosition.y);
		Run("up 650 500");
		Assert.Equal(300, button.localPosition.y);
	}

	[Fact]
	public void ButtonTestFlashesYellowBackToWhite()
	{
		Program.Start("SceneTest");
		tk2dSprite sprite = Get<tk2dSprite>("ButtonTest");
		// After a click, the blue channel climbs from yellow back toward white: about half at 0.5
		// s. A second click drops it near 0 again, and a second later the sprite is white.
		Run("send ButtonTest OnClick", "wait 0.5");
		Assert.InRange(sprite.color.b, 0.4f, 0.6f);
		Run("wait 0.6", "send ButtonTest OnClick");
		Assert.InRange(sprite.color.b, 0f, 0.05f);
		Run("wait 1");
		Assert.Equal(Color.white, sprite.color);
	}

	[Fact]
	public void ActivatorActivatesItsObjectsAfterItsTime()
	{
		Program.Start("SceneTest");
		// The activated objects switch on between 0.9 and 1.1 s.
		Run("wait 0.9");
		Assert.False(Object("Activated1").activeSelf);
		Run("wait 0.2");
		Assert.True(Object("Activated1").activeSelf && Object("Activated2").activeSelf);
	}

	[Fact]
	public void SixternSpriteTurnsAQuarterEitherWayAgainAndAgain()
	{
		Program.Start("SceneTest");
		Transform sprite = Object("SixternSprite").transform;
		float first = 0, last = 0;
		int turns = 0;
		// Sampled every 0.5 s for 60 s, only multiples of 90 count as a turn, which skips frames
		// caught mid-rotation; each counted change must be exactly 90 from the last.
		for (int i = 1; i <= 120; i++) {
			Run("wait 0.5");
			float z = sprite.eulerAngles.z;
			if (z % 90 == 0 && z != last) {
				Assert.Equal(90, System.Math.Abs(z - last));
				first = turns++ == 0 ? i * 0.5f : first;
				last = z;
			}
		}
		// The first turn comes between 6 and 26.5 s, and there are 2 to 10 turns in all.
		Assert.InRange(first, 6, 26.5f);
		Assert.InRange(turns, 2, 10);
	}

	[Fact]
	public void SceneTestButtonsReloadItOrGoToMain()
	{
		Program.Start("SceneTest");
		GameObject button = Object("ButtonTest");
		// Forward reloads SceneTest: the old ButtonTest is gone and a new one exists.
		Run("send SceneTest OnClickForward");
		Assert.Equal("SceneTest", Application.loadedLevelName);
		Assert.DoesNotContain(button, PlayerLoop.objects);
		Assert.NotNull(Object("ButtonTest"));
		Run("send SceneTest OnClickBack");
		Assert.Equal("SceneMain", Application.loadedLevelName);
		Assert.NotNull(Object("GameController"));
	}

	[Fact]
	public void TextureLoaderPutsThePngIntoEveryMaterial()
	{
		Program.Start("SceneTest");
		Run("wait 0.1");
		// Every material's texture is 160 px wide once the PNG is loaded.
		foreach (Material material in Get<TextureLoader>("TextureLoader").data.materials)
			Assert.Equal(160, material.mainTexture.width);
	}
}
