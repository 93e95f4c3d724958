/*
 * Plain record pairing an integer id and an arbitrary value with a trigger time.
 */
using UnityEngine;

class DelayEvent {
	public int Id;
	public object Value;
	public float TriggerTime;
}
