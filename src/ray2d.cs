/*
 * On each press of mouse button 0, converts the pointer position at depth 100 to a world point and
 * collects every 2D collider overlapping it. It logs the screen position, the input vector and the
 * world point, plus one line per collider found, and changes nothing in the scene.
 */
using UnityEngine;

using UnityEngine.UI;

public class ray2d : MonoBehaviour {

	// Use this for initialization
	void Start () {



    }

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 p = new Vector3();
            p.x = Input.mousePosition.x;
            p.y = Input.mousePosition.y;
            p.z = 100.0f;
            Collider2D[] check = Physics2D.OverlapPointAll(Camera.main.ScreenToWorldPoint(p));
            
            Debug.Log(Input.mousePosition);
            Debug.Log(p);
            Debug.Log(Camera.main.ScreenToWorldPoint(p));

            if (check.Length > 0)
            {
                foreach (Collider2D test in check)
                {
                    Debug.Log("dd");

                }
            }

        }
    }
}
