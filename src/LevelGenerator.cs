using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
    // PLATAFORMAS, QUATRO POR LEVEL: 1-2-3-4, 5-6-7-8...
    [SerializeField]
    private GameObject[] _platforms;
    [SerializeField]
    private float _platformLength = 30f;

    // TRIGGER DA TROCA DE BG
    [SerializeField]
    private Transform _triggerBG;
    [SerializeField]
    private float _distanceBG = 150f;

    private Vector3 _nextPosition;
    private int _currentLevel;

    private void Start()
    {
        GenerateLevel(true, 0);
        MoveTriggerBG(true);
    }

    /// <summary>
    /// Turns the level's four platforms on and lines them up after the last one placed.
    /// </summary>
    public void GenerateLevel(bool firstLevel, int level)
    {
        if (firstLevel)
        {
            _nextPosition = transform.position;
        }

        for (int i = level * 4; i < level * 4 + 4; i++)
        {
            _platforms[i].transform.position = _nextPosition;
            _platforms[i].SetActive(true);
            _nextPosition += new Vector3(0f, 0f, _platformLength);
        }

        _currentLevel = level;
    }

    /// <summary>
    /// Turns off the platforms of the level before the newest one.
    /// </summary>
    public void DeactivePlatform()
    {
        for (int i = (_currentLevel - 1) * 4; i >= 0 && i < _currentLevel * 4; i++)
        {
            _platforms[i].SetActive(false);
        }
    }

    public void MoveTriggerBG(bool firstTime)
    {
        Vector3 from = firstTime ? transform.position : _triggerBG.position;
        _triggerBG.position = from + new Vector3(0f, 0f, _distanceBG);
    }
}
