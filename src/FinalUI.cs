/*
 * Resets the music and effect volumes and unpauses time when the final screen wakes; AbleButton
 * reveals the main menu button.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalUI : MonoBehaviour
{
    public GameObject _buttonMainMenu;

    void Awake()
    {
        GameManager.instance.SetMusicVolume(-5f);
        GameManager.instance.SetSFXVolume(0f);
        Time.timeScale = 1.0f;
    }

    public void AbleButton()
    {
        _buttonMainMenu.SetActive(true);
    }
}
