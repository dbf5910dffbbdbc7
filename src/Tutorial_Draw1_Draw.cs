/*
 * Draws a tutorial line a point at a time. On enable, it creates the prefab named by linename
 * under a new empty parent, copies the line's points, and clears the line. Update then puts back
 * one point per frame. On disable, destroying the parent also removes the prefab instance.
 */
using UnityEngine;

public class Tutorial_Draw1_Draw : MonoBehaviour
{
    public string linename;
    private GameObject tutorialPage;

    private LineRenderer lineRenderer;
    private int index;
    private Vector3[] positions;

    private void OnEnable()
    {
        tutorialPage = new GameObject();
        GameObject LineBG =
            (GameObject)GameObject.Instantiate(Resources.Load(linename));
        LineBG.transform.parent = tutorialPage.transform;

      
        lineRenderer = LineBG.GetComponent<LineRenderer>();

        // The points must be copied before positionCount is set to zero, because zero discards
        // them.
        positions = new Vector3[lineRenderer.positionCount];
        lineRenderer.GetPositions(positions);

        lineRenderer.positionCount = 0;
        
        index = 0;
    }

    private void Update()
    {
        if (index < positions.Length)
        {
            // Frame n shows points 0..n, so a 50-point line is fully drawn after 50 frames.
            lineRenderer.positionCount = index + 1;

            lineRenderer.SetPosition(index, positions[index]);

            index++;
        }

     
    }

    private void OnDisable()
    {
        Destroy(tutorialPage);
    }
}
