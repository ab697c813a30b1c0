using UnityEngine;

public class Pausepanel : MonoBehaviour
{
    public GameObject PausePanel;
    // Start is called before the first frame update
    void Start()
    {
        // The pause panel is hidden at start, and the buttons only toggle it. Movement is stopped
        // separately by Speed.
        PausePanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnClickPause()
    {
        PausePanel.SetActive(true);
    }
    public void OnClickClouse()
    {
        PausePanel.SetActive(false);
    }
}
