/*
 * Drives the player's rigidbody at moveSpeed, speeds it up on "SpeedX" triggers, and decides win
 * or loss at a "Count+" trigger by comparing the score with the stored record. The score and
 * record logic repeats Score's, but points are counted only while moveSpeed is above 14. Both
 * values are copied to three sets of labels. DeadPanel reads the static isdead and win flags, and
 * the click handlers set the speed for start, pause and resume.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Speed : MonoBehaviour
{
    public float moveSpeed;
    public static bool isdead = false;
    bool istrap = false;

    public int Score_Player = 0;
    public Text txt;
    public bool onDeath = false;
    float timer;
    public int Record;
    public Text Bestscore;
    public int Level;
    public static bool win = false;


    public Text score2;
    public Text Bestscore2;

    public Text score3;
    public Text Bestscore3;

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Усиление скорости
        if (collision.gameObject.tag == "SpeedX")
        {
            // Each hit compounds: 15 becomes 16.5, then 18.15.
            moveSpeed = moveSpeed * 1.1f;
        }
        // Win/Loss
        if (collision.gameObject.tag == "Count+" && Score_Player >= Record)
        {
            win = true;
        }
        if (collision.gameObject.tag == "Count+" && Score_Player < Record)
        {
            isdead = true;
        }
    }

    public void OnClickStartGame()
    {
        moveSpeed = 15;
    }
    public void OnClickPause()
    {
        moveSpeed = 0;
    }
    public void OnClickClouse()
    {
        moveSpeed = 15;
    }

    Rigidbody2D santa;
    void Start()
    {
        santa = GetComponent<Rigidbody2D>();
    }

    void Update()
    {

        santa.velocity = new Vector2(moveSpeed, santa.velocity.y);
        score2.text = "" + Score_Player;
        Bestscore2.text = "" + Record;

        score3.text = "" + Score_Player;
        Bestscore3.text = "" + Record;

        txt.text = "Score: " + Score_Player;
        // With a threshold of 14, pausing at 0 stops scoring, while 15 and any boosted speed keep
        // it counting.
        if (!onDeath && moveSpeed > 14)
        {
            timer += 1 * Time.deltaTime;
            if (timer > 1)
            {

                Score_Player += 1;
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
        Record = PlayerPrefs.GetInt("savescore");


        if(onDeath == true)
        {
            moveSpeed = 0;
        }
    }
}
