/*
 * Counts every 2D trigger entry on this object and sets isDead on a "Count+" tag.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Dead : MonoBehaviour
{
    static int uds = 0;
    public static bool isDead = false;
    string gameId = "YOUR_UNITY_GAME_ID";
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Count+")
        {
            isDead = true;
        }
        //ADS
        uds++;
        if (Advertisement.IsReady() && uds % 10 == 0)
        {
            Advertisement.Show();
        }
    }

    private void Start()
    {
        Advertisement.Initialize(gameId);
    }
}
