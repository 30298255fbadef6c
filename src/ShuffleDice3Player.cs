/*
 * Drives the two-dice roll for the three-player Ludo board. A click on the object tagged "Dice"
 * starts Move, which jitters that object sideways and then rolls two zero-based values. It spawns
 * one face prefab per die at the current player's positions and auto-selects both dice before
 * handing control to the manager's CPU logic. Selecting a die adds its face to mainvalue and swaps
 * in the prefab six entries further on. Once diceshuffled is set, Update passes token clicks of
 * the current colour to LudoManager3Player.Play. Other classes share this state through static
 * fields, and OnDestroy resets them because statics outlive the scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShuffleDice3Player : MonoBehaviour
{
    // Begin:: Public declarations
    public Vector3 start;
    /// <summary>
    /// Face prefabs indexed by the zero-based roll: entries 0-5 are shown unselected and value+6
    /// when selected, so the list needs at least 12 entries.
    /// </summary>
    public List<GameObject> dises;
    public static GameObject dise;
    public static GameObject go, go2;
    /// <summary>
    /// value and value2 are zero-based rolls in 0-5, so the shown face is value+1.
    /// </summary>
    public static int value, value2, prevalue;
    public static bool goisused = false, go2isused = false;
    public static bool d1 = false, d2 = false;
    public static bool diceshuffled = false;
    // End:: Public declarations

    private LudoManager3Player ld;  // Reference declaration
    private Vector3 D1loc, D2loc;   // Local declaration
    public static bool rightleft = true;    //Used for Dice shuffling
    /// <summary>
    /// Starts at -1 and each selected die adds its face. Faces 3 and 5 (value 2, value2 4) give
    /// -1+3+5 = 7, so -1 here means no die is counted, which Update checks before any token may
    /// move.
    /// </summary>
    public static int mainvalue = -1;   // Used for Number of steps a Ludo can jump
    public GameObject gamestart;    // Star fall at Game Start

    /// <summary>
    /// The static fields keep their values across scene loads, so they are put back to their
    /// starting state here for the next game.
    /// </summary>
    void OnDestroy()
    {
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
    /// <summary>
    /// Blinks the gamestart prefab while the dice collider is off, so no roll can start during the
    /// opening effect.
    /// </summary>
    IEnumerator GameStart()
    {
        dise.GetComponent<BoxCollider>().enabled = false;
        GameObject temp = new GameObject();
        bool tempawake = true;
        // Even steps (0, 2, 4) spawn the effect and odd steps destroy it, each 0.3 s apart, so it
        // shows three times and is gone after step 5.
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
            // The collider comes back on during the last step, before its final 0.3 s wait, so the
            // dice can be clicked just as the effect ends.
            if(i == 5)
            {
                dise.GetComponent<BoxCollider>().enabled = true;
            }
            yield return new WaitForSeconds(0.3f);
            tempawake = !tempawake;
        }
    }
    /// <summary>
    /// Caches the manager on the same GameObject and finds the dice by tag, since Move, Update and
    /// GameStart all use dise and ld.
    /// </summary>
    void Start()
    {
        ld = GetComponent<LudoManager3Player>();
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
            GameObject.Find("ShakeDice").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// UnityEngine.Random.Range with int arguments excludes max, so Genrandom(0, 6) returns 0 to 5.
    /// </summary>
    public static int Genrandom(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }
    /// <summary>
    /// Shakes the object for ten 0.05 s steps, rolls at the sixth step, and sets diceshuffled only
    /// after the loop ends.
    /// </summary>
    private IEnumerator Move()
    {        
        float temp = 0.0f;
        // To disable multiple clicking
        dise.GetComponent<BoxCollider>().enabled = false;

        for (int i = 0; i < 10; i++)
        {
            if (rightleft)
            {
                // The first move right goes +0.2 while temp is still 0, and each later one goes
                // +0.4. Each left move is -0.4, so x swings between start+0.2 and start-0.2.
                // rightleft is static, so its phase carries over to the next roll.
                start = new Vector3(transform.position.x + 0.2f + temp, 
                    transform.position.y, transform.position.z);
                temp = 0.2f;
            }
            else
            {
                start = new Vector3(transform.position.x - 0.4f, transform.position.y, transform.position.z);
            }
            rightleft = !rightleft;
            transform.SetPositionAndRotation(start, Quaternion.Euler(90, 0, 0));

            yield return new WaitForSeconds(0.05f);

            // Genarate two random dies
            if (i == 5)
            {
                dise.GetComponent<Renderer>().enabled = false;
                // The original die is hidden first so that only the two spawned faces remain
                // visible.
                value = UnityEngine.Random.Range(0, 6);
                value2 = UnityEngine.Random.Range(0, 6);
                // Sum of the zero-based rolls, so faces 3 and 5 give 6, two less than their face
                // sum.
                prevalue = value + value2;
                // Set the die position at bottom rite according to the player turn
                if (LudoManager3Player.isYellowTurn)
                {
                    // If no turn flag is set, D1loc and D2loc keep whatever positions the last
                    // roll used.
                    D1loc = DiseOriginPos.D1Yellow;
                    D2loc = DiseOriginPos.D2Yellow;
                }
                else if (LudoManager3Player.isGreenTurn)
                {
                    D1loc = DiseOriginPos.D1Green;
                    D2loc = DiseOriginPos.D2Green;
                }
                else if (LudoManager3Player.isRedTurn)
                {
                    D1loc = DiseOriginPos.D1Red;
                    D2loc = DiseOriginPos.D2Red;
                }
                // Instatiate the Die as a cube
                go = Instantiate(dises[value], D1loc, Quaternion.Euler(90, 0, 0));
                // Both faces are spawned before the scheduled move check and the auto-select,
                // because those steps destroy and replace go and go2.
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));

                // Check if any possible move is found
                Invoke("CheckValideMove", 1.0f);
                // Auto sitch the dies
                ClickD1clone();
            }
        }
        // Reached about 0.5 s after the roll, so Update ignores clicks on dice and tokens until
        // then.
        diceshuffled = true;    //Dice is Ready        
    }
    private void CheckValideMove()
    {
        ld.CheckAutomove();//Check Mobve is valid or not
    }
    public static void ChangeMainValue()
    {
        mainvalue = -1;
    }
    /// <summary>
    /// A player's click on the first die toggles it, unless goisused blocks it. Selecting adds
    /// value+1 to mainvalue and deselecting takes the same amount back, so the total stays
    /// consistent.
    /// </summary>
    private void ClickD1()
    {
        if (!goisused)
        {
            d1 = !d1;
            if (d1)
            {
                mainvalue += value + 1;
                Destroy(go);
                go = Instantiate(dises[value + 6], D1loc, Quaternion.Euler(90, 0, 0));
            }
            else
            {
                mainvalue -= value + 1;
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
                mainvalue += value2 + 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2 + 6], D2loc, Quaternion.Euler(90, 0, 0));
            }
            else
            {
                mainvalue -= value2 + 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));
            }
        }
    }
    /// <summary>
    /// The first step of the automatic selection started by Move. It toggles die one just like
    /// ClickD1, then chains to ClickD2clone.
    /// </summary>
    private void ClickD1clone()
    {
        if (!goisused)
        {
            d1 = !d1;
            if (d1)
            {
                mainvalue += value + 1;
                Destroy(go);
                go = Instantiate(dises[value + 6], D1loc, Quaternion.Euler(90, 0, 0));
            }
            else
            {
                mainvalue -= value + 1;
                Destroy(go);
                go = Instantiate(dises[value], D1loc, Quaternion.Euler(90, 0, 0));
            }
        }
        // The half-second delay lets the first die visibly switch before the second one does.
        Invoke("ClickD2clone", 0.5f);
    }
    private void ClickD2clone()
    {
        // The !d2 guard means this step only selects the second die. An already selected die is
        // left as it is, and the CPU call below runs either way.
        if (!go2isused && !d2)
        {
            d2 = !d2;
            if (d2)
            {
                mainvalue += value2 + 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2 + 6], D2loc, Quaternion.Euler(90, 0, 0));
            }
            else
            {
                mainvalue -= value2 + 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));
            }
        }
        // This runs after both dice are counted, so mainvalue holds the full total when the CPU
        // logic reads it.
        ld.CPU(); // CPU Play logic
    }    
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Die toggling and token moves only work once the roll has finished. The "Dice"
                // tag check further down does not depend on this flag.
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

                    if (LudoManager3Player.isYellowTurn)
                    {
                        // Tokens map to Play indices by colour: Yellow 0-3, Green 4-7, Red 8-11.
                        // Only the current colour's tags are checked, and only while mainvalue is
                        // not -1.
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
                    else if (LudoManager3Player.isGreenTurn)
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
                    else if (LudoManager3Player.isRedTurn)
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
                }

                // A click on the dice starts a new roll and plays the shake sound, but only if
                // Audio.sound is set.
                if (hit.collider.tag == "Dice")
                {
                    StartCoroutine(Move());
                    ShakeDicePlay();
                }                
            }
        }
    }
}
