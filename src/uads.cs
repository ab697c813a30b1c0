/*
 * Shows an ad on every frame that one is ready and DeadPanel's restart count is a multiple of
 * five, zero included.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class uads : MonoBehaviour
{
    string gameId = "YOUR_UNITY_GAME_ID";
    void Start()
    {
        Advertisement.Initialize(gameId);
    }
    void Update()
    {
        if (Advertisement.IsReady() && DeadPanel.uadv % 5 == 0)
        {
            Advertisement.Show();
        }
    }
}
