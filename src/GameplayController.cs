/*
 * Keeps the run's pao and dolar counts and its lives, writing each into its HUD text from Awake
 * on. The last instance woken is published in the static instance field, and item sounds go to the
 * CollectablesSound on the same object. Losing the last life, or any EndGame call, logs the reason
 * and loads the final scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameplayController : MonoBehaviour
{
    public static GameplayController instance;

    // HUD
    [SerializeField]
    private Text _paoText, _dolarText, _livesText;
    [SerializeField]
    private int _lives = 3;

    private int _countPao, _countDolar;
    private CollectablesSound _collectablesSound;

    private void Awake()
    {
        instance = this;
        _collectablesSound = GetComponent<CollectablesSound>();

        _paoText.text = _countPao.ToString();
        _dolarText.text = _countDolar.ToString();
        _livesText.text = _lives.ToString();
    }

    public void IncrementPao()
    {
        _countPao += 1;
        _paoText.text = _countPao.ToString();
    }

    public void IncrementDolar()
    {
        _countDolar += 1;
        _dolarText.text = _countDolar.ToString();
    }

    public void DecrementLive()
    {
        _lives -= 1;
        _livesText.text = _lives.ToString();

        // From 3 lives, the third hit gives 0 and ends the run.
        if (_lives <= 0)
        {
            EndGame("GameOver");
        }
    }

    /// <summary>
    /// Callers pass the collected item's tag, which CollectablesSound matches.
    /// </summary>
    public void PlaySFX(string audioClip)
    {
        _collectablesSound.PlaySFX(audioClip);
    }

    public void EndGame(string endGame)
    {
        Debug.Log(endGame);
        SceneManager.LoadScene(Tags.FINALMENU);
    }
}
