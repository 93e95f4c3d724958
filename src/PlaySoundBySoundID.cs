/*
 * Exposes a public method that forwards a sound id to Startup.me.playSound.
 */
using UnityEngine;

public class PlaySoundBySoundID : MonoBehaviour {

	public void PlaySound(int soundId) {
		Startup.me.playSound(soundId);
	}
}
