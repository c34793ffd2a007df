/*
 * Builds the gameplay scene for the saved level number and the current game mode, then relays the
 * level's start-up buttons to that level's intro script. Awake reads "levelNumber" from
 * PlayerPrefs and picks one mode's array of level roots, spawn points and objective strings; a
 * level number N always maps to index N - 1. It turns on that level's root, moves the player to
 * the matching spawn point, sets the lighting and fills in the objective text. The skip and OK
 * handlers later pick the same root by the same mode rules and call the StartCamScript on its
 * first child. Levels 21 and 22 also get a leaderboard request in Start and a generated rival
 * score from setObjectiveText.
 */
using UnityEngine;
using Holoville.HOTween;

using System.Net;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour
{
	/// <summary>
	/// Rival name picked by setObjectiveText. It is static, so it stays set across instances and
	/// scenes and can be read without a reference to this component.
	/// </summary>
	public static string currentName = string.Empty;
    /// <summary>
    /// Classic-mode level roots; index N - 1 is level N. Assault level 22 also uses this array.
    /// </summary>
    public GameObject[] levels;
    /// <summary>
    /// Spawn transforms, indexed like levels. The assault branch of Awake also reads its spawn
    /// position and rotation from here.
    /// </summary>
    public GameObject[] spawnPoints;
    public GameObject[] levelsStealth;
    public GameObject[] levelsAssault;
    public GameObject[] spawnPointsStealth;
    public GameObject[] levelsOneShotOneKill;
    public GameObject[] spawnOneShotOneKill;
    public GameObject player;
    public GameObject DirectionalLight;
    public GameObject peapleLevel2;
    public GameObject skipButton;
    public GameObject objectiveDialogue;
    public GameObject FPSCamera;
    public GameObject Rain;
    public Text objectiveText;
	public Text totalKills;
    int currentLevel;
    public GameObject NightLight;
    public GameObject FreeModeAssultThingsToHide;
	/// <summary>
	/// Pool from which setObjectiveText draws a random rival name.
	/// </summary>
	string[] names = new string[] {"John" ,"Tim" ,"Byrd" , "Douglas" ,"Paul" ,"Mitch" ,"Harris",
					"David" , "Chris" ,  "Jon" , "Hanna" , "Michael" , "Zack" , "Evander" , "Lewis" , "Vladamir" , 
	                "Vitali" , "Lee" , "Mike" , "Riddick" , "Rick" , "Bowe" , "Max" , "Mendez" , "Jacob","Goldberg" , "Johnson" , 
		             "Derek" , "Ocelot" , "Miller" , "Paz" , "Sam" , "Naomi" , "Takahashi" };


	/// <summary>
	/// Classic objectives, 22 entries, so classic and assault level 22 must be 22 or less. Levels
	/// 21 and 22 get this text in Awake, but setObjectiveText can replace it.
	/// </summary>
	string[] levelObjective = new string[] { 
		"Stop the prisoners who are trying to escape.",
		"Neutralize the prisoners who are fighting. ",
		"Stop the prisoners from escaping.",
		"Eliminate the prisoners before they take cover.",
		"Eliminate the prisoners but don't hit the officer.",
		"Eliminate the prisoners before they find cover.",
		"Eliminate the prisoners who are fighting.",
		"Stop all prisoners before they take cover.",
		"Take out the prisoner holding a hostage.",
		"Eliminate the criminals who are running away.",
		"Eliminate the prisoners who are tyring to escape.",
		" Kill the prisoners who are trying to escape.",
		"Eliminate the prisoners who have almost escaped.",
		"Eliminate the prisoners without hitting the officers.",
		"Eliminate the prisoners who have taken a hostage.",
		"Eliminate all prisoners without hitting the officers.",
		"Eliminate all prisoners who are fleeing.",
		" Eliminate all prisoners without hitting the officers.",
		"Eliminate all prisoners who are trying to escape.",
		"The Final Test.",
		"Take out escaping Prisoners.",
		"Take out escaping Prisoners."
	};


	/// <summary>
	/// Five stealth objectives; a stealth level above 5 throws IndexOutOfRangeException in Awake.
	/// </summary>
	string[] levelObjectiveStealth = new string[] { 
		"Prisoners are trying to escape in the dead of the night. Use night vision to spot escapees and take them out.",
		"Take out any prisoners trying to sneak out. Good luck!",
		"Escapees are trying to use the rain as cover to sneak out. Don't let them get away!",
		"More prisoners are trying to break out. Stop them from escaping!",
		"Don't let any escapees get away. Good luck!"
	};




	/// <summary>
	/// Thirteen assault objectives, for assault levels 1 to 13. Level 22 uses levelObjective
	/// instead.
	/// </summary>
	string[] levelObjectiveAssault = new string[] {
		"Prisoners are trying to escape. Use your assault rifle to spot escapees and take them out.",
		"Prisoners are trying to escape in the dead of the night. Use night vision to spot escapees and take them out.",
		"People are trying to help prisoners escape. Take them out.",
		"Prisoners are running towards the helicopter dont let them reach there.",
		"Stop Prisoners from reaching the Police Cars. They will escape if they reach.GoodLuck!",
		"Don't let the prisoners escape through this gate. Try exploding Barrels.",
		"Prisoners are coming towards you and they have weapons. Take them out.",
		"Prisoners are coming towards you and they have weapons. Don't let anyone out..",
		"Terrorists are running towards the jail, dont let them in.",
		"People are trying to help prisoners escape. Take them out",
		"Stop Prisoners from reaching the Chopper. They will escape if they reach. Stop them",
		"Prisoners are coming towards you and they have weapons. Don't let anyone out..",
		"Prisoners are coming towards you and they have weapons. Take them out."
	};




	/// <summary>
	/// Four one-shot-one-kill objectives, which bound that mode's level number.
	/// </summary>
	string[] levelObjectiveOneShotOneKill = new string[] { 
		"One of the police officers has been taken as hostage. Rescue Him with One Shot only",
		"One of the spy has been spotted in Police uniform but without a Cap. Take him OUT!",
		"A Spy is Cited doing some Suspicious Activity. Take him down",
		"Stop the Bomber from entering the Jail Premises!",
	};

    /// <summary>
    /// Modes are tested in a fixed order: one-shot-one-kill first, then classic (neither the
    /// stealth nor the assault flag), then assault, then stealth. If both the stealth and assault
    /// flags are set, the assault branch wins.
    /// </summary>
    void Awake()
    {
	
		// Rain and the night light start off, so only the branches below that need them switch
		// them back on.
		Rain.SetActive (false);
		NightLight.SetActive (false);
		// With no saved value the scene loads level 1.
		currentLevel = PlayerPrefs.GetInt ("levelNumber", 1);
		if (arbazstaticclass.oneShotOneKillMode) {
			skipButton.SetActive (false);
            DirectionalLight.GetComponent<Light>().color = new Color(1.0133333f, 1.0177778f, 0.7176471f);
            DirectionalLight.GetComponent<Light>().intensity =0.98f;
            RenderSettings.ambientLight = new Color(0.22666667f, 0.22666667f, 0.2f);
			// This branch only activates the chosen root. It does not deactivate the other
			// one-shot roots or the classic roots, and it does not touch the skybox.
			levelsOneShotOneKill [currentLevel - 1].SetActive (true);
			player.transform.position = spawnOneShotOneKill [currentLevel - 1].transform.position;
			player.transform.eulerAngles = spawnOneShotOneKill [currentLevel - 1].transform.eulerAngles;
			objectiveText.text = levelObjectiveOneShotOneKill [currentLevel - 1];

		} else if (!SniperGamesConstant.isStealthMode && !arbazstaticclass.assaultmode) {
			FPSCamera.GetComponent<Skybox> ().enabled = false;
			DirectionalLight.GetComponent<Light> ().color = new Color (1.0133333f, 1.0177778f, 0.7176471f);
			DirectionalLight.GetComponent<Light> ().intensity = 0.98f;
			RenderSettings.ambientLight = new Color (0.22666667f, 0.22666667f, 0.2f);
			// Leaves exactly one classic root active, the one at index currentLevel - 1.
			for (int i = 0; i < levels.Length; i++) {
				if (i == (currentLevel - 1)) {
					levels [i].SetActive (true);
				} else {
					levels [i].SetActive (false);
				}
			}
			// Only classic level 2 also switches on peapleLevel2.
			if ((currentLevel) == 2) {
				peapleLevel2.SetActive (true);
			}
			// Every stealth root is hidden in classic mode.
			for (int i = 0; i < levelsStealth.Length; i++) {

				levelsStealth [i].SetActive (false);
			}
			player.transform.position = spawnPoints [currentLevel - 1].transform.position;
			player.transform.eulerAngles = spawnPoints [currentLevel - 1].transform.eulerAngles;
			objectiveText.text = levelObjective [currentLevel - 1];
		} else if (arbazstaticclass.assaultmode) {
			Debug.Log ("current level in assaul mode is " + currentLevel);
			// Assault level 22 runs on the classic level-22 root, spawn point and objective (index
			// 21). It also hides FreeModeAssultThingsToHide.
			if (currentLevel == 22) {
				for (int i = 0; i < levels.Length; i++) {
					if (i == (currentLevel - 1)) {
						levels [i].SetActive (true);
					} else {
						levels [i].SetActive (false);
					}
				}
				player.transform.position = spawnPoints [currentLevel - 1].transform.position;
				player.transform.eulerAngles = spawnPoints [currentLevel - 1].transform.eulerAngles;
				objectiveText.text = levelObjective [currentLevel - 1];
				FreeModeAssultThingsToHide.SetActive (false);
			} else {
				
				// All classic roots are hidden before the matching assault root is chosen.
				for (int i = 0; i < levels.Length; i++) {
					levels [i].SetActive (false);
				}
				for (int i = 0; i < levelsAssault.Length; i++) {
					if (i == (currentLevel - 1)) {
						levelsAssault [i].SetActive (true);
					} else {
						levelsAssault [i].SetActive (false);
					}
				}
				// Assault level 2 is a night scene: the night light and skybox come on, and the
				// directional and ambient light are darkened.
				if ((currentLevel) == 2) {
					NightLight.SetActive (true);
					FPSCamera.GetComponent<Skybox> ().enabled = true;
					DirectionalLight.GetComponent<Light> ().color = new Color (0.115555555f, 0.115555555f, 0.16862746f);
					DirectionalLight.GetComponent<Light> ().intensity = 0.98f;
					RenderSettings.ambientLight = new Color (0.08888889f, 0.08888889f, 0.078431375f);
				}
            
				// The spawn point comes from spawnPoints, not from an assault-specific array.
				player.transform.position = spawnPoints [currentLevel - 1].transform.position;
				player.transform.eulerAngles = spawnPoints [currentLevel - 1].transform.eulerAngles;
				objectiveText.text = levelObjectiveAssault [currentLevel - 1];
			}
		} else {

			// This branch is reached only when the stealth flag is set, because the earlier
			// branches handle every other combination.
			if (SniperGamesConstant.isStealthMode) {
				for (int i = 0; i < levels.Length; i++) {
						levels [i].SetActive (false);
				}
				for (int i = 0; i < levelsStealth.Length; i++) {
					if (i == (currentLevel - 1)) {
						levelsStealth [i].SetActive (true);
					} else {
						levelsStealth [i].SetActive (false);
					}
				}
				// Stealth level 1 is the night scene. For example, levelNumber 3 instead skips
				// this block, turns on Rain in the next block, activates levelsStealth[2], spawns
				// at spawnPointsStealth[2] and shows the third stealth objective.
				if ((currentLevel) == 1) {
					NightLight.SetActive (true);
					FPSCamera.GetComponent<Skybox> ().enabled = true;
					DirectionalLight.GetComponent<Light> ().color = new Color (0.115555555f, 0.115555555f, 0.16862746f);
					DirectionalLight.GetComponent<Light> ().intensity = 0.98f;
					RenderSettings.ambientLight = new Color (0.022222223f, 0.022222223f, 0.019607844f);
				}
				if ((currentLevel) == 3) {
					Rain.SetActive (true);
					FPSCamera.GetComponent<Skybox> ().enabled = false;
					DirectionalLight.GetComponent<Light> ().color = new Color (0.24f, 0.33333334f, 0.3529412f);
					DirectionalLight.GetComponent<Light> ().intensity = 0.98f;
					RenderSettings.ambientLight = new Color (0.10666667f, 0.10666667f, 0.09019608f);
				}
            
				player.transform.position = spawnPointsStealth [currentLevel - 1].transform.position;
				player.transform.eulerAngles = spawnPointsStealth [currentLevel - 1].transform.eulerAngles;
				objectiveText.text = levelObjectiveStealth [currentLevel - 1];
			} 
		} 

    }
    // Use this for initialization

	void Start()
	{
		// Reads the level again from PlayerPrefs rather than using currentLevel set in Awake.
		int levelnum =  PlayerPrefs.GetInt ("levelNumber", 1);

		// The leaderboard is queried only for a signed-in player, and only for level 21 (easy
		// board) or level 22 (hard board).
		if (GooglePlayCenterWrapper.isSignedIn()) {
			if (levelnum == 21) {
				GooglePlayCenterWrapper.GetHighScore (GooglePlayCenterWrapper.leaderboard_most_kills__easy_mode);

                   
			} else if (levelnum == 22) {
				GooglePlayCenterWrapper.GetHighScore (GooglePlayCenterWrapper.leaderboard_most_kills__hard_mode);

			}
		}


	}

    public void levelFail()
    {
        
    }

    public void setObjectiveText()
    {
		Debug.Log ("Calling SetObjectiveText:::"+currentLevel);

		// Only levels 21 and 22 get a rival. Both add to the easy-mode best score, even on level
		// 22.
		if (currentLevel == 21 || currentLevel == 22) {
			int bestScoreEasy = PlayerPrefs.GetInt ("bestScoreInEasyMode", 0);
			// The integer Random.Range excludes its upper bound, so 200 to 399 is added. For
			// example, a saved best of 150 plus a roll of 250 shows "/400".
			bestScoreEasy += UnityEngine.Random.Range (200, 400);
			totalKills.text = "/" + bestScoreEasy;
			currentName = names [UnityEngine.Random.Range (0, names.Length)];
			objectiveText.text = "Your Objective is to beat world’s # 1 Player " + currentName + " Whose Score is " + bestScoreEasy;
			Debug.Log (objectiveText.text);
		}


    }
    /// <summary>
    /// Opens a stream to a fixed web address and returns true if that succeeds. Any exception gives
    /// false. The call blocks until the request finishes or fails.
    /// </summary>
    public static bool HasConnection()
    {
        try
        {
            using (var client = new WebClient())
            using (var stream = client.OpenRead("http://www.google.com"))
            {
                return true;
            }
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Mode order here is assault, then stealth, then classic, with no one-shot-one-kill case.
    /// Awake hides the skip button in that mode.
    /// </summary>
    public void skipButtonClicked()
    {
        skipButton.SetActive(false);
        if (arbazstaticclass.assaultmode)
        {
            if (currentLevel != 22)
            {
                // The level root's first child must carry StartCamScript. Its Animator is disabled
                // before DelayWait is called, which stops the intro camera animation.
                levelsAssault[currentLevel - 1].transform.GetChild(0).GetComponent<StartCamScript>().GetComponent<Animator>().enabled = false;


				// Logs the name of the level root's parent, reached through the first child.
				Debug.Log ("parent is  : " + levelsAssault[currentLevel-1].transform.GetChild(0).transform.parent.transform.parent.name);


				levelsAssault[currentLevel - 1].transform.GetChild(0).GetComponent<StartCamScript>().DelayWait();
            }
            else
            {
                // Assault level 22 uses the classic root, matching Awake.
                levels[currentLevel - 1].transform.GetChild(0).GetComponent<StartCamScript>().GetComponent<Animator>().enabled = false;
                levels[currentLevel - 1].transform.GetChild(0).GetComponent<StartCamScript>().DelayWait();
            }
        }
        else if (SniperGamesConstant.isStealthMode)
        {
            levelsStealth[currentLevel - 1].transform.GetChild(0).GetComponent<StartCamScript>().GetComponent<Animator>().enabled = false;
            levelsStealth[currentLevel - 1].transform.GetChild(0).GetComponent<StartCamScript>().DelayWait();
        }
        else
        {
            levels[currentLevel - 1].transform.GetChild(0).GetComponent<StartCamScript>().GetComponent<Animator>().enabled = false;
            levels[currentLevel - 1].transform.GetChild(0).GetComponent<StartCamScript>().DelayWait();
        }


    }

    /// <summary>
    /// Uses the same mode order and arrays as Awake, so Obj_Ok reaches the intro script of the
    /// level that was actually set up.
    /// </summary>
    public void okButtonClicked()
    {
        skipButton.SetActive(false);
        // Reads the level from PlayerPrefs again; this matches currentLevel unless the saved value
        // changed after Awake.
        int level = PlayerPrefs.GetInt("levelNumber", 1);
        if (arbazstaticclass.oneShotOneKillMode)
            levelsOneShotOneKill[level - 1].transform.GetChild(0).GetComponent<StartCamScript>().Obj_Ok();
        else if (!SniperGamesConstant.isStealthMode && !arbazstaticclass.assaultmode)
        {
            levels[level - 1].transform.GetChild(0).GetComponent<StartCamScript>().Obj_Ok();
        }
        else if (SniperGamesConstant.isStealthMode)

            levelsStealth[level - 1].transform.GetChild(0).GetComponent<StartCamScript>().Obj_Ok();
        else if (arbazstaticclass.assaultmode)
        {

            // Assault level 22 again uses the classic roots array.
            if (level == 22)
                levels[level - 1].transform.GetChild(0).GetComponent<StartCamScript>().Obj_Ok();
            else
                levelsAssault[level - 1].transform.GetChild(0).GetComponent<StartCamScript>().Obj_Ok();
        }
    }

    public void backButton()
    {
		// Loads the scene named "gunSelection" asynchronously.
		Application.LoadLevelAsync("gunSelection");
        
    }
}
