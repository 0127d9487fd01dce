using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Caches model definitions under this object and loads missing ones from Resources on demand.
/// </summary>
public class AllModelDefinations : MonoBehaviour 
{
	
	public List<ModelDefination> cachedModelDefinations = new List<ModelDefination>(40);

	public ModelDefination deRefrencedDefination; // a defination of one model, just as an example of how te images have been changed;

	private WWW www;

	public static AllModelDefinations amd;

	public void Awake () 
	{
		Debug.Log("AllModelDefinations:Awake:Start");

		// A later duplicate destroys itself and its object, so only the first instance survives
		// scene loads.
		if(amd)
		{
			if(amd != this)
			{
				Destroy(this);
				DestroyImmediate(this.gameObject);
			}
			else
			{

			}
		}
		else
		{
			// Passing the component keeps its object across loads.
			DontDestroyOnLoad(this);
			amd = this;
		}
		Debug.Log("AllModelDefinations:Awake:Ends");
	}

	private ModelDefination loadModelDefination(string modelName)
	{
		MyDebug.log("Instantiating :: " + modelName);
		MyDebug.log("Finding Prefab ::PlayerDefinations/" + modelName);
		// Instantiate fails if no prefab exists at PlayerDefinations/ plus the name.
		GameObject go1 = Instantiate(Resources.Load<GameObject>("PlayerDefinations/" + modelName));
		go1.transform.parent = transform;
		cachedModelDefinations.Add(go1.GetComponent<ModelDefination>());
		return go1.GetComponent<ModelDefination>();
	}

	public ModelDefination getModelDefination(string modelName)
	{
		foreach(ModelDefination defination in cachedModelDefinations)
		{
			// Matches the model name itself, or the name of a clone instantiated from it.
			if(defination.name == modelName || defination.name == modelName + "(Clone)")
			{
				return defination;
			}
		}

		//not found, so  
		return loadModelDefination(modelName);
	}
	
	public void deRefrenceAllDefinations()
	{
		foreach(ModelDefination defination in cachedModelDefinations)
		{
			
		}
	}
}
