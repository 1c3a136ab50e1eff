/*
 * Shows MD when the scene starts, then a coroutine waits three seconds, hides it, and enables the
 * pause object's BoxCollider and the main camera's TimeController. Update raycasts from the mouse
 * position on left click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelStart : MonoBehaviour {
    public GameObject MD;
    public GameObject LSB;

    public GameObject Loading;

    public GameObject pizzaWalkChar;
    public Camera cam;
    public GameObject personwalk;
    public GameObject person2;
    public GameObject bull1;
    public GameObject bull2;

    RaycastHit hit;
    Ray ray;

    void Start () {
        MD.SetActive(true);
        // The coroutine is started by its string name, so renaming levelStart stops it from
        // running without a compile error.
        StartCoroutine("levelStart");
    }

    void Update () {
        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject == LSB)
                {
                }
            }
        }
    }

    IEnumerator levelStart() {
        yield return new WaitForSeconds(3);
         MD.SetActive(false);
        // Both lookups assume objects tagged "pause" and "MainCamera" exist once the delay ends.
        GameObject.FindWithTag("pause").GetComponent<BoxCollider>().enabled = true;
        GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
    }
}
