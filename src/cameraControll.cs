using UnityEngine;
using System.Collections;

public class cameraControll : MonoBehaviour
{

    //changeable variables
    public GameObject targetObject;

    // Use this for initialization
    void Start()
    {
        StartCoroutine("delayTime");

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// CharterScript on the target is turned off 3 s after Start. The final wait has no effect.
    /// </summary>
    IEnumerator delayTime()
    {
        yield return new WaitForSeconds(3);

         targetObject.GetComponent<CharterScript>().enabled = false;

        yield return new WaitForSeconds(2);


    }
}
