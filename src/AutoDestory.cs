using UnityEngine;
public class AutoDestory : MonoBehaviour
{
    public float delayTime = 2f;

    // Use this for initialization
    void Start () {
        // After delayTime seconds the object goes back through ObjectPool instead of being
        // destroyed outright.
        Invoke("DestoryMe",delayTime);
	}
    public void DestoryMe()
    {
        ObjectPool.me.DestoryObject(gameObject);
    }
	// Update is called once per frame
	void Update () {
		
	}
    private void OnDestroy()
    {
        // Drops a still-pending DestoryMe so it cannot run on a destroyed object.
        CancelInvoke();
    }
}
