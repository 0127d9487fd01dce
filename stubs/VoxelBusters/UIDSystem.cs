// Stand-in for VoxelBusters.RuntimeSerialization.UIDSystem: the component that gives its GameObject
// and each component on it the id RSManager saves and finds them by.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VoxelBusters.RuntimeSerialization
{
	public class UIDSystem : MonoBehaviour
	{
		// Private, so Instantiate does not copy a prefab's ids to its clones.
		string gameObjectUID;
		Dictionary<Component, string> componentUIDs = new Dictionary<Component, string>();

		public void SetGameObjectUID(string uid)
		{
			gameObjectUID = uid;
		}

		public void Set(Component component, string uid)
		{
			componentUIDs[component] = uid;
		}

		// Unless set, the path of names from the root, e.g. "MatchMakingData/OverManager1stInning".
		internal string getGameObjectUID()
		{
			if (gameObjectUID != null) return gameObjectUID;
			string path = name;
			for (Transform p = transform.parent; p != null; p = p.parent) path = p.name + "/" + path;
			return path;
		}

		// Unless set, the object's id and the component's place on it, e.g. "MatchMakingData#2".
		internal string getUID(Component component)
		{
			string uid;
			if (componentUIDs.TryGetValue(component, out uid)) return uid;
			return getGameObjectUID() + "#" + Array.IndexOf(GetComponents<Component>(), component);
		}
	}
}
