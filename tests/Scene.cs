using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in an empty world and builds its objects the way a scene would: inactive, with
// the fields set, then activated.
public abstract class Scene
{
	protected Scene ()
	{
		Engine.Reset();
	}

	protected static T Make<T> (Action<T> wire = null, string name = null) where T : MonoBehaviour
	{
		var obj = new GameObject(name ?? typeof(T).Name);
		obj.SetActive(false);
		var component = obj.AddComponent<T>();
		if (wire != null)
			wire(component);
		obj.SetActive(true);
		return component;
	}

	protected static GameObject Obj (string name = "obj", bool active = true, string tag = "Untagged")
	{
		var obj = new GameObject(name) { tag = tag };
		obj.SetActive(active);
		return obj;
	}

	protected static GameObject Animated (string name = "animated")
	{
		var obj = Obj(name);
		obj.AddComponent<Animation>();
		return obj;
	}

	protected static UILabel Label ()
	{
		return Make<UILabel>();
	}

	protected static void Click (Component button)
	{
		button.SendMessage("OnClick");
	}

	protected static int Pref (string key)
	{
		return PlayerPrefs.GetInt(key);
	}
}
