/*
 * Pages through a fixed set of images, showing one at a time, and hides the next or previous arrow
 * at either end so the index stays between 0 and 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DuvidaUI : MonoBehaviour
{
    [SerializeField]
    private Image _nextImage, _previousImage;
    [SerializeField]
    private Button _nextButton, _previousButton;

    /// <summary>
    /// Index of the shown image, starting at 0; the arrows are hidden at the ends so clicks keep it
    /// between 0 and 4.
    /// </summary>
    private int _countImages;
    [SerializeField]
    private Image[] _duvidaImages = new Image[5];

    public void NextImage()
    {
        _countImages += 1;

        if(_countImages > 0)
        {
            _previousButton.enabled = true;
            _previousImage.enabled = true;
        }

        for(int i = 0; i < _duvidaImages.Length; i++)
        {
            _duvidaImages[i].enabled = false;
        }

        // Shows only the current page after hiding all of them. For example, from index 3 a click
        // makes it 4, shows the fifth image and then hides the next arrow.
        _duvidaImages[_countImages].enabled = true;

        if(_countImages >= 4)
        {
            _nextButton.enabled = false;
            _nextImage.enabled = false;
        }
    }

    public void PreviousImage()
    {
        _countImages -= 1;

        if(_countImages < 4)
        {
            _nextButton.enabled = true;
            _nextImage.enabled = true;
        }

        for(int i = 0; i < _duvidaImages.Length; i++)
        {
            _duvidaImages[i].enabled = false;
        }

        _duvidaImages[_countImages].enabled = true;

        if(_countImages <= 0)
        {
            _previousButton.enabled = false;
            _previousImage.enabled = false;
        }
    }
}
