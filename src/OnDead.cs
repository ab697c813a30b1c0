/*
 * A trigger zone that sets onDeath on the linked Speed component when the Player enters, and
 * counts each such entry in a static tally.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OnDead : MonoBehaviour
{
    public static int unads = 0;

    public Speed sc;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Player")
        {
            sc.onDeath = true;
            unads++;
        }
    }
}
