using UnityEngine;

public class spawnzone : MonoBehaviour
{
    public Transform Points;
    public GameObject Prefabs;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            // Each Player entry spawns one more prefab at Points, so entering again makes
            // duplicates.
            Instantiate(Prefabs, Points.position, Quaternion.identity);
        }
    }
}
