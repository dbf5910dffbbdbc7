/*
 * Shows a faint copy of the line prefab named by linename. The copy is placed under a new empty
 * parent and removed when this component is disabled.
 */
using UnityEngine;

public class Tutorial_Insert : MonoBehaviour
{
    public string linename;
    private GameObject tutorialPage;

    private void OnEnable()
    {
        tutorialPage = new GameObject();
        GameObject LineBG =
            (GameObject)GameObject.Instantiate(Resources.Load(linename));
        LineBG.transform.parent = tutorialPage.transform;
        // Sets the alpha of every LineRenderer in the copy to 0.1, keeping its colours, so the
        // lines look like a faint guide.
        SetAlpha(tutorialPage, 0.1f);
    }

    private void OnDisable()
    {
        
        Destroy(tutorialPage);
    }

    private void SetAlpha(GameObject page, float alpha)
    {
       LineRenderer[] lines = page.GetComponentsInChildren<LineRenderer>();
       for (int i = 0; i < lines.Length; i++)
       {
           Color startColor = lines[i].startColor;
           Color endColor = lines[i].endColor;

           // Only the alpha changes, at both the start and the end of the line. Red, green and
           // blue keep their values.
           lines[i].startColor = new Color(startColor.r, startColor.g, startColor.b, alpha);
           lines[i].endColor = new Color(endColor.r, endColor.g, endColor.b, alpha);
       }
    }
}
