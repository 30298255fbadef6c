using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// LudoManager.cs'te de kullanilir, zar atmak icin kullanilir.
/// Ayrica zarin bazı özellikleri düzenlenir
/// </summary>
public class CPUShuffleDice2Player : MonoBehaviour
{
    /// <summary>
    /// The first six entries are plain faces for die values 0 to 5, and the next six are the
    /// selected-state faces, so index value + 6 is the same face shown as chosen.
    /// </summary>
    public static List<GameObject> dises = new List<GameObject>();
    /// <summary>
    /// This is -1 when no die is selected. Each selected die adds its face (value + 1), so with
    /// value 2 and value2 4 both selected it is -1 + 3 + 5 = 7.
    /// </summary>
    public static int mainvalue = -1;
    /// <summary>
    /// This is static, so the shake direction carries over between rolls until OnDestroy sets it
    /// back to true.
    /// </summary>
    public static bool rightleft = true;
    private static Vector3 D1loc;
    private static Vector3 D2loc;
    private CPULudoManager2Player ld;
    public AudioSource aud = new AudioSource();
    public Vector3 start;
    public static GameObject dise; //Gercek dice
    public static GameObject go;
    public static GameObject go2; //Dicelerin  kendileri

    public static int value;
    public static int value2;
    public static int prevalue; 

    //dice ve yonlerini saklar
    public static bool goisused;
    public static bool go2isused;

    //Flaglar, sadece direkt boyle branchleyarak butonun sadece bi kez calismasini saglar.
    //bi nevi lock unlock, tek kullanim hakki
    public static bool d1; //dicelerin basilma durumu(+-) icin
    public static bool d2;
    public static bool diceshuffled;
    public static bool diceFlag;

    /// <summary>
    /// These statics outlive the scene, so they are reset here or the next game would start with
    /// old dice values and locked flags.
    /// </summary>
    private void OnDestroy()
    {
        mainvalue = -1; //Integer Type'lar -1 Oluyor
        value2 = -1;
        value = -1;

        rightleft = true;

        //Fix dice insance (null. collider hatasi veriyordu)
        dise = GameObject.FindGameObjectWithTag("Dice");
        diceFlag = false;
        diceshuffled = false;
        go2isused = false;
        goisused = false;
        d2 = false;
        d1 = false;
    }

    private void Start()
    {
        ld = GetComponent<CPULudoManager2Player>(); //Ludo manager scriptten grebiliyoruz bu sayede
        dise = GameObject.FindGameObjectWithTag("Dice"); //Dice object bulunuyor
        diceshuffled = false;
        go2isused = false;
        goisused = false;
        d2 = false;
        d1 = false;

        //Resources/Prefabs/DICELER dolduruluyor
        dises.Add(Resources.Load("Prefabs/1") as GameObject);
        dises.Add(Resources.Load("Prefabs/2") as GameObject);
        dises.Add(Resources.Load("Prefabs/3") as GameObject);
        dises.Add(Resources.Load("Prefabs/4") as GameObject);
        dises.Add(Resources.Load("Prefabs/5") as GameObject);
        dises.Add(Resources.Load("Prefabs/6") as GameObject);
        dises.Add(Resources.Load("Prefabs/d-1") as GameObject);
        dises.Add(Resources.Load("Prefabs/d-2") as GameObject);
        dises.Add(Resources.Load("Prefabs/d-3") as GameObject);
        dises.Add(Resources.Load("Prefabs/d-4") as GameObject);
        dises.Add(Resources.Load("Prefabs/d-5") as GameObject);
        dises.Add(Resources.Load("Prefabs/d-6") as GameObject);
    }

    private static void ShakeDicePlay()
    {
        if (Audio.sound)
            GameObject.Find("ShakeDice").GetComponent<AudioSource>().Play();
    }

    public static int Genrandom(int min, int max)
    {
        return Random.Range(min,max);
    }



    /// <summary>
    /// The roll takes 10 steps of 0.05 s each, about half a second. The dice collider is off for
    /// that time so a click cannot start a second roll mid-shake.
    /// </summary>
    private IEnumerator Move()
    {
        float temp = 0f ;
        dise.GetComponent<BoxCollider>().enabled = false; //Dice'inCollider'i disable
        for (var i = 0; i < 10; i++) //10 kez zar döndür
            //Saga saga sola sola shakle'a döndür
        {
            // The first step moves +0.2. After that each step moves +0.4 or -0.4 from the current
            // position, so x swings between start + 0.2 and start - 0.2.
            if (rightleft)
            {
                start = new Vector3(transform.position.x + 0.2f + temp, transform.position.y, transform.position.z);
                temp = 0.2f;
            }
            else
                start = new Vector3(transform.position.x - 0.4f, transform.position.y, transform.position.z);
            rightleft = !rightleft;
            transform.SetPositionAndRotation(start, Quaternion.Euler(90, 0, 0));
            yield return new WaitForSeconds(.05f);
            // Values are drawn partway through the shake, so the face cubes appear while the
            // shaking is still going.
            if (i == 5) // 5. dönüşte cubeleri oluştur
            {
                //Zar objesi gozukmesin
                dise.GetComponent<Renderer>().enabled = false;
                //Dice değerleri random set edilir
                value = Random.Range(0, 6); //6 dahil değil.
                value2 = Random.Range(0, 6);
                //kullnaicnin orijinal zar saysisi belirlenir
                prevalue = value + value2;

                //Cube'ların pozisyonları belirlenir ve olusturulur
                if (CPULudoManager2Player.isYellowTurn)
                {
                    D1loc = DiseOriginPos.D1Yellow;
                    D2loc = DiseOriginPos.D2Yellow;
                }

                else
                {
                    D1loc = DiseOriginPos.D1Green;
                    D2loc = DiseOriginPos.D2Green;
                }

                //Prefabdaki cube'ler atanıyor
                go = Instantiate(dises[value], D1loc, Quaternion.Euler(90, 0, 0));
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));

                go.GetComponent<BoxCollider>().enabled = false; //Collider'i disable
                go2.GetComponent<BoxCollider>().enabled = false; //Collider'i disable

                // This runs one second after the roll. By then ClickD1clone has already selected
                // both dice, and ClickD2clone runs 0.5 s later.
                Invoke("CheckValideMove", 1f); //1 sn bekle ve CheckValideMove'ı cagır
                // The first die is selected here, and the second one half a second later through
                // ClickD2clone. After that the CPU move is made.
                ClickD1clone(); //Default olarak zarlar +1 belirlenir
            }
        }
        diceshuffled = true;
    }

    public void CheckValideMove()
    {
        ld.CheckAutomove(); //CheckAutomove'u gerçekleştirir
    }

    public static void ChangeMainValue()
    {
        mainvalue = -1;
    }

    public static void ClickD1() //Buttona basılarak artırılır manual olarak
    {
        // A die that is already used can no longer be toggled, so its value cannot be added or
        // removed twice.
        if (!goisused)
        {
            d1 = !d1;
            if (d1) //+İ başasırldı
            {
                // The cube is destroyed and rebuilt at the same spot with the selected prefab. The
                // cube is swapped rather than recoloured.
                mainvalue = mainvalue + value + 1;
                Destroy(go);
                go = Instantiate(dises[value + 6], D1loc, Quaternion.Euler(90, 0, 0));
            }
            else //-i basıldı
            {
                // This subtracts exactly what the select branch added, so toggling twice returns
                // mainvalue to where it was.
                mainvalue = mainvalue - value - 1;
                Destroy(go);
                go = Instantiate(dises[value], D1loc, Quaternion.Euler(90, 0, 0));
            }
        }
    }

    public static void ClickD2()
    {
        if (!go2isused)
        {
            d2 = !d2;
            if (d2) //+i basildi
            {
                mainvalue = mainvalue + value2 + 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2 + 6], D2loc, Quaternion.Euler(90, 0, 0));
            }
            else //-i basildi
            {
                mainvalue = mainvalue - value2 - 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));
            }
        }
    }
     
    //If we click on the GO or GO2 again, we substract their values from the mainvalue
    private void ClickD1clone()
    {
        if (!goisused)
        {
            d1 = !d1;
            if (d1) //+i basildi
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
        // The second die is selected after a 0.5 s delay, unless it already is. ld.CPU runs only
        // after both dice are set.
        Invoke("ClickD2clone",0.5f) ;
    }

    private void ClickD2clone()
    {
        if (!go2isused && !d2)
        {
            d2 = !d2;
            if (d2) //+i basildi
            {
                mainvalue = mainvalue + value2 + 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2 + 6], D2loc, Quaternion.Euler(90, 0, 0));
            }

            else //-i basildi
            {
                mainvalue = mainvalue - value2 - 1;
                Destroy(go2);
                go2 = Instantiate(dises[value2], D2loc, Quaternion.Euler(90, 0, 0));
            }
        }
        // The CPU acts here, so its move uses the total with both dice selected.
        ld.CPU();
    }


    //Zar sallama
    public void ShuffleDice() 
    {
        StartCoroutine(Move());
        ShakeDicePlay();
    }

    private void Update()
    {
        // The flag is cleared before the Invoke so that one raised flag gives exactly one roll.
        if (CPULudoManager2Player.isYellowTurn && diceFlag)// Sadece makinenin sırasında calissin otomatik sarı zar atsın
        {
            diceFlag = false;
            Invoke("ShuffleDice", 0.5f);
        }

        if (Input.GetMouseButtonDown(0)) //Hangi diceBasildiginda ayarlaniyor, bosluga basilmasin diye (mainvalue set ediliyor)
        {

            //Sadece zar atıldıktan sonra pawn'ları hareket ettir ve cube'ları secebil (starttaki inputu engelle)
            RaycastHit rayHit;

            //Ray ayarlaniyor
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out rayHit))
            {
                // Dice and pawn clicks only count after a roll has finished. Before that, only the
                // Dice object reacts.
                if (diceshuffled)
                {
                    if (rayHit.collider.gameObject == go)
                        ClickD1();
                    if (rayHit.collider.gameObject == go2)
                        ClickD2();
                    if (CPULudoManager2Player.isYellowTurn)
                    {
                        // mainvalue != -1 means at least one die is selected, so a pawn never
                        // moves with a zero total.
                        if (rayHit.collider.tag == "Yellow1" && mainvalue != -1)
                            ld.Play(0);
                        else if (rayHit.collider.tag == "Yellow2" && mainvalue != -1)
                            ld.Play(1);
                        else if (rayHit.collider.tag == "Yellow3" && mainvalue != -1)
                            ld.Play(2);
                        else if (rayHit.collider.tag == "Yellow4" && mainvalue != -1)
                            ld.Play(3);
                    }

                    else if (!CPULudoManager2Player.isYellowTurn)
                    {
                        if (rayHit.collider.tag == "Green1" && mainvalue != -1)
                            ld.Play(4);
                        else if (rayHit.collider.tag == "Green2" && mainvalue != -1)
                            ld.Play(5);
                        else if (rayHit.collider.tag == "Green3" && mainvalue != -1)
                            ld.Play(6);
                        else if (rayHit.collider.tag == "Green4" && mainvalue != -1)
                            ld.Play(7);
                    }
                }

                //Tapmalar  DICE_SHUFFLEDEN  ONCE ENEABLE EDLİYOR
                if (rayHit.collider.tag == "Dice" && !CPULudoManager2Player.isYellowTurn)
                {
                    StartCoroutine(Move());
                    ShakeDicePlay();
                }
            }
        }
    }
}
