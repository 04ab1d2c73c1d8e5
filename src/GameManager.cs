/*
 * Runs one scene's game session. On load it shows the saved cash and rank. In gameplay scenes it
 * enables the plane picked in MainMenu.SelectedPlane and points the FlightView camera and the
 * GameUI at it. Each frame it activates the object set for AttackLevelScript.Level once, fires
 * while the fire button is held, and scales the health bar from the plane's HP. UI buttons call
 * the fire, weapon and level methods, and AddScore adds cash, rank and kills through PlayerPrefs.
 * flightView is assigned only in Start and only when GamePlay is set, and the button and fire
 * methods read it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public int Score = 0;
    public int Killed = 0;
    /// <summary>
    /// Stays false until a weapon button is pressed; until then each FireButtonDown resets the
    /// weapon index to 0, the same index GunButton selects.
    /// </summary>
    private bool weaponSelected = false;
    private bool fireButtonPressed = false;
    public GameObject[] Planes;
    public GameObject[] LevelsFreePLay;
    public GameObject[] LevelsEasy;
    public GameObject[] LevelsNormal;
    public GameObject[] LevelsHard;
    private FlightView flightView;

    public bool GamePlay = false;

    //Healthbars
    public Image HealthBar;
    public Image HelperImage;

    public GameObject currentBase;
    public GameObject saveCurrentBase;

    /// <summary>
    /// Latches after the first matching level set is enabled, so Update activates those objects
    /// only once; the level string is checked each frame until one matches.
    /// </summary>
    private bool setActive = false;
    //Fire Buttons
    public Sprite[] fireButtonImages;
    /// <summary>
    /// Button images for indices 0, 1 and 2, matched to gun, missile and bomb. Fires[i] gets
    /// fireButtonImages[i] when its weapon is chosen and fireButtonImages[i + 3] otherwise, so
    /// fireButtonImages needs at least six sprites.
    /// </summary>
    public GameObject[] Fires;

    void Start ()
    {   
            // Runs in every scene, even when GamePlay is false, and needs objects named
            // CurrencyText and RankText. Keys that were never saved read as 0.
            GameObject.Find("CurrencyText").GetComponent<Text>().text = PlayerPrefs.GetInt("cash").ToString();
            GameObject.Find("RankText").GetComponent<Text>().text = PlayerPrefs.GetInt("rank").ToString();

        if (GamePlay)
        {
            
            flightView = GetComponent<FlightView>();

            // Planes needs at least three entries. A SelectedPlane outside 0 to 2 leaves every
            // plane as the scene set it and leaves flightView.Target unassigned.
            if (MainMenu.SelectedPlane == 0)
            {

                Planes[0].gameObject.SetActive(true);
                flightView.Target = Planes[0].gameObject;
                Planes[1].gameObject.SetActive(false);
                Planes[2].gameObject.SetActive(false);

                // GameUI gets the chosen plane's PlayerController and WeaponController. Both are
                // looked up on the same plane object.
                gameObject.GetComponent<GameUI>().play = Planes[0].gameObject.GetComponent<PlayerController>();
                gameObject.GetComponent<GameUI>().weapon = Planes[0].gameObject.GetComponent<PlayerController>().GetComponent<WeaponController>();
            }

            else if (MainMenu.SelectedPlane == 1)
            {

                Planes[1].gameObject.SetActive(true);
                flightView.Target = Planes[1].gameObject;
                Planes[0].gameObject.SetActive(false);
                Planes[2].gameObject.SetActive(false);

                gameObject.GetComponent<GameUI>().play = Planes[1].gameObject.GetComponent<PlayerController>();
                gameObject.GetComponent<GameUI>().weapon = Planes[1].gameObject.GetComponent<PlayerController>().GetComponent<WeaponController>();
            }

            else if (MainMenu.SelectedPlane == 2)
            {

                Planes[2].gameObject.SetActive(true);
                flightView.Target = Planes[2].gameObject;
                Planes[0].gameObject.SetActive(false);
                Planes[1].gameObject.SetActive(false);

                gameObject.GetComponent<GameUI>().play = Planes[2].gameObject.GetComponent<PlayerController>();
                gameObject.GetComponent<GameUI>().weapon = Planes[2].gameObject.GetComponent<PlayerController>().GetComponent<WeaponController>();
            }
        }
    }

    void Awake()
    {
        // Time.timeScale is global across scene loads, so it is reset here to keep a paused or
        // slowed value from an earlier scene from carrying over.
        Time.timeScale = 1.0f;

        if (GamePlay)
        {
            // The counter persists in PlayerPrefs. Values 0 and 1 show the image, so it appears in
            // the first two gameplay sessions and is hidden after that.
            if (PlayerPrefs.GetInt("HelperImage") < 2)
            {

                HelperImage.gameObject.SetActive(true);
                StartCoroutine(HelperImageCoroutine());
                PlayerPrefs.SetInt("HelperImage", PlayerPrefs.GetInt("HelperImage") + 1);
            }
            else
            {

                HelperImage.gameObject.SetActive(false);
            }
        }
    }

    IEnumerator HelperImageCoroutine()
    {
        // Waits three seconds of scaled time, so the delay stretches if the time scale is lowered.
        yield return new WaitForSeconds(3.0f);
        HelperImage.gameObject.SetActive(false);
    }

    void Update()
    {

        if (AttackLevelScript.Level == "FreePlay" && !setActive)
        {
            foreach (GameObject item in LevelsFreePLay)
            {
                item.SetActive(true);
            }
            setActive = true;
        }

        if (AttackLevelScript.Level == "Easy" && !setActive)
        {
            foreach (GameObject item in LevelsEasy)
            {
                item.SetActive(true);
            }
            setActive = true;
        }

        if (AttackLevelScript.Level == "Normal" && !setActive)
        {
            foreach (GameObject item in LevelsNormal)
            {
                item.SetActive(true);
            }
            setActive = true;
        }

        if (AttackLevelScript.Level == "Hard" && !setActive)
        {
            foreach (GameObject item in LevelsHard)
            {
                item.SetActive(true);
            }
            setActive = true;
        }


        // LaunchWeapon is called once per frame for as long as the button is held, using whatever
        // CurrentWeapon is set on the target.
        if (fireButtonPressed && gameObject.GetComponent<FlightView>().Target)
        {
            flightView.Target.GetComponent<WeaponController>().LaunchWeapon();
        }

        if (GamePlay && gameObject.GetComponent<FlightView>().Target)
        {

            // The divisor is picked by the target's name: 100, 150 or 250. For example, a
            // FighterF15 with 75 HP gives an x scale of 0.5. Any other name leaves the bar
            // unchanged.
            if (gameObject.GetComponent<FlightView>().Target.name == "Fighter")
            {
                HealthBar.rectTransform.localScale = new Vector3(flightView.Target.GetComponent<DamageManager>().HP / 100f, HealthBar.rectTransform.localScale.y, HealthBar.rectTransform.localScale.z);
            }
            if (gameObject.GetComponent<FlightView>().Target.name == "FighterF15")
            {
                HealthBar.rectTransform.localScale = new Vector3(flightView.Target.GetComponent<DamageManager>().HP / 150f, HealthBar.rectTransform.localScale.y, HealthBar.rectTransform.localScale.z);
            }

            if (gameObject.GetComponent<FlightView>().Target.name == "ww2")
            {
                HealthBar.rectTransform.localScale = new Vector3(flightView.Target.GetComponent<DamageManager>().HP / 250f, HealthBar.rectTransform.localScale.y, HealthBar.rectTransform.localScale.z);
            }
        }
    }

    public void AddScore(int score)
    {
        // FreePlay earns no cash and does not change Score, rank or Killed.
        if (AttackLevelScript.Level != "FreePlay")
        {
            Score += score;
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + score);
            GameObject.Find("CurrencyText").GetComponent<Text>().text = PlayerPrefs.GetInt("cash").ToString();

            // Rank rises when the new cash total reaches or passes a multiple of 5000. For example
            // 4990 plus 10 gives 5000 and 4990 plus 20 gives 5010, and both rank up.
            if (PlayerPrefs.GetInt("cash") / 5000 > (PlayerPrefs.GetInt("cash") - score) / 5000)
            {

                // Easy raises rank only while it is below 4, Normal only below 8, and Hard has no
                // cap. Each qualifying crossing adds one rank, even if a single large score passes
                // several multiples of 5000.
                if (AttackLevelScript.Level == "Easy" && PlayerPrefs.GetInt("rank") < 4)
                {
                    PlayerPrefs.SetInt("rank", PlayerPrefs.GetInt("rank") + 1);
                }

                if (AttackLevelScript.Level == "Normal" && PlayerPrefs.GetInt("rank") < 8)
                {
                    PlayerPrefs.SetInt("rank", PlayerPrefs.GetInt("rank") + 1);
                }

                if (AttackLevelScript.Level == "Hard")
                {

                    PlayerPrefs.SetInt("rank", PlayerPrefs.GetInt("rank") + 1);
                }
            }
            // Counts every non-FreePlay call, whatever the score value, including zero.
            Killed++;
        }
    }

    void OnGUI()
    {

    }

    public void GameOver()
    {
        // If no GameUI exists in the scene, the call does nothing.
        GameUI UI = (GameUI)FindObjectOfType(typeof(GameUI));
        if (UI)
        {
            UI.Mode = GameUI.State.GameOver;
        }
    }

    public void FireButtonDown()
    {
        // If no weapon button has been pressed yet, firing starts on weapon 0.
        if (!weaponSelected && flightView.Target)
        {
            flightView.Target.GetComponent<WeaponController>().CurrentWeapon = 0;
        }

        fireButtonPressed = true;
    }

    public void FireButtonUp()
    {
        fireButtonPressed = false;
    }

    public void GunButton()
    {

        if (flightView.Target)
        {
            flightView.Target.GetComponent<WeaponController>().CurrentWeapon = 0;
            weaponSelected = true;
            Fires[0].GetComponent<Image>().sprite = fireButtonImages[0];
            Fires[1].GetComponent<Image>().sprite = fireButtonImages[4];
            Fires[2].GetComponent<Image>().sprite = fireButtonImages[5];
        }
    }

    public void MissileButton()
    {

        if (flightView.Target)
        {
            flightView.Target.GetComponent<WeaponController>().CurrentWeapon = 1;
            weaponSelected = true;
            Fires[1].GetComponent<Image>().sprite = fireButtonImages[1];
            Fires[0].GetComponent<Image>().sprite = fireButtonImages[3];
            Fires[2].GetComponent<Image>().sprite = fireButtonImages[5];
        }
    }

    public void RocketButton()
    {

        if (flightView.Target)
        {
            // Rocket is index 3 and has no button image, so the Fires sprites keep the previous
            // selection.
            flightView.Target.GetComponent<WeaponController>().CurrentWeapon = 3;
            weaponSelected = true;
        }
    }

    public void BombButton()
    {

        if (flightView.Target)
        {
            flightView.Target.GetComponent<WeaponController>().CurrentWeapon = 2;
            weaponSelected = true;
            Fires[2].GetComponent<Image>().sprite = fireButtonImages[2];
            Fires[1].GetComponent<Image>().sprite = fireButtonImages[4];
            Fires[0].GetComponent<Image>().sprite = fireButtonImages[3];
        }
    }

	public void callLevelPlay()
	{
		// currentBase must carry a LevelManager. callLevelSkip below relies on the same component.
		currentBase.GetComponent<LevelManager>().PlayButtonClick ();
	}

	public void callLevelSkip()
	{
		currentBase.GetComponent<LevelManager>().SkipButtonClick();
	}
}
