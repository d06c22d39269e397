/*
 * Fades a toast's background sprite and text in over 0.25 s on Start. Kill fades them out and then
 * destroys the object.
 */
using UnityEngine;

public class ToastSprite : MonoBehaviour
{
    public tk2dTextMesh textSprite;
    public tk2dSprite sprite;
	
    void Start()
    {
		TweenAlpha twnSprite = TweenAlpha.Create(sprite.gameObject);
		twnSprite.fromAlpha = 0f;
		twnSprite.toAlpha = 1.0f;
		twnSprite.duration = 0.25f;
		twnSprite.Play();
		
		TweenAlphaText twnTextSprite = TweenAlphaText.Create(textSprite.gameObject);
		twnTextSprite.fromAlpha = 0f;
		twnTextSprite.toAlpha = 1.0f;
		twnTextSprite.duration = 0.25f;
		twnTextSprite.Play();
    }
	
	public void Hide()
	{
		TweenAlpha twnSprite = TweenAlpha.Create(sprite.gameObject);
		twnSprite.fromAlpha = 1.0f;
		twnSprite.toAlpha = 0f;
		twnSprite.duration = 0.25f;
		twnSprite.Play();
		
		TweenAlphaText twnTextSprite = TweenAlphaText.Create(textSprite.gameObject);
		twnTextSprite.fromAlpha = 1.0f;
		twnTextSprite.toAlpha = 0f;
		twnTextSprite.duration = 0.25f;
		twnTextSprite.Play();
	}
    
    /// <summary>
    /// The fade-out starts 0.5 s before destruction and lasts 0.25 s: with time 3, it fades from
    /// 2.5 s to 2.75 s, and the object is destroyed at 3 s.
    /// </summary>
    public void Kill(float time)
    {
        Invoke("Hide", time - 0.5f);
        Destroy(gameObject, time);
    }
}
