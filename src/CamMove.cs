/*
 * Moves the camera to the player's x and y every frame, at a fixed z of -10.
 */
using UnityEngine;

public class CamMove : MonoBehaviour
{
    public GameObject player;

    void Update()
    {
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y, -10);
    }
}
