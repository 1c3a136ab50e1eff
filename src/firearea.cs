/*
 * Writes the static counter into a TextMesh on every frame on scene indices 3, 7, 10, 11 and 15.
 * Start sets the counter back to 0.
 */
using UnityEngine;

public class firearea : MonoBehaviour
{
    public Camera cam;
    RaycastHit hit;
    Ray ray;
    public GameObject fire;
    public GameObject clone;
    public GameObject dragonMouthPosition;
    public float firerate = 1F;
    /// <summary>
    /// Public static, so one value is shared by all instances and any script can change it; Start
    /// clears it for each scene.
    /// </summary>
    public static int counter = 0;
    float nextfire;
    public float speed = 5.0F;
    bool check = false;
    public float speed2 = 50.0F;
    public GameObject cube3;
    public GameObject cube2;
    public GameObject cube1;
    public GameObject groundBase;
    float step;
    public GameObject touch;
    public TextMesh count;


    // Use this for initialization
    void Start()
    {

        check = false;
        counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
       
        if (Application.loadedLevel == 3 || Application.loadedLevel == 7 || Application.loadedLevel == 11 || Application.loadedLevel == 15 || Application.loadedLevel == 10)
        {
            // ToString turns the integer into the displayed digits; on other scenes the text is
            // left as is.
            count.text = counter.ToString();
        }
       
        if (Application.loadedLevel == 4)
        {

        }

    }
}
