using UnityEngine;
using UnityEngine.UI;

public class gameManager : MonoBehaviour
{
    public Text pointsText;
    public float points = 0;
    public bool isStarted = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isStarted)
        {
            // Points are shown as a bare number with no prefix.
            pointsText.text = "" + points;
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Count+")
        {
            isStarted = false;
        }
    }
    void FixedUpdate()
    {
        if (isStarted)
        {
            // Adds one point per physics step, so the rate depends on the fixed timestep, for
            // example 50 per second at 0.02 s.
            points += 1;
        }
    }
}
