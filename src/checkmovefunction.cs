using UnityEngine;

public class checkmovefunction : MonoBehaviour
{

    public float speed2 = 6f;
    public GameObject cube1;
    public GameObject cube2;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // At the default 6, this is 0.1 per frame at 60 fps.
        float step = speed2 * Time.deltaTime;
    }
}
