/*
 * Steps through a list of tutorial pages. Each frame, Update checks whether the current page has
 * been switched off by something else, such as a button on that page, and moves on to the next
 * page when it has. After the last page, everything is hidden, the index is reset and this object
 * switches itself off.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public GameObject[] pages;
    public int cur_tutorial_p;
    private bool end;
    private int delay_time = 1;

    /// <summary>
    /// Only page 0 is turned on here; other pages keep whatever active state they already had.
    /// </summary>
    private void OnEnable()
    {
        end = false;
        cur_tutorial_p = 0;
        pages[0].SetActive(true);
    }

    void Update()
    {
        if (!end)
        {
            Next();
        }
    }


    public void Next()
    {
        // Advances only after the current page has been deactivated, so a page stays up until
        // something turns it off.
        if (!IsActive_cur_tutorial_page())
        {
            cur_tutorial_p++;
            if (cur_tutorial_p >= pages.Length)
            {
                HideAllPages();
                cur_tutorial_p = 0;
                end = true;
                // Turning this object off stops Update. The next OnEnable clears `end` and starts
                // again at page 0.
                gameObject.SetActive(false);
            }
            else
            {
                Show_cur_tutorial_page();
            }
        }
    }

    void HideAllPages()
    {
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].SetActive(false);
        }
    }

    bool IsActive_cur_tutorial_page()
    {
        return pages[cur_tutorial_p].activeSelf;
    }

    void Show_cur_tutorial_page()
    {
        Show_tutorial_page(cur_tutorial_p);
    }

    public void Show_tutorial_page(int pagenum)
    {
        // An index past the end is ignored. A negative index is not checked.
        if (pagenum >= pages.Length)
        {
            return;
        }

        for (int i = 0; i < pages.Length; i++)
        {
            if (i != pagenum)
            {
                pages[i].SetActive(false);
            }
        }

        pages[pagenum].SetActive(true);
    }
}
