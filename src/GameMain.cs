/*
 * Sets up a race scene on load: it reads saved settings, applies the player's saved buggy setup to
 * selectCar, and, when startRace is set, runs a countdown coroutine and fills the track with gems
 * and power-ups at tagged points. The countdown gives each Player-tagged car random stats near
 * AILevel and reapplies the saved stats to selectCar. It then reveals the cars one by one, gives
 * input to all of them at GO, and finally switches selectCar to its joystick component. Most
 * values come from PlayerPrefs, where a missing key reads as 0.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GameMain : MonoBehaviour
{
    public GameObject[] carsR1Rightpos;

    public GameObject[] carsR1Leftpos;

    public GameObject[] carsRight;

    public GameObject[] carsLeft;

    public GameObject[] cars;

    public GameObject[] carTimers;

    public GameObject[] GemPoints;

    public GameObject[] GemGroups;

    public GameObject PowerUpGroup;

    public GameObject[] PowerUpPoints;

    public TextMesh countDown;

    public CarCustomization selectCar;

    public GameObject pauseButton;

    public GameObject resetCarButton;

    public bool chooseCar;

    public bool startRace;

    public bool gameIsOver;

    public int route;

    public int AILevel;

    public GameObject route1;

    public GameObject route2;

    public CarPosition[] carPosition;

    public GameObject tutorial;

    public GameObject tiltDisplay;

    public GameObject tiltBG;

    public GameMain()
    {
        route = 1;
    }

    public virtual void Awake()
    {
        AILevel = PlayerPrefs.GetInt("AILevel");
        tiltDisplay = GameObject.Find("GuiCam/tiltDisplay");
        tiltBG = GameObject.Find("GuiCam/tiltBG");
        // Time.timeScale is global, so the near-zero value set for the first-race tutorial in
        // setCars would otherwise carry into later scenes.
        Time.timeScale = 1;
        if (chooseCar) ChooseCar();

        if (startRace)
        {
            // The coroutine runs synchronously up to its first yield, so car placement and AI
            // stats are set before setGems and setPowerUps run.
            StartCoroutine_Auto(setCars());
            setGems();
            setPowerUps();
        }
    }

    public virtual void Update()
    {
    }

    public virtual void ChooseCar()
    {
        selectCar.changeCarColor(PlayerPrefs.GetInt("BuggyColor"));
        selectCar.changeCarEngine(PlayerPrefs.GetInt("CarAcceleration"), PlayerPrefs.GetInt("CarTopspeed"), PlayerPrefs.GetInt("CarHandling"), PlayerPrefs.GetInt("CarHealth"));
        selectCar.changeMissile(PlayerPrefs.GetInt("MissileDamage"), PlayerPrefs.GetInt("MissileLifespan"), PlayerPrefs.GetInt("MissileAccuracy"));
        selectCar.changeLaser(PlayerPrefs.GetInt("MinigunDamage"), PlayerPrefs.GetInt("MinigunAmmo"), PlayerPrefs.GetInt("MinigunAccuracy"));
        selectCar.changeBoost(PlayerPrefs.GetInt("BoostForce"), PlayerPrefs.GetInt("BoostFuel"), PlayerPrefs.GetInt("BoostDamage"));
    }

    public virtual IEnumerator setCars()
    {
        // Any saved route other than 1, including 0 when no route is saved, takes the route 2
        // branch.
        route = PlayerPrefs.GetInt("Route");

        if (route == 1)
        {
            route1.SetActive(true);

            // The loop length comes from carsR1Rightpos, so carsLeft, carsRight and carsR1Leftpos
            // need at least that many entries.
            for (int x = 0; x < carsR1Rightpos.Length; x++)
            {
                carsLeft[x].transform.position = carsR1Leftpos[x].transform.position;
                carsRight[x].transform.position = carsR1Rightpos[x].transform.position;
                carsRight[x].transform.rotation = carsR1Rightpos[x].transform.rotation;
                carsLeft[x].transform.rotation = carsR1Leftpos[x].transform.rotation;
            }
        }
        else
        {
            route2.SetActive(true);

            // Route 2 does not move the cars; it only activates them.
            for (int x = 0; x < carsR1Rightpos.Length; x++)
            {
                carsLeft[x].SetActive(true);
                carsRight[x].SetActive(true);
            }
        }

        countDown.text = "3";

        // FindGameObjectsWithTag returns only active objects, and carTimers is indexed with the
        // car index below, so it needs at least as many entries as cars.
        carTimers = GameObject.FindGameObjectsWithTag("Position");

        cars = GameObject.FindGameObjectsWithTag("Player");

        CarCustomization car;
        CarControl control;
        CarSettings settings;

        for (int x = 0; x < cars.Length; x++)
        {
            car = (CarCustomization) cars[x].GetComponent(typeof(CarCustomization));

            // Integer Range excludes its max, so every material from 0 to Length-1 can be drawn.
            car.changeCarColor(UnityEngine.Random.Range(0, car.materials.Length));

            // Integer Range excludes its max, so each stat is AILevel - 1 or AILevel; with AILevel
            // 3, every value is 2 or 3.
            car.changeCarEngine(UnityEngine.Random.Range(this.AILevel - 1, this.AILevel + 1), UnityEngine.Random.Range(this.AILevel - 1, this.AILevel + 1),
                                UnityEngine.Random.Range(this.AILevel - 1, this.AILevel + 1), UnityEngine.Random.Range(this.AILevel - 1, this.AILevel + 1));

            car.changeMissile(UnityEngine.Random.Range(this.AILevel - 1, this.AILevel + 1), UnityEngine.Random.Range(this.AILevel - 1, this.AILevel + 1), 
                              UnityEngine.Random.Range(this.AILevel - 1, this.AILevel + 1));

            car.changeLaser(UnityEngine.Random.Range(this.AILevel - 1, this.AILevel + 1), UnityEngine.Random.Range(this.AILevel - 1, this.AILevel + 1), 
                            UnityEngine.Random.Range(this.AILevel - 1, this.AILevel + 1));

            car.changeBoost(0, 0, 0);

            control = (CarControl) cars[x].GetComponent(typeof(CarControl));
            // No car reads input until the countdown reaches GO.
            control.readUserInput = false;

            settings = (CarSettings) cars[x].GetComponent(typeof(CarSettings));
            settings.externalInput = false;

            carTimers[x].SetActive(false);
        }

        // If selectCar is among the Player-tagged cars, this overwrites the random values it just
        // received with the saved ones.
        selectCar.changeCarColor(PlayerPrefs.GetInt("BuggyColor"));
        selectCar.changeCarEngine(PlayerPrefs.GetInt("CarAcceleration"), PlayerPrefs.GetInt("CarTopspeed"), PlayerPrefs.GetInt("CarHandling"), PlayerPrefs.GetInt("CarHealth"));
        selectCar.changeMissile(PlayerPrefs.GetInt("MissileDamage"), PlayerPrefs.GetInt("MissileLifespan"), PlayerPrefs.GetInt("MissileAccuracy"));
        selectCar.changeLaser(PlayerPrefs.GetInt("MinigunDamage"), PlayerPrefs.GetInt("MinigunAmmo"), PlayerPrefs.GetInt("MinigunAccuracy"));
        selectCar.changeBoost(PlayerPrefs.GetInt("BoostForce"), PlayerPrefs.GetInt("BoostFuel"), PlayerPrefs.GetInt("BoostDamage"));

        yield return new WaitForSeconds(1);

        countDown.text = "2";

        // Cars appear 0.125 seconds apart, so with 4 cars the whole countdown lasts 1 + 0.5 + 1 +
        // 0.5 = 3 seconds.
        for (int x = 0; x < cars.Length; x++)
        {
            yield return new WaitForSeconds(0.125f);
            cars[x].SetActive(true);
        }

        countDown.text = "1";

        yield return new WaitForSeconds(1);

        // carPosition is also indexed by car, so it needs at least as many entries as cars.
        for (int x = 0; x < cars.Length; x++)
        {

            control = (CarControl) cars[x].GetComponent(typeof(CarControl));
            control.readUserInput = true;

            settings = (CarSettings) cars[x].GetComponent(typeof(CarSettings));
            settings.externalInput = true;

            carTimers[x].SetActive(true);

            carPosition[x].enabled = true;
        }

        // Setup Player Buggy!
        settings = (CarSettings) selectCar.GetComponent(typeof(CarSettings));
        // This has to follow the loop above, which turned standard and external input on for every
        // car, including selectCar.
        settings.externalInput = false;

        control = (CarControl) selectCar.GetComponent(typeof(CarControl));
        control.readUserInput = false;

        CarExternalInputMobileJoystick joystick = (CarExternalInputMobileJoystick) selectCar.GetComponent(typeof(CarExternalInputMobileJoystick));
        joystick.getInput = true;

        // In the editor, readUserInput is turned back on alongside the joystick input.
        if (Application.isEditor)
        {
            control.readUserInput = true;
        }

        countDown.text = "GO";
        yield return new WaitForSeconds(0.5f);

        countDown.text = string.Empty;

        tiltDisplay.SetActive(true);
        tiltBG.SetActive(true);

        // GetInt returns 0 for a missing key, so the tutorial shows only once; a time scale of
        // 0.0000001 all but freezes the race while it is shown.
        if (PlayerPrefs.GetInt("FirstRace") == 0)
        {
            Time.timeScale = 0.0000001f;
            PlayerPrefs.SetInt("FirstRace", 1);
            tutorial.SetActive(true);
            tiltDisplay.SetActive(false);
            tiltBG.SetActive(false);
        }

        // Pause and reset only become available once the countdown has finished.
        pauseButton.SetActive(true);
        resetCarButton.SetActive(true);
    }

    public virtual void setGems()
    {
        // Each gem point gets one randomly chosen GemGroups prefab; with an empty GemGroups,
        // Range(0, 0) returns 0 and the indexing throws.
        GemPoints = GameObject.FindGameObjectsWithTag("GemPoint");

        for (int a = 0; a < GemPoints.Length; a++)
        {
            int gemType = UnityEngine.Random.Range(0, GemGroups.Length);

            Instantiate(GemGroups[gemType], GemPoints[a].transform.position, GemPoints[a].transform.rotation);
        }
    }

    public virtual void setPowerUps()
    {
        // Every power-up point gets a copy of the same PowerUpGroup prefab at its position and
        // rotation.
        PowerUpPoints = GameObject.FindGameObjectsWithTag("PowerUpPoint");

        for (int a = 0; a < PowerUpPoints.Length; a++)
        {
            int gemType = UnityEngine.Random.Range(0, GemGroups.Length);

            Instantiate(PowerUpGroup, PowerUpPoints[a].transform.position, PowerUpPoints[a].transform.rotation);
        }
    }

    public virtual void Main()
    {
    }
}
