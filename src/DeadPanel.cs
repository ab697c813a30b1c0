/*
 * Shows the loss panel or the win panel once Speed's static flags are set, and its two buttons
 * reload the scene given by Level and clear the matching flag.
 */
using UnityEngine;

public class DeadPanel : MonoBehaviour
{
    public GameObject deadPanel;
    public GameObject deadPanel2;
    public int Level;
    public static int uadv=0;

    void Start()
    {
        deadPanel.SetActive(false);
        deadPanel2.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Speed.isdead)
        {
            deadPanel.SetActive(true);
        }
        if (Speed.win)
        {
            deadPanel2.SetActive(true);
        }
    }
    public void RestartButton()
    {
        Application.LoadLevel(Level);
        // The flag is static, so it survives the reload; clearing it keeps Update from reopening
        // the panel in the new scene.
        Speed.isdead = false;
        deadPanel.SetActive(false);
        // uads reads this count and shows an ad whenever it is a multiple of 5, including 0.
        uadv++;
    }
    public void RestartButton2()
    {
        Application.LoadLevel(Level);
        Speed.win = false;
        deadPanel2.SetActive(false);
    }
}
