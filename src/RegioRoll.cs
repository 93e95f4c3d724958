/*
 * Turns horizontal drags on the region screen into a carousel of planets held in
 * regioSelect.RegioList, where the list index equals the region id minus one. While dragging,
 * every planet follows the pointer horizontally, spaced MoveXDistanct apart. Planets at even
 * offsets from the current one move from the start row toward the raised row and odd ones the
 * other way, with scale tied to height. On release, a short drag snaps back through Roll(0), and a
 * longer one calls RegioSelect.Btn_Right or Btn_Left, which call Roll with -1 or 1 before changing
 * CurrentRegioId.
 */
using DG.Tweening;
using UnityEngine;

public class RegioRoll : MonoBehaviour
{
    public RegioSelect regioSelect;

    private Vector2 MouseStartPosition;
    private Vector2 UIStartPos;
    private Vector2 UIStartSize;

    private Vector2 UIRightStartPos;
    private Vector2 UILeftStartPos;


    private Vector2 UIRightStartSize;
    private Vector2 UILeftStartSize;

    /// <summary>
    /// Horizontal pointer travel, in pixels, below which a release counts as no swipe and snaps
    /// back.
    /// </summary>
    private float TriggerMoveDistant = 20;
    /// <summary>
    /// Horizontal spacing between neighboring planets, and the drag distance that counts as one
    /// full step.
    /// </summary>
    private float MoveXDistanct = 970;
    /// <summary>
    /// Height of the raised row. Resting planets sit either at y 0 with scale 1 or at this height
    /// with scale 0.5.
    /// </summary>
    private float MoveYDistanct = 255;
    private float ChangeSize = 0.5f;

    private Vector2 offset;
    private Vector2 MovePos;
    private Vector2 TouchPos;

    private float percentY;
    private float SelectRegioY;

    /// <summary>
    /// When false, Update returns before reading input, so the carousel ignores drags.
    /// </summary>
    public bool IsCanRoll = true;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        bool beginDrag = false, drag = false, endDrag = false;
        if (IsCanRoll == false)
        {
            return;
        }
        // In the editor the mouse button gives the three phases, and on devices only the first
        // touch does. Positions are read from Input.mousePosition in both cases.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            beginDrag = Input.GetMouseButtonDown(0);
            drag = Input.GetMouseButton(0);
            endDrag = Input.GetMouseButtonUp(0);
        }
        else
        {
            beginDrag = Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began;
            drag = Input.touchCount > 0 && (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary);
            endDrag = Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended;
        }
        if (beginDrag)
        {
            // Cleared at each gesture start. Btn_Right and Btn_Left set it, and the release branch
            // then skips its own swipe handling.
            regioSelect.isClisk = false;
            MouseStartPosition = Input.mousePosition;
            // Start position and scale of the current planet, captured so the drag is measured
            // from where the carousel stood.
            UIStartPos = regioSelect.RegioList[regioSelect.CurrentRegioId - 1].anchoredPosition;
            UIStartSize = regioSelect.RegioList[regioSelect.CurrentRegioId - 1].Find("RegioImg").localScale;

            // Neighbors are read only when they exist: the last region has no right neighbor and
            // region 1 has no left one.
            if (regioSelect.CurrentRegioId !=Contant.MaxRegio)
            {
                UIRightStartPos = regioSelect.RegioList[regioSelect.CurrentRegioId].anchoredPosition;
                UIRightStartSize = regioSelect.RegioList[regioSelect.CurrentRegioId].Find("RegioImg").localScale;
            }
      
            if (regioSelect.CurrentRegioId != 1)
            {
                UILeftStartPos = regioSelect.RegioList[regioSelect.CurrentRegioId - 2].anchoredPosition;
                UILeftStartSize = regioSelect.RegioList[regioSelect.CurrentRegioId - 2].Find("RegioImg").localScale;
            }
           
        }
        else if (drag)
        {
            int m = regioSelect.CurrentRegioId - 1;
            for (int i = 0; i < regioSelect.RegioList.Length; i++)
            {
                int I_Offset = i - m;
                offset = Input.mousePosition - (Vector3)MouseStartPosition;
                // Example, with the current planet starting at (0, 0) and a 97-pixel drag to the
                // right: percentY = 0.1, SelectRegioY = 25.5, percent = (0 + 97 + 970) / 1940 =
                // 0.55 and xPos = 97. Even-offset planets get y 25.5 and scale 0.95, and odd ones
                // get y 229.5 and scale 0.55.
                percentY = offset.x / MoveXDistanct;
                SelectRegioY = Mathf.Lerp(UIStartPos.y, MoveYDistanct, Mathf.Abs(percentY));

                float percent = (UIStartPos.x + (offset.x) - (-MoveXDistanct)) / (2 * MoveXDistanct);

                // Mathf.Lerp clamps percent to 0–1, so the shared shift stays within
                // ±MoveXDistanct however far the pointer goes.
                float xPos = Mathf.Lerp(-MoveXDistanct, MoveXDistanct, percent);
                float yPos = 0;



                // In C# a negative odd offset gives -1 here, not 1, so it also falls to the else
                // branch and planets alternate the same way on both sides.
                if (I_Offset % 2 == 0)
                {
                    yPos += SelectRegioY;
                }
                else
                {
                    yPos += (MoveYDistanct - SelectRegioY);
                }

                // The shared xPos is offset by each planet's distance from the current one, in
                // whole steps.
                regioSelect.RegioList[i].anchoredPosition = new Vector2(xPos, yPos) + new Vector2(I_Offset * MoveXDistanct, 0);


                float percentSize = yPos / (MoveYDistanct - 0);

                float size = Mathf.Lerp(1, 0.5f, percentSize);

                // The image, lock image and lock icon are scaled together, so locked and unlocked
                // planets stay the same size.
                regioSelect.RegioList[i].Find("RegioImg").localScale = new Vector3(size, size, 1);
                regioSelect.RegioList[i].Find("RegioLockImg").localScale = new Vector3(size, size, 1);
                regioSelect.RegioList[i].Find("ui_lock").localScale = new Vector3(size, size, 1);
            }
        }
        else if (endDrag)
        {
            float dist = (float)Input.mousePosition.x - MouseStartPosition.x;
            // A button press during this gesture has already rolled the carousel, so the release
            // does nothing more.
            if (regioSelect.isClisk)
            {
                return;
            }
            // A dist below 0 is a swipe to the left, which moves to the next region. At either end
            // of the list the carousel snaps back instead.
            if (Mathf.Abs(dist) < TriggerMoveDistant)
            {
                Roll(0);
            }
            else if (dist < 0)
            {
                if (regioSelect.CurrentRegioId == Contant.MaxRegio)
                {
                    Roll(0);
                    return;
                }
                regioSelect.Btn_Right();
            }
            else if(dist > 0)
            {
                if (regioSelect.CurrentRegioId == 1)
                {
                    Roll(0);
                    return;
                }
                regioSelect.Btn_Left();
            }


        }
    }

    public void Roll(int MoveIndex)
    {
        // Each step takes 0.4 seconds, and a snap back with MoveIndex 0 takes 0.1.
        float time = 0.4f;
        if (MoveIndex == 0)
        {
            time = 0.1f;
        }

        int m = regioSelect.CurrentRegioId - 1;
        for (int i = 0; i < regioSelect.RegioList.Length; i++)
        {
            float xMoveDistant = MoveXDistanct * MoveIndex;
            int I_Offset = i - m;
            // MoveIndex is applied before the current id changes. With Btn_Right's -1, the planet
            // at offset +1 gets x = -970 + 970 = 0, y 0 and scale 1, and becomes the new center.
            float x = xMoveDistant  + I_Offset * MoveXDistanct;
            float y = 0;

            // Resting height and scale alternate with the offset from the new center: even offsets
            // give y 0 and scale 1, and odd ones give y MoveYDistanct and scale 0.5.
            if ((i - m + MoveIndex) % 2 == 0)
            {
                y = 0;
            }
            else
            {
                y = MoveYDistanct;
            }

            Vector2 toPos =  new Vector2(x, y);
            regioSelect.RegioList[i].DOAnchorPos(toPos, time);

            float size;

            if ((i - m + MoveIndex) % 2 == 0)
            {
                size = 1;
            }
            else
            {
                size = 0.5f;
            }

            regioSelect.RegioList[i].Find("RegioImg").DOScale(new Vector3(size, size, 1), time);
            regioSelect.RegioList[i].Find("RegioLockImg").DOScale(new Vector3(size, size, 1), time);
            regioSelect.RegioList[i].Find("ui_lock").DOScale(new Vector3(size, size, 1), time);
        }
    }
}
