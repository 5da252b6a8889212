// Stand-in plumbing shared by the plug-in stand-ins: as on a device, a plug-in answers on a manager
// object of its own, a frame after the call. The object is made in the scene on first use and
// holds the plug-in's session, so an engine reset starts the plug-in afresh.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PluginManager : MonoBehaviour
{
	List<KeyValuePair<int, Action>> answers = new List<KeyValuePair<int, Action>>();

	public static T get<T>() where T : PluginManager
	{
		GameObject managerObject = GameObject.Find(typeof(T).Name);
		if (managerObject == null)
			return new GameObject(typeof(T).Name).AddComponent<T>();
		return managerObject.GetComponent<T>();
	}

	public void answerNextFrame(Action answer)
	{
		answers.Add(new KeyValuePair<int, Action>(Time.frameCount, answer));
	}

	void Update()
	{
		List<KeyValuePair<int, Action>> due = answers.FindAll(answer => answer.Key < Time.frameCount);
		answers.RemoveAll(answer => answer.Key < Time.frameCount);
		foreach (KeyValuePair<int, Action> answer in due)
			answer.Value();
	}
}
