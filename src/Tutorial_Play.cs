/*
 * Flashes between two loaded prefabs, a line and an arrow, under one new parent. Only one of them
 * is shown at a time, and they swap every 20 frames. On disable, destroying the parent removes
 * both.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_Play : MonoBehaviour
{
    public string linename1;
    public string linename2;
    private GameObject tutorialPage;
    private List<GameObject> lines;
    /// <summary>
    /// `i` is the index of the prefab now shown: 0 is the line and 1 the arrow.
    /// </summary>
    private int i;
    /// <summary>
    /// The counter starts at 1, so the first swap happens on the 20th Update. After that there is a
    /// swap every 20 frames.
    /// </summary>
    private int index = 1;
    private void OnEnable()
    {
        tutorialPage = new GameObject();
        lines = new List<GameObject>();

        GameObject LineBG = 
            (GameObject) GameObject.Instantiate(Resources.Load(linename1));
        LineBG.transform.parent = tutorialPage.transform;
        lines.Add(LineBG);
        

        GameObject LineArrow = (GameObject) GameObject.Instantiate(Resources.Load(linename2));
        lines.Add(LineArrow);
        LineArrow.SetActive(false);
        LineArrow.transform.parent = tutorialPage.transform;
    }

    private void OnDisable()
    {
        Destroy(tutorialPage);
    }

    private void Update()
    {
   
        if (index % 20 == 0)
        {
            lines[i].SetActive(false);
            // The modulo 2 switches between index 0 and index 1: hide the one shown, show the
            // other.
            lines[(i+1)%2].SetActive(true);
            i = (i + 1) % 2;
        }

        index++;
    }
}
