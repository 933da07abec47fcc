using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A paged scroller: the children of its content are the pages, and one of them is shown at a
/// time. A swipe or the previous/next buttons reach SetPage; the level menu's best score follows
/// the page.
/// </summary>
public class ScrollSnapRect : MonoBehaviour
{
    public int _currentPage;
    public RectTransform content;
    public GameObject prevButton;
    public GameObject nextButton;

    void Start()
    {
        prevButton.GetComponent<Button>().onClick.AddListener(() => SetPage(_currentPage - 1));
        nextButton.GetComponent<Button>().onClick.AddListener(() => SetPage(_currentPage + 1));
    }

    public void DelayedStart()
    {
        SetPage(_currentPage);
    }

    public void SetPage(int aPageIndex)
    {
        _currentPage = System.Math.Max(0, System.Math.Min(aPageIndex, content.childCount - 1));
        for (int i = 0; i < content.childCount; i++)
        {
            content.GetChild(i).gameObject.SetActive(i == _currentPage);
        }
        UpdatePrevNextButtons(_currentPage);
        FindObjectOfType<GameController>().UpdateMenuDisplayedHighScore();
    }

    public void UpdatePrevNextButtons(int aPageIndex)
    {
        prevButton.SetActive(aPageIndex > 0);
        nextButton.SetActive(aPageIndex < content.childCount - 1);
    }
}
