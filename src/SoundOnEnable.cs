/*
 * Plays a sound whenever the object is enabled; with ACount set, it is counted and released again
 * on disable.
 */
using UnityEngine;

public class SoundOnEnable : MonoBehaviour {
	public int SoundId;
	public bool ACount=true;
	public void OnEnable(){
		if(ACount)
			Startup.me.playSound(SoundId,1);
		else 
			Startup.me.playSound(SoundId);
	}
	public void OnDisable() {
		if (ACount) {
			Startup.me.StopSound(SoundId, 1);
		}
	}
	
}
