/*
 * Keeps one instance alive across scene loads and destroys a later duplicate's component and
 * GameObject in Awake.
 */
using UnityEngine;

public class LightDirectionForShadow : MonoBehaviour
{
	public static LightDirectionForShadow instance;
	void Awake()
	{
		MyDebug.log("Awake _ LightDirectionForShadow.cs ");
		if (instance != null)
		{
			if (instance != this)
			{
				Destroy(this);
				DestroyImmediate(this.gameObject);
			}
		}
		else
		{
			DontDestroyOnLoad(this.gameObject);
			DontDestroyOnLoad(this);
			instance = this;
		}
	}

}
