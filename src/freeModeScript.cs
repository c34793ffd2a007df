/*
 * Runs the endless mode. Awake resets the stored counters and starts the spawning, and prisoners
 * get paths in turn from five spawn points. Each escape raised by destroyPrisoner comes in through
 * onEscapeTrigger, which updates the chance icons and the count text. Once the stored deadCount
 * reaches deadCount, spawning stops, the best score is saved and the fail screen opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class freeModeScript : MonoBehaviour {

	public GameObject[] prefebs;

	public GameObject[] spawnPopints;


	public GameObject[] chnaces;

	public GameObject killedUi;
	public GameObject escapedUI;

	public float speed = 0.5f;
	public float delay = 1f;

	public GameObject People;

	public GameObject EscapedCount;

	public Text countText;

	public Text KilledCount;

	public Text GameFailText;

	public int deadCount;

	public FailScript levelFailScript;

	public SWS.PathManager[] paths;

	/// <summary>
	/// These static fields are shared by every instance, so Awake and OnEnable reset them at the
	/// start of each run.
	/// </summary>
	static int number = 0;

	static int count;
	static int deathCount;
	static bool once;
	GameCenter gameCenter;


	void OnEnable()
	{
		once = false;
		deathCount = 0;
		// OnEnable subscribes and OnDisable unsubscribes, so a disabled instance gets no escape
		// events.
		destroyPrisoner.escaped += onEscapeTrigger;
	}



	void onEscapeTrigger(GameObject go)
	{
		deathCount++;
		prisonDeadCount ();
		Destroy(go);
	}

	void Awake () {

		People.SetActive (false);
		PlayerPrefs.SetInt ("deadCount", 0);

		PlayerPrefs.SetInt ("killCountInEasyMode", 0);
		PlayerPrefs.SetInt ("killCountInHardMode", 0);
		PlayerPrefs.SetInt ("killCountInAssualtMode", 0);

		count = 0;
		ConsoliAds.Instance.LogScreen ("Free Mode Started");


		// Spawning starts every second, and spawnPrisonerAtStart later moves it to the delay
		// interval.
		InvokeRepeating ("spawnPrisonerAtStart", 0.1f, 1f);
		number = 0;

		EscapedCount.SetActive (true);

		countText.text = "0";
		for (int i = 0; i < chnaces.Length; i++) {
			chnaces [i].SetActive (false);
		}


		killedUi.SetActive (true);
		escapedUI.SetActive (true);

	
		int level = PlayerPrefs.GetInt ("levelNumber", 1);
		if (level == 22 && arbazstaticclass.assaultmode) {

			ConsoliAds.Instance.LogScreen ("Free Assualt Mode Started");
			Debug.Log ("Assualt mode in free mode is started");

		}

	}

	// Use this for initialization
	void Start () {
		gameCenter = new GameCenter ();
	}


	void spawnPrisonerAtStart()
	{
		// Calls 0 to 9 spawn ten prisoners about a second apart. The eleventh call stops this
		// timer and starts SpawnPrisoner every delay seconds.
		if (count < 10) {
		
			SpawnPrisoner ();
			count++;
		}else {
			CancelInvoke ("spawnPrisonerAtStart");
			InvokeRepeating ("SpawnPrisoner", 0.1f, delay);
		}
	}


	void SpawnPrisoner()
	{

		// number % 5 picks the spawn point and the path in turn, so both arrays need at least five
		// entries. When number is 7, index 2 is used.
		GameObject go = Instantiate (prefebs [0], spawnPopints [number%5].transform.position, spawnPopints[number%5].transform.rotation);


		go.GetComponent<SWS.splineMove> ().SetPath (paths [number%5]);
		go.GetComponent<SWS.splineMove> ().enabled = true;
		go.GetComponent<SWS.splineMove>().speed = speed;
		go.GetComponent<Animator>().speed = speed;
		go.GetComponent<DamageManager> ().killedCount = KilledCount; 
		number++;


	}

	public void prisonDeadCount()
	{

		int prisonerCount = PlayerPrefs.GetInt ("deadCount", 0);

		int level = PlayerPrefs.GetInt ("levelNumber", 1);
	    

		// The icons light up to match the count: with five icons and a count of 2, the first two
		// are switched on.
		if (prisonerCount > 0) {
			if (prisonerCount < chnaces.Length) {
				for (int i = 0; i < prisonerCount; i++) {
					chnaces [i].SetActive (true);
				}
			} else if (prisonerCount > 3) {
				for (int i = 0; i < chnaces.Length; i++) {
					chnaces [i].SetActive (true);
				}
			}
		}

		countText.text = prisonerCount.ToString ();

		// If the level number is 21, the easy-mode kill count is checked against the easy-mode
		// best score. If it is 22, the hard-mode scores are checked. A better score is stored and
		// submitted to the leaderboard.
		if (prisonerCount >= deadCount) {
			if (level == 21) {

				int score =	PlayerPrefs.GetInt ("killCountInEasyMode");

				int bestScore = PlayerPrefs.GetInt ("bestScoreInEasyMode");
				if (bestScore < score) {

					PlayerPrefs.SetInt ("bestScoreInEasyMode", score);

					GooglePlayCenterWrapper.SubmitScore (GooglePlayCenterWrapper.leaderboard_most_kills__easy_mode, score);

				}
			}


			if (level == 22) {

				int score = PlayerPrefs.GetInt ("killCountInHardMode");

				int bestScore = PlayerPrefs.GetInt ("bestScoreInHardMode");
				if (bestScore < score) {

					PlayerPrefs.SetInt ("bestScoreInHardMode", score);

					GooglePlayCenterWrapper.SubmitScore (GooglePlayCenterWrapper.leaderboard_most_kills__hard_mode, score);

				}
			}

			// once stops a second fail from being scheduled when more escapes come in after the
			// limit is reached.
			if (!once) {
				once = true;
				CancelInvoke ("SpawnPrisoner");
				Invoke ("gameFail", 2f);
				print ("fail is calling from here ");
			} else {
				print ("fail not working  ");
			}
		}

	}

	void gameFail()
	{
		GameFailText.text = "Oh! You almost beat " +GamePlayScript.currentName+ "! , Let's pull ourselves together and try again!";
		levelFailScript.FailClick ();
	}


	void OnDisable()
	{
		destroyPrisoner.escaped -= onEscapeTrigger;
		CancelInvoke ("SpawnPrisoner");
	}

}
