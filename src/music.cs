/*
 * Each frame, applies the slider value as the global audio volume, shows it as text and writes it
 * to PlayerPrefs under "Volume".
 */
using UnityEngine;
using UnityEngine.UI;

public class music : MonoBehaviour
{
    public Slider slider;
    public Text volueCount;
    void Start()
    {
        AudioListener.volume = slider.value;
        PlayerPrefs.SetFloat("Volume", slider.value);
    }

    void Update()
    {
        volueCount.text = slider.value.ToString();
        AudioListener.volume = slider.value;
        PlayerPrefs.SetFloat("Volume", slider.value);
        PlayerPrefs.Save();
    }
}
