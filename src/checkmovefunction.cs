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

    }
}
