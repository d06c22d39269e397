/*
 * `OnClick` plays a one-second TweenColor on this object from yellow to white; `Click2` does
 * nothing.
 */
using UnityEngine;

public class ButtonTest : MonoBehaviour
{
		public void OnClick ()
		{

				TweenColor tween = TweenColor.Create (gameObject);
				tween.fromColor = Color.yellow;
				tween.toColor = Color.white;
				tween.duration = 1.0f;
				tween.Play ();

		}

		public void Click2 ()
		{

		}

}
