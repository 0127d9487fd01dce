/*
 * Cycles through cameraList on each left mouse button release, disabling the current entry and
 * enabling the next, and wraps around to index 0.
 */
using UnityEngine;

public class CameraSwitcher : MonoBehaviour 
{
	public GameObject[] cameraList;
	private int activeIndex;

	void Start () 
	{
	
	}
	void Update () 
	{
		if (Input.GetMouseButtonUp(0))
		{
			cameraList[activeIndex].SetActive (false);

			activeIndex++;
			if (activeIndex >= cameraList.Length)
			{
				activeIndex = 0;
			}

			cameraList[activeIndex].SetActive (true);
		}
	}
}
