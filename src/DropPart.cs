/*
 * Plain pair of a package index and a count, with no behaviour.
 */
using UnityEngine;

public class DropPart {
	public int PackageIndex;
	public int number;
}
