/*
 * Runs the two-dice roll for the four-colour board and turns taps into moves. Start finds the die
 * by its "Dice" tag and flashes a start marker. A tap on the die shakes this object, rolls two
 * values, places both dice at the current colour's spots and selects them one after the other; it
 * then calls LudoManager.CPU and, one second after the roll, LudoManager.CheckAutomove. Selecting
 * a die adds its face to the static mainvalue, and a tap on a token of the current colour calls
 * LudoManager.Play with that token's index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShuffleDice : MonoBehaviour
{
    public Vector3 start;
    public List<GameObject> dises;
    public static GameObject dise;
    /// <summary>
    /// go and go2 hold the dice instances currently shown; every selection change destroys them and
    /// replaces them.
    /// </summary>
    public static GameObject go;
    public static GameObject go2;
    /// <summary>
    /// value and value2 are zero-based rolls (0-5) used directly as prefab indexes; prevalue is
    /// their sum.
    /// </summary>
    public static int value;
    public static int value2;
    public  static int prevalue;
    public static bool goisused;
    /// <summary>
    /// While goisused or go2isused is set, that die can no longer be selected or deselected.
    /// </summary>
    public static bool go2isused;
    public static bool d1;
    public static bool d2;
    /// <summary>
    /// Until this is true, taps on dice and tokens are ignored.
    /// </summary>
    public static bool diceshuffled;
    /// <summary>
    /// Direction of the next shake step; because it is static, it carries over from one roll to the
    /// next.
    /// </summary>
    public static bool rightleft = true;
    private LudoManager ld;

    private Vector3 D1loc;
    private Vector3 D2loc;
    /// <summary>
    /// Zero-based total of the selected dice, or -1 when no die is selected; token taps are ignored
    /// at -1.
    /// </summary>
    public static int mainvalue=-1;
    public GameObject gamestart;
    void OnDestroy()
    {
        // Static fields outlive the scene, so they are reset here to keep a reloaded scene from
        // seeing the last game's roll and selections.
        mainvalue = -1;
        value2 = -1;
        value = -1;
        rightleft = true;
        dise = GameObject.FindGameObjectWithTag("Dice");
        diceshuffled = false;
        go2isused = false;
        goisused = false;
        d2 = false;
        d1 = false;
    }
    IEnumerator GameStart()
    {
        dise.GetComponent<BoxCollider>().enabled = false;
        GameObject temp=new GameObject();
        bool tempawake = true;
        // Six 0.3 s steps alternately create and destroy the marker at (7.5, 0, 7.5). It is
        // created at steps 0, 2 and 4 and destroyed at 1, 3 and 5, so it blinks three times and is
        // gone at the end.
        for (int i = 0; i < 6; i++)
        {
            if (tempawake)
            {
                temp = Instantiate(gamestart, new Vector3(7.5f, 0, 7.5f), Quaternion.Euler(90, 0, 0));
            }
            else
            {
                Destroy(temp);
            }

            // The die becomes tappable at the last step, 0.3 s before the coroutine ends.
            if (i == 5)
            {
                dise.GetComponent<BoxCollider>().enabled = true;
            }
            yield return new WaitForSeconds(.3f);
            tempawake = !tempawake;
        }

    }
    void Start()
    {
        ld = GetComponent<LudoManager>();
        dise = GameObject.FindGameObjectWithTag("Dice");
        diceshuffled = false;
        go2isused = false;
        goisused = false;
        d2 = false;
        d1 = false;
        StartCoroutine(GameStart());
    }
    private static void ShakeDicePlay()
    {
        if (Audio.sound)
        {
            GameObject.Find("ShakeDice").GetComponent<AudioSource>().Play();
        }
    }


    public static int Genrandom(int min, int max)
    {
        // Unity's integer Random.Range excludes max, so Genrandom(0, 6) returns 0 to 5.
        return Random.Range(min, max);
    }

    IEnumerator Move()
    {
        float temp = 0;
        dise.GetComponent<BoxCollider>().enabled = false;

        for (int i = 0; i < 10; i++)
        {
            if (rightleft)
            {
                // Example with rightleft true and x as the start position: step 0 moves to x+0.2
                // (temp is still 0), step 1 to x-0.2, then step 2 to x+0.2 again (0.2+0.2 added),
                // each step 0.05 s apart. Ten toggles leave rightleft as it started.
                start = new Vector3(transform.position.x + 0.2f + temp, transform.position.y, transform.position.z);
                temp = 0.2f;

            }
            else
            {
                start = new Vector3(transform.position.x - 0.4f, transform.position.y, transform.position.z);
            }
            rightleft = !rightleft;
            transform.SetPositionAndRotation(start, Quaternion.Euler(90, 0, 0));
            yield return new WaitForSeconds(.05f);

            // Halfway through the shake the roll is made: the original die is hidden and both
            // result dice appear while the shaking goes on.
            if (i == 5)
            {

                dise.GetComponent<Renderer>().enabled = false;
                value = Random.Range(0, 6);
                value2 = Random.Range(0, 6);
                prevalue = value + value2;
                // If no turn flag is set, D1loc and D2loc keep the spots from the previous roll.
                if (LudoManager.isYellowTurn)
                {
                    D1loc = DiseOriginPos.D1Yellow;
                    D2loc = DiseOriginPos.D2Yellow;
                }
                else if (LudoManager.isGreenTurn)
                {
                    D1loc = DiseOriginPos.D1Green;
                    D2loc = DiseOriginPos.D2Green;

                }
                else if (LudoManager.isRedTurn)
                {
                    D1loc = DiseOriginPos.D1Red;
                    D2loc = DiseOriginPos.D2Red;

                }
                else if (LudoManager.isBlueTurn)
                {
                    D1loc = DiseOriginPos.D1Blue;
                    D2loc = DiseOriginPos.D2Blue;

                }
                // dises needs 12 prefabs: indexes 0-5 are the six faces shown while a die is not
                // counted, and 6-11 the same faces shown while it is counted, hence value + 6 in
                // the click handlers.
                go = Instantiate(dises[value], D1loc, Quaternion.Euler(90, 0, 0));
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));

                // CheckAutomove runs one second from now, while ClickD1clone starts the selection
                // at once. ClickD2clone follows 0.5 s later and finishes by calling CPU.
                Invoke("CheckValideMove", 1f);

                ClickD1clone();
            }
        }
        diceshuffled = true;
    }

    private void CheckValideMove()
    {
        ld.CheckAutomove();
    }



    public static void ChangeMainValue()
    {
        mainvalue = -1;
    }
    private void ClickD1()
    {
        if (!goisused)
        {
            d1 = !d1;

            // Example: with mainvalue -1 and value 2 (face 3), selecting gives -1 + 3 = 2; then
            // value2 4 (face 5) gives 2 + 5 = 7, one less than the faces' total of 8. Deselecting
            // subtracts the same amount back.
            if (d1)
            {
                mainvalue = mainvalue + value + 1;
                Destroy(go);
                go = Instantiate(dises[value + 6], D1loc, Quaternion.Euler(90, 0, 0));

            }
            else
            {
                mainvalue = mainvalue - value - 1;
                Destroy(go);
                go = Instantiate(dises[value], D1loc, Quaternion.Euler(90, 0, 0));
            }

        }


    }

    private void ClickD2()
    {
        if (!go2isused)
        {
            d2 = !d2;

            if (d2)
            {
                mainvalue = mainvalue + value2 + 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2 + 6], D2loc, Quaternion.Euler(90, 0, 0));
            }
            else
            {
                mainvalue = mainvalue - value2 - 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));
            }

        }

    }

    /// <summary>
    /// Same toggle as ClickD1, but driven by the roll instead of a tap; it schedules ClickD2clone
    /// in every case.
    /// </summary>
    private void ClickD1clone()
    {
        if (!goisused)
        {
            d1 = !d1;
            if (d1)
            {
                mainvalue = mainvalue + value + 1;
                Destroy(go);
                go = Instantiate(dises[value + 6], D1loc, Quaternion.Euler(90, 0, 0));
            }
            else
            {
                mainvalue = mainvalue - value - 1;
                Destroy(go);
                go = Instantiate(dises[value], D1loc, Quaternion.Euler(90, 0, 0));
            }
        }
        Invoke("ClickD2clone", .5f);
    }

    private void ClickD2clone()
    {
        // The extra !d2 check means this step only selects: an already counted die 2 is left
        // alone, and CPU is called whether or not anything changed.
        if (!go2isused && !d2)
        {
            d2 = !d2;

            if (d2)
            {
                mainvalue = mainvalue + value2 + 1;

                Destroy(go2);
                go2 = Instantiate(dises[value2+6], D2loc, Quaternion.Euler(90, 0, 0));
            }
            else
            {
                mainvalue = mainvalue - value2 - 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));
            }

        }
        ld.CPU();
    }

    void Update()
    {
        // Escape on Android is checked on every frame while it is held, and only the 2Player scene
        // reacts, switching to portrait before loading Home. While Escape is held, no taps are
        // processed.
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            if (SceneManager.GetActiveScene().name == "2Player")
            {
                Screen.orientation = ScreenOrientation.Portrait;
                SceneManager.LoadScene("Home");
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    if (diceshuffled)
                    {
                        if (hit.collider.gameObject == go)
                        {
                            ClickD1();
                        }
                        if (hit.collider.gameObject == go2)
                        {
                            ClickD2();
                        }
                        //----------------------------------
                        // YELLOW PLAYER TURN
                        //----------------------------------
                        if (LudoManager.isYellowTurn)
                        {
                            // Token tags map to Play indexes by colour: Yellow1-4 to 0-3, Green to
                            // 4-7, Red to 8-11 and Blue to 12-15. Only the first turn flag found
                            // set, checked in that order, is served.
                            if (hit.collider.tag == "Yellow1" && mainvalue != -1)
                            {
                                ld.Play(0);
                            }
                            else if (hit.collider.tag == "Yellow2" && mainvalue != -1)
                            {
                                ld.Play(1);
                            }
                            else if (hit.collider.tag == "Yellow3" && mainvalue != -1)
                            {
                                ld.Play(2);
                            }
                            else if (hit.collider.tag == "Yellow4" && mainvalue != -1)
                            {
                                ld.Play(3);
                            }
                        }
                        //----------------------------------
                        // GREEN PLAYER TURN
                        //----------------------------------
                        else if (LudoManager.isGreenTurn)
                        {
                            if (hit.collider.tag == "Green1" && mainvalue != -1)
                            {
                                ld.Play(4);
                            }
                            else if (hit.collider.tag == "Green2" && mainvalue != -1)
                            {
                                ld.Play(5);
                            }
                            else if (hit.collider.tag == "Green3" && mainvalue != -1)
                            {
                                ld.Play(6);
                            }
                            else if (hit.collider.tag == "Green4" && mainvalue != -1)
                            {
                                ld.Play(7);
                            }
                        }
                        //----------------------------------
                        // RED PLAYER TURN
                        //----------------------------------
                        else if (LudoManager.isRedTurn)
                        {
                            if (hit.collider.tag == "Red1" && mainvalue != -1)
                            {
                                ld.Play(8);
                            }
                            else if (hit.collider.tag == "Red2" && mainvalue != -1)
                            {
                                ld.Play(9);
                            }
                            else if (hit.collider.tag == "Red3" && mainvalue != -1)
                            {
                                ld.Play(10);
                            }
                            else if (hit.collider.tag == "Red4" && mainvalue != -1)
                            {
                                ld.Play(11);
                            }
                        }
                        //----------------------------------
                        // BLUE PLAYER TURN
                        //----------------------------------
                        else if (LudoManager.isBlueTurn)
                        {
                            if (hit.collider.tag == "Blue1" && mainvalue != -1)
                            {
                                ld.Play(12);
                            }
                            else if (hit.collider.tag == "Blue2" && mainvalue != -1)
                            {
                                ld.Play(13);
                            }
                            else if (hit.collider.tag == "Blue3" && mainvalue != -1)
                            {
                                ld.Play(14);
                            }
                            else if (hit.collider.tag == "Blue4" && mainvalue != -1)
                            {
                                ld.Play(15);
                            }
                        }
                    }

                    // The die tap is checked outside the diceshuffled test, so a roll can start
                    // whenever the ray reaches the die's collider. The sound starts right away,
                    // while Move runs as a coroutine.
                    if (hit.collider.tag == "Dice")
                    {
                        StartCoroutine(Move());
                        ShakeDicePlay();
                    }


                }
            }
        }
       

    }
}
