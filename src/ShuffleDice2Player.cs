/*
 * Rolls two dice for a two-player Ludo board and turns the chosen dice into a move total. Clicking
 * the object tagged "Dice" starts Move, which jiggles this object and then spawns two face objects
 * at spots picked by whose turn it is. Selecting a face adds its pips to the shared static
 * mainvalue, which starts at -1. Clicking a token of the side to move then calls Play on
 * LudoManager2Player with index 0–3 for yellow or 4–7 for green. After each roll both dice are
 * selected automatically and ld.CPU runs, and CheckAutomove runs one second after the faces
 * appear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShuffleDice2Player : MonoBehaviour {
    public AudioSource aud = new AudioSource();
    /// <summary>
    /// Holds the selected pips minus one, so -1 means no die is selected; faces 3 and 5 give -1+3+5
    /// = 7.
    /// </summary>
    public static int mainvalue = -1;
    /// <summary>
    /// Direction of the next jiggle step; being static, it carries over from one roll to the next.
    /// </summary>
    public static bool rightleft = true;

    private Vector3 D1loc;
    private Vector3 D2loc;

    private LudoManager2Player ld;

    public Vector3 start;

    [SerializeField]
    public List<GameObject> dises;

    public static GameObject dise;
    public static GameObject go;
    public static GameObject go2;
 
    /// <summary>
    /// Zero-based face indexes 0–5 into dises, so the pips shown are value+1.
    /// </summary>
    public static int value;
    public static int value2;
 
    public static int prevalue;
 
    public static bool goisused;
    public static bool go2isused;
    public static bool d1;
    public static bool d2;

    public static bool diceshuffled;

    public GameObject gamestart;

    /// <summary>
    /// Statics outlive this component, so the roll state is reset here for the next instance that
    /// uses them.
    /// </summary>
    void OnDestroy() {
        mainvalue = -1;
        value = -1;
        value2 = -1;

        rightleft = true;

        dise = GameObject.FindGameObjectWithTag("Dice");

        d1 = false;
        d2 = false;

        goisused = false;
        go2isused = false;

        diceshuffled = false;
    }

    /// <summary>
    /// Blinks the gamestart marker: even passes spawn it, odd passes destroy it, giving three
    /// flashes 0.3 s apart. The dice collider stays off until the last pass, so the player can't
    /// roll during the flashes.
    /// </summary>
    IEnumerator GameStart() {
        dise.GetComponent<BoxCollider>().enabled = false;
        GameObject temp = new GameObject();
        bool tempawake = true;
        for (int i = 0; i < 6; i++) {
            if (tempawake) {
                temp = Instantiate(gamestart, new Vector3(7.5f, 0, 7.5f), Quaternion.Euler(90, 0, 0));
            } else {
                Destroy(temp);
            }
            if (i == 5) {
                dise.GetComponent<BoxCollider>().enabled = true;
            }
            yield return new WaitForSeconds(0.3f);
            tempawake = !tempawake;
        }
        yield break;
    }

    // Use this for initialization
    void Start () {
        ld = GetComponent<LudoManager2Player>();
        dise = GameObject.FindGameObjectWithTag("Dice");

        d1 = false;
        d2 = false;

        goisused = false;
        go2isused = false;

        diceshuffled = false;

        StartCoroutine(GameStart());
    }

    /// <summary>
    /// Plays the shake sound only when the static Audio.sound flag is set.
    /// </summary>
    static void ShakeDicePlay() {
        if (Audio.sound) {
            GameObject.Find("ShakeDice").GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Random.Range with ints excludes max, so Genrandom(0, 6) returns 0–5.
    /// </summary>
    public static int Genrandom(int min, int max) {
        return UnityEngine.Random.Range(min, max);
    }

    // enumerator to run dice
    IEnumerator Move() {
        float temp = 0;
        dise.GetComponent<BoxCollider>().enabled = false;
        // Ten steps of 0.05 s. The first right step moves +0.2, later right steps move +0.4
        // because temp becomes 0.2, and each left step moves −0.4.
        for (int i = 0; i < 10; i++) {
            if (rightleft == true) {
                start = new Vector3(this.transform.position.x + 0.2f + temp, this.transform.position.y, this.transform.position.z);
                temp = 0.2f;
            }
            else {
                start = new Vector3(this.transform.position.x - 0.4f, this.transform.position.y, this.transform.position.z);
            }
            rightleft = !rightleft;
            this.transform.SetPositionAndRotation(start, Quaternion.Euler(90, 0, 0));
            yield return new WaitForSeconds(0.05f);

            // Halfway through the jiggle, the roll is made and the result faces are spawned, while
            // the remaining steps keep moving this object.
            if (i == 5){
                dise.GetComponent<Renderer>().enabled = false;
                // The two upper bounds are exclusive, so each die gets 0–5, and prevalue is the
                // sum of both zero-based faces.
                value = Random.Range(0, 6);
                value2 = Random.Range(0, 6);
                prevalue = value + value2;

                if (LudoManager2Player.isYellowTurn) {
                    D1loc = DiseOriginPos.D1Yellow;
                    D2loc = DiseOriginPos.D2Yellow;
                }
                else {
                    D1loc = DiseOriginPos.D1Green;
                    D2loc = DiseOriginPos.D2Green;
                }

                go = Instantiate(dises[value], D1loc, Quaternion.Euler(90, 0, 0));
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));
                // These colliders are turned off only on the first faces; the faces swapped in by
                // the click methods keep their prefab setting.
                go.GetComponent<BoxCollider>().enabled = false;
                go2.GetComponent<BoxCollider>().enabled = false;

                Invoke("CheckValideMove", 1f);

                // Starts the automatic selection: die 1 now, then die 2 half a second later
                // through ClickD2clone.
                ClickD1clone();
            }
            
        }
        diceshuffled = true;
        yield break;
    }

    public void CheckValideMove() {
        ld.CheckAutomove();
    }
    
    public static void ChangeMainValue() {
        mainvalue = -1;
    }
    
    
    /// <summary>
    /// Toggles die 1 unless it is marked used, adding or removing value+1 pips. The face is swapped
    /// between dises[value] and its highlighted variant at dises[value+6].
    /// </summary>
    void ClickD1() {
        if (goisused == false) {
            d1 = !d1;
            if (d1) {
                mainvalue = mainvalue + value+ 1;
                Destroy(go);
                go = Instantiate(dises[value + 6], D1loc, Quaternion.Euler(90, 0, 0));
            }
            else {
                mainvalue = mainvalue - value - 1;
                Destroy(go);
                go = Instantiate(dises[value], D1loc, Quaternion.Euler(90, 0, 0));
            }
        }
    }

    void ClickD2() {
        if (go2isused == false) {
            d2 = !d2; 
            if (d2) {
                mainvalue = mainvalue + value2 + 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2 + 6], D2loc, Quaternion.Euler(90, 0, 0));
            }
            else {
                mainvalue = mainvalue - value2 - 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));
            }
        }
    }

    void ClickD1clone() {
        if (goisused == false) {
            d1 = !d1;
            if (d1) {
                mainvalue = mainvalue + value + 1;
                Destroy(go);
                go = Instantiate(dises[value + 6], D1loc, Quaternion.Euler(90, 0, 0));
            }
            else {
                mainvalue = mainvalue - value - 1;
                Destroy(go);
                go = Instantiate(dises[value], D1loc, Quaternion.Euler(90, 0, 0));
            }
        }
        Invoke("ClickD2clone", 0.5f);
    }

    void ClickD2clone() {
        // Selects die 2 only if it isn't already selected, so this path never deselects it, and
        // then hands control to ld.CPU.
        if (go2isused == false && d2 == false) {
            d2 = !d2;
            if (d2) {
                mainvalue = mainvalue + value2 + 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2 + 6], D2loc, Quaternion.Euler(90, 0, 0));
            }
            else {
                mainvalue = mainvalue - value2 - 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));
            }
        }

        ld.CPU();
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown(0)) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            
            if (Physics.Raycast(ray, out hit)) {
                // Face and token clicks count only after a roll has finished; the roll click
                // further down is checked on every hit.
                if (diceshuffled) {

                    if (hit.collider.gameObject == go) {
                        ClickD1();
                    }
                    if (hit.collider.gameObject == go2) {
                        ClickD2();
                    }
                    
                    if (LudoManager2Player.isYellowTurn) {
                        // A token moves only once at least one die is selected, which is what
                        // mainvalue != -1 shows.
                        if (hit.collider.tag == "Yellow1" && mainvalue != -1) {
                            ld.Play(0);
                        }
                        else if (hit.collider.tag == "Yellow2" && mainvalue != -1) {
                            ld.Play(1);
                        }
                        else if (hit.collider.tag == "Yellow3" && mainvalue != -1) {
                            ld.Play(2);
                        }
                        else if (hit.collider.tag == "Yellow4" && mainvalue != -1) {
                            ld.Play(3);
                        }
                    }
                    else if (LudoManager2Player.isYellowTurn == false) {
                        if (hit.collider.tag == "Green1" && mainvalue != -1) {
                            ld.Play(4);
                        }
                        else if (hit.collider.tag == "Green2" && mainvalue != -1) {
                            ld.Play(5);
                        }
                        else if (hit.collider.tag == "Green3" && mainvalue != -1) {
                            ld.Play(6);
                        }
                        else if (hit.collider.tag == "Green4" && mainvalue != -1) {
                            ld.Play(7);
                        }
                    }
                }

                //the dice hit
                if (hit.collider.tag == "Dice") {
                    StartCoroutine(Move());
                    ShakeDicePlay();

                }
            }
        }

    }
}
