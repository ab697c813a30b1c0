/*
 * Initializes ads and runs one coroutine that shows a default ad after time_of_startPlay seconds,
 * then a "video" placement ad time_of_replay seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class unityADS : MonoBehaviour
{
    public float time_of_startPlay = 1f;
    public float time_of_replay = 20f;

    string gameId = "YOUR_UNITY_GAME_ID";
    void Start()
    {
        Advertisement.Initialize(gameId);
        StartCoroutine(ShowAdsCOR());
    }

    IEnumerator ShowAdsCOR()
    {
        yield return new WaitForSeconds(time_of_startPlay);

        // Polls once per frame until the default placement is ready, with no timeout, so the
        // second ad waits on this as well.
        while (!Advertisement.IsReady())
        {
            yield return null;
        }
        Advertisement.Show();

        yield return new WaitForSeconds(time_of_replay);

        // It waits for the "video" placement and shows it. Only two ads are shown, with no loop.
        while (!Advertisement.IsReady("video"))
        {
            yield return null;
        }
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }

    
}
