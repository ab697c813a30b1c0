using UnityEngine;

public class StartPanel : MonoBehaviour
{
    public GameObject StartPanell;
    // Start is called before the first frame update
    void Start()
    {
        // The start panel is visible on load and is hidden by the same click that sets the speed
        // in Speed.
        StartPanell.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnClickStartGame()
    {
        StartPanell.SetActive(false);
    }
}
