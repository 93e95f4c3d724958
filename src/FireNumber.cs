/*
 * Lights up to BulletList.Length ammo icons and shows the exact count as text. Small magazines get
 * one icon per round, and larger ones are scaled to fit.
 */
using UnityEngine;

public class FireNumber : MonoBehaviour
{
    public TextMesh font;
    public GameObject[] BulletList;

    public void SetNumber(int current, int max)
    {
        float maxP = 0;
        if (max <= BulletList.Length)
        {
            maxP = current;
        }
        else
        {
            // Rounds up, so any rounds left keep at least one icon lit: with max 30, 10 icons and
            // 7 rounds, 7/30*10 = 2.33 gives 3 icons.
            maxP = Mathf.Ceil((current / (float)max) * BulletList.Length);
        }
        for (int i = 0; i < BulletList.Length; i++)
        {
            // Lights the first maxP icons.
            if (i <= maxP - 1)
            {
                BulletList[i].SetActive(true);
            }
            else
            {
                BulletList[i].SetActive(false);
            }
        }

        font.text = current.ToString();
    }
}
