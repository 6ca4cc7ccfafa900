/*
 * Sets up a drift race when the scene starts. It picks the selected car, hides the on-screen turn
 * buttons for one control type and runs a short "GO!" countdown. It then builds the level from
 * prefabs and applies the car's sprite, stats and trail colours. Level building moves private Y
 * cursors (roadY, watchY, trafficLeftY, trafficRightY) upward, and each generator adds a fixed
 * step and places a copy of a prefab at that height under a tagged parent. Obstacles are placed at
 * roadY, so within a sector GenerateRoad must run before GenerateObjects. Each frame it shows the
 * static drift score and pulls the wall up behind the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DriftManager : MonoBehaviour
{

    public DriftCarController DriftCarController;

    public GameObject roadPrefab;
    /// <summary>
    /// Y of the latest road segment. It starts at 0 and grows by 1280 per segment, and it also sets
    /// the height of obstacles and of the finish line.
    /// </summary>
    float roadY;
    /// <summary>
    /// Height cursor for watch pickups, advanced 3500 per watch and independent of the road length.
    /// </summary>
    float watchY;
    /// <summary>
    /// Height cursors for the two traffic lanes, advanced 2700 (left) and 5700 (right) per bot.
    /// </summary>
    float trafficLeftY;
    float trafficRightY;

    public GameObject leftCurvePrefab;
    public GameObject rightCurvePrefab;
    public GameObject donutPrefabMed;
    public GameObject donutPrefabBig;
    public GameObject donutPrefabSmall;

    public GameObject curve_1;
    public GameObject curve_2;
    public GameObject linePrefab_1;
    public GameObject watch;

    public GameObject goTextObj;
    public Text goText;
    public Text bonusTimeText;

    public Transform player;
    public Transform wall;

    public Transform finishLine;
    public Text score;

    public Image playerCar;

    public GameObject btnLeft;
    public GameObject btnRight;

    public GameObject trafficBots_1;
    public GameObject trafficBots_2;
    public GameObject trafficBots_3;

    public TrailRenderer trail_1;
    public TrailRenderer trail_2;
    public TrailRenderer trail_3;
    public TrailRenderer trail_4;

    public Gradient trailColor_red;
    public Gradient trailColor_green;
    public Gradient trailColor_orange;
    public Gradient trailColor_white;
    public Gradient trailColor_purple;
    public Gradient trailColor_pink;

    void Start()
    {
        // With no saved choice the race uses car 1.
        if (PlayerPrefs.HasKey("SelectedCar"))
        {
            CarStats.currentCar = PlayerPrefs.GetInt("SelectedCar");
        }
        else
        {
            CarStats.currentCar = 1;
        }

        // Only control type 1 hides the left/right buttons. Every other value keeps them visible.
        if (Params.controlType == 1)
        {
            btnLeft.SetActive(false);
            btnRight.SetActive(false);
        }

        bonusTimeText.text = "+ " + Params.bonusTime + " SEC";

        // The countdown coroutine pauses before its first wait, so the level below is fully built
        // in this same frame, well before "GO!" appears.
        StartCoroutine(PrepareRace());

        // The sector count is the level's "sectors" field parsed as an integer, and int.Parse
        // throws if that text isn't numeric.
        GenerateLevel(int.Parse(CsvDriftManager.Find_level(Params.currentDriftLevel.ToString()).sectors));

        // The id passed here is the value chosen above. LoadPlayerCar then rewrites
        // CarStats.currentCar through LoadChooseCar.
        LoadPlayerCar(CarStats.currentCar);

        SetTrailColor();

    }

    void Update()
    {
        score.text = PlayerDrift.driftScore.ToString();

        // Once the wall is 1280 units (one road segment) or more from the player, it snaps to x 0,
        // 1280 below the player, at depth 20. It only ever jumps forward this way and doesn't
        // follow the player smoothly.
        if (Vector2.Distance(player.position, wall.transform.position) >= 1280)
        {
            wall.transform.position = new Vector3(0, player.position.y - 1280, 20);
        }
    }

    /// <summary>
    /// Holds back the car's driving force for 1 second, shows "GO!" and enables the force, then
    /// hides the text 0.9 seconds later.
    /// </summary>
    IEnumerator PrepareRace()
    {

        Params.driftAddForce = false;

        yield return new WaitForSeconds(1f);

        goText.text = "GO!";

        Params.driftAddForce = true;
        yield return new WaitForSeconds(0.9f);
        goTextObj.SetActive(false);
    }

    /// <summary>
    /// Worked example with 3 sectors: roads go to 1280, 2560 and 3840 with one obstacle at each,
    /// then watches are placed, then two closing roads go to 5120 and 6400. The finish line lands
    /// at 6400 - 500 = 5900.
    /// </summary>
    void GenerateLevel(int sectorCount)
    {
        for (int i = 0; i < sectorCount; i++)
        {

            GenerateRoad(1);
            GenerateObjects();
        }

        // The watch count also comes from the current level's table row.
        GenerateWatch(int.Parse(CsvDriftManager.Find_level(Params.currentDriftLevel.ToString()).watch));

        GenerateRoad(2);

        // Traffic amount doesn't depend on level length: each lane always gets 15 bots.
        GenerateTrafficLeft();
        GenerateTrafficRight();

        finishLine.transform.position = new Vector3(0, roadY - 500, 20);
        // Clearing the static score here starts every race from zero, even though PlayerDrift
        // keeps it between scenes.
        PlayerDrift.driftScore = 0;
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so botType is 0 or 1 with equal odds.
    /// Both branches advance the cursor by 2700, so bots sit at x 70 from 2700 up to 40500.
    /// </summary>
    void GenerateTrafficLeft()
    {
        for (int i = 0; i < 15; i++)
        {
            int botType = Random.Range(0, 2);

            if (botType == 0)
            {
                trafficLeftY += 2700;
                trafficBots_1.transform.position = new Vector3(70, trafficLeftY, -20);
                GameObject prefab = Instantiate(trafficBots_1, trafficBots_1.transform.position, Quaternion.Euler(0f, 0f, 0f));
                // Passing false to SetParent makes the spawn coordinates local to the tagged
                // "Traffic" object. An object with that tag must exist, or the lookup returns
                // null.
                prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Traffic").transform, false);
            }

            if (botType == 1)
            {
                trafficLeftY += 2700;
                trafficBots_2.transform.position = new Vector3(70, trafficLeftY, -20);
                GameObject prefab = Instantiate(trafficBots_2, trafficBots_2.transform.position, Quaternion.Euler(0f, 0f, 0f));
                prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Traffic").transform, false);
            }
        }
    }

    /// <summary>
    /// A single bot kind fills the lane at x -70, 5700 apart, from 5700 up to 85500.
    /// </summary>
    void GenerateTrafficRight()
    {
        for (int i = 0; i < 15; i++)
        {
            trafficRightY += 5700;
            trafficBots_3.transform.position = new Vector3(-70, trafficRightY, -20);
            GameObject prefab = Instantiate(trafficBots_3, trafficBots_3.transform.position, Quaternion.Euler(0f, 0f, 0f));
            prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Traffic").transform, false);

        }
    }

    void GenerateObjects()
    {
        // The int bounds give 1 to 6, so each of the six obstacle kinds is equally likely, and it
        // is placed at the height of the segment just added.
        int rnd = Random.Range(1, 7);

        switch (rnd)
        {
            case 1: GenerateCurve_1(roadY); break;
            case 2: GenerateCurve_2(roadY); break;
            case 3: GenerateDonutSmall(roadY); break;
            case 4: GenerateDonutMed(roadY); break;
            case 5: GenerateDonutBig(roadY); break;
            case 6: GenerateLine_1(roadY); break;
        }


    }

    /// <summary>
    /// Each call adds count segments, 1280 apart, under the "Road" parent and leaves roadY at the
    /// last one.
    /// </summary>
    void GenerateRoad(int count)
    {

        for (int i = 0; i < count; i++)
        {
            roadY += 1280f;
            roadPrefab.transform.position = new Vector3(0, roadY, 0);
            GameObject prefab = Instantiate(roadPrefab, roadPrefab.transform.position, Quaternion.Euler(0f, 0f, 0f));
            prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Road").transform, false);
        }


    }

    void GenerateDonutSmall(float distance)
    {
        // Maps 0, 1 and 2 to x -100, 0 and 100, choosing one of three lanes. The small donut sits
        // 60 above its segment.
        int offset = Random.Range(0, 3);

        if (offset == 0)
            offset = -100;
        else if (offset == 1)
            offset = 0;
        else offset = 100;

        donutPrefabSmall.transform.position = new Vector3(offset, distance + 60, 0);
        GameObject prefab = Instantiate(donutPrefabSmall, donutPrefabSmall.transform.position, Quaternion.Euler(0f, 0f, 0f));
        prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Cubes").transform, false);

    }

    void GenerateDonutMed(float distance)
    {
        // Same three-lane choice as the small donut, but 100 above the segment.
        int offset = Random.Range(0, 3);

        if (offset == 0)
            offset = -100;
        else if (offset == 1)
            offset = 0;
        else offset = 100;

        donutPrefabMed.transform.position = new Vector3(offset, distance + 100, 0);
        GameObject prefab = Instantiate(donutPrefabMed, donutPrefabMed.transform.position, Quaternion.Euler(0f, 0f, 0f));
        prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Cubes").transform, false);
    }
    void GenerateDonutBig(float distance)
    {
        // The big donut is always centred, 200 above its segment.
        donutPrefabBig.transform.position = new Vector3(0, distance + 200, 0);
        GameObject prefab = Instantiate(donutPrefabBig, donutPrefabBig.transform.position, Quaternion.Euler(0f, 0f, 0f));
        prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Cubes").transform, false);
    }

    void GenerateLeftCurve(float distance)
    {
        leftCurvePrefab.transform.position = new Vector3(-150, distance, 0);
        GameObject prefab = Instantiate(leftCurvePrefab, leftCurvePrefab.transform.position, Quaternion.Euler(0f, 0f, 0f));
        prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Cubes").transform, false);
    }

    void GenerateRightCurve(float distance)
    {
        rightCurvePrefab.transform.position = new Vector3(150, distance, 0);
        // Unlike the left curve, this copy is rotated 180 degrees about Y.
        GameObject prefab = Instantiate(rightCurvePrefab, rightCurvePrefab.transform.position, Quaternion.Euler(0f, 180f, 0f));
        prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Cubes").transform, false);
    }

    void GenerateCurve_1(float distance)
    {
        curve_1.transform.position = new Vector3(0, distance, 0);
        GameObject prefab = Instantiate(curve_1, curve_1.transform.position, Quaternion.Euler(0f, 0f, 0f));
        prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Cubes").transform, false);
    }

    void GenerateCurve_2(float distance)
    {
        curve_2.transform.position = new Vector3(0, distance, 0);
        GameObject prefab = Instantiate(curve_2, curve_2.transform.position, Quaternion.Euler(0f, 0f, 0f));
        prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Cubes").transform, false);
    }

    void GenerateLine_1(float distance)
    {
        linePrefab_1.transform.position = new Vector3(0, distance, 0);
        GameObject prefab = Instantiate(linePrefab_1, linePrefab_1.transform.position, Quaternion.Euler(0f, 0f, 0f));
        prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Cubes").transform, false);
    }


    void GenerateWatch(int count)
    {

        // Random x lies in -150 to 149. Watches start at 3500 and are spaced 3500 apart whatever
        // the road length, so a high count can place them beyond the finish line.
        for (int i = 0; i < count; i++)
        {
            int rnd = Random.Range(-150, 150);
            watchY += 3500;
            watch.transform.position = new Vector3(rnd, watchY, -20);
            GameObject prefab = Instantiate(watch, watch.transform.position, Quaternion.Euler(0f, 0f, 0f));
            prefab.transform.SetParent(GameObject.FindGameObjectWithTag("Watches").transform, false);
        }

    }

    void LoadPlayerCar(int id)
    {
        LoadChooseCar();

        // The sprite is loaded from Resources at "images/car_icons/" plus the id.
        playerCar.sprite = Resources.Load<Sprite>("images/car_icons/" + id);

        DriftCarController.hp = int.Parse(CsvGarageManager.Find_id(id.ToString()).hp);
        DriftCarController.torqueSpeed = int.Parse(CsvGarageManager.Find_id(id.ToString()).drift);
        // The drift stat becomes a negative torque, e.g. drift 5 gives -50.
        DriftCarController.torqueSpeed *= -10;
    }

    /// <summary>
    /// Saved values 1 through 8 are kept as they are. Any other value becomes 1, including a
    /// missing key, since GetInt then returns 0.
    /// </summary>
    public void LoadChooseCar()
    {
        switch (PlayerPrefs.GetInt("SelectedCar"))
        {
            case 1: CarStats.currentCar = 1; break;
            case 2: CarStats.currentCar = 2; break;
            case 3: CarStats.currentCar = 3; break;
            case 4: CarStats.currentCar = 4; break;
            case 5: CarStats.currentCar = 5; break;
            case 6: CarStats.currentCar = 6; break;
            case 7: CarStats.currentCar = 7; break;
            case 8: CarStats.currentCar = 8; break;
            default: CarStats.currentCar = 1; break;
        }
    }

    /// <summary>
    /// Sets all four trails to one gradient chosen by the saved car id: 2 and 10 red, 5, 6 and 13
    /// orange, 7, 12 and 15 white, 8 and 11 purple, 14 pink. Any other value, including 1, 3, 4, 9
    /// or no saved key, gives green.
    /// </summary>
    private void SetTrailColor()
    {
        switch (PlayerPrefs.GetInt("SelectedCar"))
        {
            case 2:
                trail_1.colorGradient = trailColor_red;
                trail_2.colorGradient = trailColor_red;
                trail_3.colorGradient = trailColor_red;
                trail_4.colorGradient = trailColor_red;
                break;
            case 10:
                trail_1.colorGradient = trailColor_red;
                trail_2.colorGradient = trailColor_red;
                trail_3.colorGradient = trailColor_red;
                trail_4.colorGradient = trailColor_red;
                break;

            case 5:
                trail_1.colorGradient = trailColor_orange;
                trail_2.colorGradient = trailColor_orange;
                trail_3.colorGradient = trailColor_orange;
                trail_4.colorGradient = trailColor_orange;
                break;
            case 6:
                trail_1.colorGradient = trailColor_orange;
                trail_2.colorGradient = trailColor_orange;
                trail_3.colorGradient = trailColor_orange;
                trail_4.colorGradient = trailColor_orange;
                break;
            case 13:
                trail_1.colorGradient = trailColor_orange;
                trail_2.colorGradient = trailColor_orange;
                trail_3.colorGradient = trailColor_orange;
                trail_4.colorGradient = trailColor_orange;
                break;

            case 7:
                trail_1.colorGradient = trailColor_white;
                trail_2.colorGradient = trailColor_white;
                trail_3.colorGradient = trailColor_white;
                trail_4.colorGradient = trailColor_white;
                break;
            case 12:
                trail_1.colorGradient = trailColor_white;
                trail_2.colorGradient = trailColor_white;
                trail_3.colorGradient = trailColor_white;
                trail_4.colorGradient = trailColor_white;
                break;
            case 15:
                trail_1.colorGradient = trailColor_white;
                trail_2.colorGradient = trailColor_white;
                trail_3.colorGradient = trailColor_white;
                trail_4.colorGradient = trailColor_white;
                break;

            case 8:
                trail_1.colorGradient = trailColor_purple;
                trail_2.colorGradient = trailColor_purple;
                trail_3.colorGradient = trailColor_purple;
                trail_4.colorGradient = trailColor_purple;
                break;
            case 11:
                trail_1.colorGradient = trailColor_purple;
                trail_2.colorGradient = trailColor_purple;
                trail_3.colorGradient = trailColor_purple;
                trail_4.colorGradient = trailColor_purple;
                break;
            case 14:
                trail_1.colorGradient = trailColor_pink;
                trail_2.colorGradient = trailColor_pink;
                trail_3.colorGradient = trailColor_pink;
                trail_4.colorGradient = trailColor_pink;
                break;

            default:
                trail_1.colorGradient = trailColor_green;
                trail_2.colorGradient = trailColor_green;
                trail_3.colorGradient = trailColor_green;
                trail_4.colorGradient = trailColor_green;
                break;
        }
    }

}
