/*
 * Schedules SendMessage calls by method name on a target after a delay counted in real time since
 * startup, so they fire even while Time.timeScale is 0. AddInvoke records the due time. Update
 * sends every due message and then drops the fired entries. The instance that woke last is
 * reachable through me.
 */
using UnityEngine;
using System.Collections.Generic;

public class InvokeInfo {
	public string name;
	public GameObject target;
	public float time;
}

public class RealTimeInvoke : MonoBehaviour {
	public static RealTimeInvoke me;
	void Awake() {
		me = this;
	}

	List<InvokeInfo> invokeList = new List<InvokeInfo>();
	/// <summary>
	/// Entries to remove are collected here and removed after the scan, so invokeList is not
	/// changed while it is indexed.
	/// </summary>
	List<InvokeInfo> DeleteList = new List<InvokeInfo>();

	// Use this for initialization
	void Start() {
		
	}

	public void AddInvoke(string name, float delay, GameObject target) {
		InvokeInfo tempInfo = new InvokeInfo();
		tempInfo.name = name;
		// The stored time is absolute: a delay of 2 added at 10.5 s of real time gives 12.5.
		tempInfo.time = Time.realtimeSinceStartup + delay;
		tempInfo.target = target;
		invokeList.Add(tempInfo);
	}

	// Update is called once per frame
	void Update() {
		if (invokeList.Count > 0) {
			for (int i = 0; i < invokeList.Count; i++) {
				if (Time.realtimeSinceStartup > invokeList[i].time) {
					if (invokeList[i].target != null) {
						// SendMessage without options requires a receiver, so Unity logs an error
						// if no component on the target has that method.
						invokeList[i].target.SendMessage(invokeList[i].name);
					}
					// An entry whose target was destroyed is dropped without sending anything.
					DeleteList.Add(invokeList[i]);
				}
			}
		}
		if (DeleteList.Count > 0) {
			for (int i = 0; i < DeleteList.Count; i++) {
				invokeList.Remove(DeleteList[i]);
			}
			DeleteList.Clear();
		}
	}
}
