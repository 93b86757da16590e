/*
 * Runs one play session. Awake spawns the car prefab picked by the saved "car" index, Update adds
 * score and checks for death, and End slows time, counts down a revive offer while lives remain,
 * then writes score and coin totals to PlayerPrefs and loads the main menu. Respawn undoes End's
 * slowdown, stops End and blinks the car with its collider off. Other scripts report hits through
 * DamagePlayer and score through AddScore, and the lives count is kept on BonusManager.
 */
using UnityEngine;
using System.Collections;

public class GameManager : SingletonBehaviour<GameManager> {
    public CarBehaviour playerCarBehaviour;
    /// <summary>
    /// Reads and writes BonusManager's count; End checks it to decide whether to show the revive
    /// countdown.
    /// </summary>
    public int livesCount
    {
        get { return BonusManager.instance.livesNumber; }
        set { BonusManager.instance.livesNumber = value; }
    }

    public float speedMultiplier = 1.0f;
    public float acceleration = 0.01f;
    [HideInInspector]
    public Transform playerTransform;
    public float speed;
    public float playerHP;
    public GameObject[] carPrefabs;
    public bool pause;
    public int coins;
    public int nitroCount;
    public int nukeCount;

    float fScore;
    /// <summary>
    /// Score builds up as a float and is rounded only when read.
    /// </summary>
    public int score { get { return Mathf.RoundToInt(fScore); } }

    public bool respawnReady;

    public int carIndex;

    public bool shield;
    public bool nitroboost;
    public bool doublescore;

    float oppositeLaneDuration;

	public float gameTime;

	public static bool gameEnded;

    /// <summary>
    /// True only after more than half a second in a row in the region that Update tests with XTrack
    /// below 16.
    /// </summary>
    public bool oppositeLane
    {
        get
        {
            return oppositeLaneDuration > 0.5f;
        }
    }


    

    

    public void AddScore(float qty)
    {
        fScore += qty;
    }

    public void Respawn()
    {
        StartCoroutine("Respawn_");
    }

    IEnumerator Respawn_()
    {
        playerTransform.collider.enabled = false;
    	// Health restarts from the car index: car 0 gets 0.4 and car 3 gets 1.0.
    	playerHP = (carIndex + 2) * 0.2f;
        pause = false;
        StraightEndlessCamera.instance.enabled = true;
        // Restores normal time after End's slow motion; stopping End here also cancels its
        // countdown and the save-and-load that follows it.
        Time.fixedDeltaTime = 0.02f;
        Time.timeScale = 1.0f;
        enabled = true;
        StopCoroutine("End");
        respawnReady = false;
        HUD.instance.reviveButton.SetActive(false);
        // Twelve toggles 0.1 s apart blink the car for about 1.2 s with its collider off; an even
        // count leaves the renderers as they started.
        for (int i = 0; i < 12; i++)
        {
            yield return new WaitForSeconds(0.1f);
            foreach (MeshRenderer m in playerTransform.GetComponentsInChildren<MeshRenderer>())
            {
                m.enabled = !m.enabled;
            }
        }
        StopCoroutine("End");
        playerTransform.collider.enabled = true;
    }

    void Awake()
    {
        carIndex = PlayerPrefs.GetInt("car", 0);
        // Spawned at z = -4950.
        GameObject playerCar = Instantiate(carPrefabs[carIndex], Vector3.back * 4950f, Quaternion.identity) as GameObject;
        playerCar.name = "player";
        playerCarBehaviour = playerCar.GetComponent<CarBehaviour>();
        playerTransform = playerCar.transform;
        // Starting speed grows by one per car index; FixedUpdate then adds acceleration every
        // physics step.
        speed += carIndex;
        playerHP = (carIndex + 2) * 0.2f;
        StraightEndlessCamera.instance.target = playerCar.rigidbody;
    }

    void Start()
    {
        StraightEndlessCamera.instance.target = playerCarBehaviour.rigidbody;
		gameEnded=false;
    }

    void Update()
    {
        // Disabling this component stops Update and FixedUpdate so End is started once, while
        // coroutines keep running.
        if (playerHP == 0)
        {
            enabled = false;
            StartCoroutine("End");
        }

        if (StraightEndlessGenerator.XTrack(playerTransform.position.x) < 16)
        {
            oppositeLaneDuration += Time.deltaTime;
        }
        else
        {
            oppositeLaneDuration = 0f;
        }

		// Every 0.25 s of scaled time, score gains 0.5 times speedMultiplier squared times the
		// car's speedMultipler cubed, doubled after more than a second in the opposite lane; e.g.
		// all multipliers 1 and 1.5 s there gives +1 per tick.
		if (lastScoreAddTimestamp + 0.25f < Time.time)
        
        {
            fScore += 0.5f * speedMultiplier * speedMultiplier * playerCarBehaviour.speedMultipler * playerCarBehaviour.speedMultipler * playerCarBehaviour.speedMultipler * (oppositeLaneDuration > 1f ? 2 : 1);
			lastScoreAddTimestamp = Time.time;
		}

        if (!pause)
        {
            gameTime += Time.deltaTime;
        }

    }

    IEnumerator End()
    {
        // Slow motion at 2% speed; fixedDeltaTime is scaled by the same factor, from 0.02 to
        // 0.0004, so physics steps keep pace with the slowed clock.
        Time.timeScale = 0.02f;
        Time.fixedDeltaTime *= Time.timeScale;
        SoundManager.instance.PlayDeathSound();
        float cameraSpeed = 0.09f;
        // Over 40 physics steps the camera is pushed forward by a step that shrinks 4% each time.
        for (int i = 0; i < 40; i++)
        {
            StraightEndlessCamera.instance.enabled = false;
            StraightEndlessCamera.instance.transform.position += Vector3.forward * cameraSpeed;
            cameraSpeed *= 0.96f;
            yield return new WaitForFixedUpdate();
        }
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = 0.02f;
        pause = true;

        respawnReady = true;
        // Counts down 3, 2, 1, 0 with a one-second wait each, leaving early once no lives remain;
        // since Respawn stops this coroutine, the code after the loop runs only when no respawn
        // happened.
        for (int i = 3; i >= 0; i--)
        {
            if (livesCount == 0)
                break;
                
            HUD.instance.reviveButton.SetActive(true);
            HUD.instance.reviveText.text = i.ToString();
            yield return new WaitForSeconds(1.0f * Time.timeScale);
        }

        // Saves the best, cumulative and last score and the session's coins, and adds those coins
        // to the "tg" balance that PanelStart spends.
        if (PlayerPrefs.GetInt("hsc", 0) < score)
		{
			PlayerPrefs.SetInt("hsc", score);
		}

		PlayerPrefs.SetInt("tsc", PlayerPrefs.GetInt("tsc", 0) + score);

		PlayerPrefs.SetInt("lsc", score);



		PlayerPrefs.SetInt("lg", coins);
		
		
		PlayerPrefs.SetInt("tg", PlayerPrefs.GetInt("tg", 0) + coins);

		gameEnded = true;

        Application.LoadLevel("main menu");
    }


    public void DamagePlayer(float amount, bool includeResistance)
    {
        // Hits within 0.15 s of the last accepted hit are ignored; the shield halves damage, the
        // sign of amount is dropped, and health is clamped to 0 to 1.
        if (lastDamageTimestamp < Time.time - 0.15f)
        {
            playerHP = Mathf.Clamp01(playerHP - Mathf.Abs(amount / (shield ? 2 : 1)));
            // The hit sound is skipped for the blow that brings health to 0.
            if (playerHP > 0)
            {
                SoundManager.instance.PlayHitSound();
            }
            lastDamageTimestamp = Time.time;
        }
        else
        {
            Debug.Log(lastDamageTimestamp.ToString() + " > " + (Time.time - 0.05f).ToString());
        }
    }

    void FixedUpdate()
    {
        speed += acceleration;
    }

    float lastScoreAddTimestamp;
    float lastDamageTimestamp;
}
