/*
 * Drives a bus forward while the static flag move is false, and reacts to trigger volumes along
 * its route by showing or hiding buttons, failing the level, or handing control to a blast
 * component. The static fields busexit, traficred and move are reset in Start. Update reads
 * TimeController's static count, busstand and doropen: count 2 with move true plays the Animator
 * and starts lvlcomplete, and doropen 2 opens the doors and walks six characters before
 * characterdeactive swaps the passenger groups. Timed outcomes run in coroutines that end by
 * calling GameDialogs on the main camera and setting Time.timeScale to 0.
 */
using UnityEngine;
using System.Collections;

public class busmove : MonoBehaviour
{

    public Rigidbody rb;

    public static int busenter;
    /// <summary>
    /// Set to 2 when the bus leaves the Cubebusstop trigger; Update pairs it with
    /// TimeController.busstand to decide a missed stop.
    /// </summary>
    public static int busexit;
    /// <summary>
    /// Stays 0 until the signal coroutine finishes and sets it to 2; touching Cubetraficsignal2
    /// while it is still 0 fails the level.
    /// </summary>
    public static int traficred = 0;

    /// <summary>
    /// Multiplied by Time.deltaTime, so this is world units per second: at 10 and a 0.02 s frame
    /// the bus moves 0.2 units.
    /// </summary>
    public static int movementSpeed = 10;
    /// <summary>
    /// False means the bus drives forward every frame; true leaves it standing.
    /// </summary>
    public static bool move = true;
    public GameObject traficsbreak;
    public GameObject busstopbreak;
    public GameObject racebus;
    public GameObject breakbus;
    public GameObject red;
    public GameObject green;
    public GameObject yellow;
    public GameObject buttonrotate;
    public GameObject buttonrotate2;
    public GameObject btnbusstop;

    public GameObject human1;
    public GameObject human2;
    public GameObject human3;
    public GameObject human4;
    public GameObject human5;
    public GameObject human6;

    public GameObject humanactive;
    public GameObject humandeactive;
    public GameObject busdoor1;
    public GameObject busdoor2;
    public GameObject dooropen;
    public GameObject doorclose;



    // Use this for initialization
    void Start()
    {
        // Static fields keep their values across scene loads in Unity, so they are cleared here
        // for each new run.
        move = true;
        busenter = 0;
        busexit = 0;
        traficred = 0;

    }

    // Update is called once per frame
    void Update()
    {

        // Leaving the stop zone without TimeController.busstand having reached 2 counts as
        // skipping the stop.
        if (busexit == 2 && TimeController.busstand == 0)
        {

            busstopbreak.SetActive(true);
            StartCoroutine("lvlfailed");


        }

        rb = GetComponent<Rigidbody>();
        if (move == false)
        {

            // Moves along world forward, not the bus's own facing.
            transform.position += Vector3.forward * Time.deltaTime * movementSpeed;

        }
        else if (move == true && TimeController.count == 2)
        {
            GetComponent<Animator>().enabled = true;
            // The success dialog only appears after the scene-dependent delay inside lvlcomplete.
            StartCoroutine("lvlcomplete");


        }


        // This block runs on every frame while doropen stays 2, not once.
        if (TimeController.doropen == 2)
        {
            dooropen.SetActive(false);
            busdoor1.transform.GetComponent<Animator>().enabled = true;
            busdoor2.transform.GetComponent<Animator>().enabled = true;
            human1.transform.GetComponent<CharterScript>().enabled = true;
            human2.transform.GetComponent<CharterScript>().enabled = true;
            human3.transform.GetComponent<CharterScript>().enabled = true;
            human4.transform.GetComponent<CharterScript>().enabled = true;
            human5.transform.GetComponent<CharterScript>().enabled = true;
            human6.transform.GetComponent<CharterScript>().enabled = true;

            human1.transform.animation.CrossFade("walk");
            human2.transform.animation.CrossFade("walk");
            human3.transform.animation.CrossFade("walk");
            human4.transform.animation.CrossFade("walk");
            human5.transform.animation.CrossFade("walk");
            human6.transform.animation.CrossFade("walk");

            // Restores the driving controls a few seconds after the passengers start walking.
            StartCoroutine("characterdeactive");

        }







    }

    void OnTriggerEnter(Collider other)
    {

        // The rotate buttons are only visible while the bus is inside the Cubebus zone;
        // OnTriggerExit hides them again.
        if (other.collider.name == "Cubebus")
        {
            buttonrotate.SetActive(true);
            buttonrotate2.SetActive(true);

        }

        // Freezes the physics body and disables this script, so Update stops moving the bus and
        // the blast component takes over.
        if (other.collider.tag == "building")
        {

            rb.isKinematic = true;
            print("aaaaaaaaaaaaaaaaa");
            transform.GetComponent<busmove>().enabled = false;
            transform.GetComponent<blast>().enabled = true;


        }

        if (other.collider.tag == "Cubeend")
        {

         }
        if (other.collider.name == "Cubebusstop")
        {
            btnbusstop.SetActive(true);


        }
        if (other.collider.name == "Cubetraficsignal")
        {

            red.SetActive(true);
            // The light turns green 13.5 s later (11 + 2 + 0.5), and only then is passing the
            // second signal allowed.
            StartCoroutine("signal");
        }

        if (other.collider.name == "Cubetraficsignal2")
        {

            if (traficred == 0)
            {

                traficsbreak.SetActive(true);
                StartCoroutine("lvlfailed");
            }
        }

    }

    void OnTriggerExit(Collider other)
    {

        if (other.collider.name == "Cubebus")
        {
            buttonrotate.SetActive(false);
            buttonrotate2.SetActive(false);

            // Leaving the turn zone after count reaches 2 stops the bus, which lets Update start
            // lvlcomplete.
            if (TimeController.count == 2)
            {
                move = true;
                print("button press");
            }
        }


        if (other.collider.name == "Cubebusstop")
        {
            // Set on every exit, so if busstand is still 0 at that point Update fails the level.
            busexit = 2;
            btnbusstop.SetActive(false);

            // A completed stop hides the race and brake controls, retargets the camera, halts the
            // bus and offers the door button.
            if (TimeController.busstand == 2)
            {
                racebus.SetActive(false);
                breakbus.SetActive(false);
                // SendMessageUpwards calls SetTar3 on the camera object and its parents.
                GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar3");
                move = true;

                dooropen.SetActive(true);
            }


        }





    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {

        if (hit.collider.tag == "building")
        {

            rb.isKinematic = false;
            print("aaaaaaaaaaaaaaaaa");
        }


    }
    /// <summary>
    /// The delay depends on the scene index: 3, 7 and 9 wait 17 s; 6 and 11 wait 23 s; 4, 8 and 12
    /// wait 12 s; 5 and 10 wait 26 s; any other scene shows no dialog. WaitForSeconds uses scaled
    /// time, so the pause only comes after the wait.
    /// </summary>
    IEnumerator lvlcomplete()
    {
        if (Application.loadedLevel == 3)
        {

            yield return new WaitForSeconds(17);
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            Time.timeScale = 0;
        }

        if (Application.loadedLevel == 6 || Application.loadedLevel == 11)
        {

            yield return new WaitForSeconds(23);
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            Time.timeScale = 0;
        }
        if (Application.loadedLevel == 4 || Application.loadedLevel == 8 || Application.loadedLevel == 12)
        {

            yield return new WaitForSeconds(12);
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            Time.timeScale = 0;
        }
        if (Application.loadedLevel == 5 || Application.loadedLevel == 10)
        {

            yield return new WaitForSeconds(26);
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            Time.timeScale = 0;
        }
        if (Application.loadedLevel == 7 || Application.loadedLevel == 9)
        {

            yield return new WaitForSeconds(17);
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            Time.timeScale = 0;
        }
    }

    IEnumerator characterdeactive()
    {
        // After 2 s the walking group is hidden and the seated group is shown, then after 1 more
        // second the controls return and the camera gets SetTar.
        yield return new WaitForSeconds(2);


        humandeactive.SetActive(false);
        humanactive.SetActive(true);

        yield return new WaitForSeconds(1);
        racebus.SetActive(true);
        breakbus.SetActive(true);
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
        yield return new WaitForSeconds(1);

    }
    IEnumerator lvlfailed()
    {

        // The 2 s delay lets the break object show before the dialog appears and time is frozen.
        yield return new WaitForSeconds(2);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
        Time.timeScale = 0;
    }
    IEnumerator signal()
    {

        // Red for 11 s, then yellow for 2 s, a 0.5 s gap, then green.
        yield return new WaitForSeconds(11);
        red.SetActive(false);
        yellow.SetActive(true);
        yield return new WaitForSeconds(2);
        yellow.SetActive(false);
        yield return new WaitForSeconds(.5f);

        green.SetActive(true);
        traficred = 2;

    }
}
