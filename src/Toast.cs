/*
 * Global entry point for toasts: Awake registers the scene's Toast as instance and publishes
 * destructTime as DURATION. Show does nothing while no instance exists.
 */
using UnityEngine;

public class Toast : MonoBehaviour
{
	public GameObject prefab;
	
    public static Toast instance = null;
    public static float DURATION;
    
    public float destructTime = 3;

    void Awake()
    {
        instance = this;
        DURATION = destructTime;
    }

    public static void Show(GameObject parent, string text, Vector3 position)
    {
        if (instance != null)
        {
            instance.Show_(parent, text, position);
        }
    }

    private void Show_(GameObject parent, string text, Vector3 position)
    {
        // The toast is placed relative to parent and then detached, so it keeps that world
        // position but no longer moves with or dies with the parent.
        GameObject prf = (GameObject)Instantiate(prefab);
        prf.transform.parent = parent.transform;
        prf.transform.localPosition = position;
        prf.transform.parent = null;

        ToastSprite spr = prf.GetComponent<ToastSprite>();
        spr.textSprite.text = text;
        spr.textSprite.Commit();
		// A destructTime of 0 or less leaves the toast on screen with no scheduled removal.
		if (destructTime > 0)
        	spr.Kill(destructTime);
    }
}
