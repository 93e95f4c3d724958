/*
 * Runs one-shot callbacks after a delay in scaled game time. Each Timer fires once, on the first
 * Update at or after its due time. Fired timers are marked IsDone and reused by later Add calls
 * instead of growing the list. Me creates a TimerManager GameObject on first use if none exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class Timer {
	public object value;
	public float time;
	public TimerCallBack callback;
	public bool IsDone;

	/// <summary>
	/// time is an absolute Time.time value; Add passes the delay plus the current time.
	/// </summary>
	public Timer(TimerCallBack callback, object value, float time) {
		this.time = time;
		this.value = value;
		this.callback = callback;
	}
}

public class TimerManager : MonoBehaviour {
	private static TimerManager me;
	List<Timer> timerList = new List<Timer>();

	public static TimerManager Me {
		get {
			if (me == null) {
				GameObject go = new GameObject("TimerManager");
				me = go.AddComponent<TimerManager>();
			}
			return me;
		}
	}

	void Awake() {
		me = this;
	}

	public void Add(TimerCallBack callback, object value, float time) {
		if (timerList.Count > 0) {
			for (int i = 0; i < timerList.Count; i++) {
				if (timerList[i].IsDone) {
					// The first finished timer is overwritten in place. After timers A and B, with
					// A done, the next Add reuses A's slot.
					timerList[i].IsDone = false;
					timerList[i].time = time+Time.time;
					timerList[i].value = value;
					timerList[i].callback = callback;
					return;
				}
			}
		}

		timerList.Add(new Timer(callback, value, time+Time.time));
	}

	void Update() {
		for (int i = 0; i < timerList.Count; i++) {
			// A timer with a null callback never fires and never becomes done, so its slot is
			// never reused.
			if (Time.time >= timerList[i].time && timerList[i].callback != null&&timerList[i].IsDone==false) {
				// The timer is marked done before the call, so an Add made from inside the
				// callback may reuse this very slot. A zero-delay Add appended to the end still
				// fires this frame, because the loop rereads Count.
				timerList[i].IsDone = true;
				timerList[i].callback(timerList[i].value);
			}
		}
	}
}
