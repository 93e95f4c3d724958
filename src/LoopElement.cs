/*
 * Spawns a prefab at this object's position and then moves itself forward by `length`, so repeated
 * Create calls lay copies end to end. When AddIndex is set, the prefab name gets a numeric suffix
 * that either cycles or is picked at random within MinIndex..MaxIndex.
 */
using UnityEngine;

public class LoopElement : MonoBehaviour {
	public bool AddIndex;
	public bool RandomIndex;
	public int MinIndex;
	public int MaxIndex=1;
	public string PrefabName="";
	public string Tag="";
	public float length =10;
	int lastIndex=-1;
	/// <summary>
	/// Reading Index has side effects: each read advances lastIndex. With AddIndex off it always
	/// gives -1.
	/// </summary>
	public int Index{
		get{
			int index=-1;
			if (AddIndex==false)
			return index;

			// Sequential mode wraps after MaxIndex. With Min 0 and Max 2 the reads give 0, 1, 2,
			// 0, and so on; Awake sets lastIndex to Min - 1 so the first read is Min.
			if (RandomIndex==false) {
				index=lastIndex+1;
				if(index>MaxIndex)
					index=MinIndex;
			} else 
				index=Random.Range(MinIndex,MaxIndex+1);
			lastIndex=index;
			return index;
		}
	}

	public string GetIndexPost(){
		string s = "";
		if (AddIndex) {
			s=Index.ToString();
		}
		return s;
	}

	void Awake(){
		lastIndex=MinIndex-1;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Create(){
		GameObject go = GUtil.InstancePrefab(PrefabName+GetIndexPost(),this.transform.position);
		// The clone is named PrefabName_loop whatever suffix was used to load it.
		go.name=PrefabName+"_loop";
		go.tag=Tag;

		this.transform.position=this.transform.position+this.transform.forward.normalized*length;
	}


}
