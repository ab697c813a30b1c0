/*
 * Shows a score that goes up by one for each second of play until onDeath is set, and keeps the
 * highest score in PlayerPrefs under "savescore".
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public int Score_Player = 0;
    public Text txt;
    public bool onDeath = false;
    float timer;
    public int Record;
    public Text Bestscore;
    // Start is called before the first frame update
    void Start()
    {
    }

    void Update()
    {
        txt.text = "Score: " + Score_Player;
        if (!onDeath)
        {
            timer += 1 * Time.deltaTime;
            if (timer > 1)
            {
                Score_Player += 1;
                // Resetting the timer to 0, rather than subtracting 1, drops the fraction of a
                // second past the mark, so each point takes slightly more than a second.
                timer = 0;
            }
        }
        //BestScore


        Bestscore.text = "Record: " + Record;
        if (Score_Player > Record)
        {
            PlayerPrefs.SetInt("savescore", Score_Player);
            PlayerPrefs.Save();
        }
        // Record is read back after the save, so the label keeps the old record for one frame
        // before it catches up.
        Record = PlayerPrefs.GetInt("savescore");
    }
}
