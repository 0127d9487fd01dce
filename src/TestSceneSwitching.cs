/*
 * Draws a button, kept across scene loads, that loads the next scene name in allScenes and wraps
 * to the first after the last, so the first press loads allScenes[1].
 */
using UnityEngine;

public class TestSceneSwitching : MonoBehaviour {

    public string[] allScenes;
	public int i;
	void Awake (){
		DontDestroyOnLoad(this);
	}
	void Start () {
		i = 0;
	}
	
	void Update () {
	}
    void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, Screen.width/4, Screen.width / 10), "GoTo Next"))
        {
            i += 1;
            if(i>=allScenes.Length)
            {
                i = 0;
            }
            Application.LoadLevel(allScenes[i]);
        }
    }
}
