/*
 * Pauses and resumes play by zeroing or restoring the time scale, stopping or restarting the
 * player's running sound and turning off the three background scrollers' canScrool flags. The
 * volume sliders forward their values to the GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseMenuController : MonoBehaviour
{
    [SerializeField]
    private Slider _musicSlider, _sfxSlider;
    [SerializeField]
    private BGScroller _frontScroller, _frontScrollerCorrecao, _backScroller;
    [SerializeField]
    private PlayerSound _playerSound;

    private void Awake()
    {
        // The sliders start at the stored volumes, so opening the menu shows the current levels.
        _musicSlider.value = GameManager.instance.musicaVolume;
        _sfxSlider.value = GameManager.instance.efeitoVolume;
    }

    public void PauseGame()
    {
        // A time scale of zero halts scaled timers such as WaitForSeconds and InvokeRepeating. The
        // scrollers are also stopped through their own canScrool flag.
        Time.timeScale = 0.0f;
        _playerSound.PlayDetectiveSFX("PauseGame");
        _frontScroller.canScrool = false;
        _frontScrollerCorrecao.canScrool = false;
        _backScroller.canScrool = false;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1.0f;
        _playerSound.PlayDetectiveSFX("RunDetective");
        _frontScroller.canScrool = true;
        _frontScrollerCorrecao.canScrool = true;
        _backScroller.canScrool = true;
    }

    public void SetMusicVolume(float musicVolume)
    {
        GameManager.instance.SetMusicVolume(musicVolume);
    }

    public void SetSFXVolume(float sfxVolume)
    {
        GameManager.instance.SetSFXVolume(sfxVolume);
    }
}
