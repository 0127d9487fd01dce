/*
 * Makes the attached Image fully opaque in Awake, then waits about one second. It then lowers
 * alpha by one per second until it reaches zero and deactivates the GameObject.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeOutOnAwake : MonoBehaviour 
{

	public Image fadeImage;
	Color c;

	void Awake () 
	{
		fadeImage = GetComponent<Image>();

		c = fadeImage.color;
		c.a = 1;

		fadeImage.color = c;
	}
	
	IEnumerator Start () 
	{
		float t = 0;
		while(true)
		{
			t += Time.deltaTime;
			yield return 0;
			if(t > 1f)
			{
				break;
			}
		}
		while(true)
		{
			c = fadeImage.color;
			c.a -= Time.deltaTime * 1f;
			fadeImage.color = c;
			
			if(c.a < 0f)
			{
				c.a = 0;
				fadeImage.color = c;
				break;
			}
			yield return 0;
		} 
		MyDebug.log("*__FADE_ENDED__*");

		gameObject.SetActive(false);
	}
}
