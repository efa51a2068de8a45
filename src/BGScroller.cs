using UnityEngine;

public class BGScroller : MonoBehaviour
{
    public bool canScrool = true;

    [SerializeField]
    private float _speed = 0.1f;
    [SerializeField]
    private Texture[] _backgrounds;

    private Material _material;
    private int _countBG;

    private void Awake()
    {
        _material = GetComponent<Renderer>().material;
    }

    private void Update()
    {
        // Scaled time, so a time scale of zero halts the scrolling as well as the flag.
        if (canScrool)
        {
            _material.mainTextureOffset += new Vector2(_speed * Time.deltaTime, 0f);
        }
    }

    /// <summary>
    /// Shows the next background, going back to the first after the last.
    /// </summary>
    public void ChangeBG()
    {
        _countBG = (_countBG + 1) % _backgrounds.Length;
        _material.mainTexture = _backgrounds[_countBG];
    }
}
