using UnityEngine;

/// <summary>
/// Toggles screen recording on and off and sets the Datapool flags that choose the recording path.
/// Which path is chosen depends on the Datapool setting and on whether OnReadyForRecording has
/// reported support.
/// </summary>
public class UI_BtnGroup : MonoBehaviour {

    public GameObject BtnGroup;

    public GameObject Img_Record;


    /// <summary>
    /// Set only by OnReadyForRecording, and never turned back to false.
    /// </summary>
    public bool IsSupportEveryPlay = false;

	void Start () {
	
	}


    public void ShowKTPlay()
    {
    }

    public void Record()
    {
        // A visible Img_Record means recording is off, so this press turns it on and hides the
        // image.
        if (Img_Record.activeInHierarchy)
        {
            Img_Record.SetActive(false);

            // With the Everyplay setting at 1 but no support reported, neither flag changes here.
            if (Datapool.me.IsEveryPlay == 1)
            {
                if (IsSupportEveryPlay)
                {
                    Datapool.me.DoEveryplayRecord = 1;
                    Datapool.me.DoReplaykit = 0;
                }
            }
            else
            {
                Datapool.me.DoEveryplayRecord = 0;
                Datapool.me.DoReplaykit = 1;
            }
        }
        else
        {
            // Turning recording off clears both flags and shows the image again.
            Datapool.me.DoEveryplayRecord = 0;
            Datapool.me.DoReplaykit = 0;
            Img_Record.SetActive(true);
        }
    }

    public void CancelRecord()
    {
    }

    public void OnReadyForRecording(bool enabled)
    {
        if (enabled){
            IsSupportEveryPlay = true;
        }
    }
}
