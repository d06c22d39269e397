/*
 * Two button handlers that load, by name, the scene SceneTest or SceneMain.
 */
using UnityEngine;

public class SceneTest : MonoBehaviour
{
		public void OnClickForward ()
		{
				Application.LoadLevel ("SceneTest");
		}

		public void OnClickBack ()
		{
				Application.LoadLevel ("SceneMain");
		}
}
