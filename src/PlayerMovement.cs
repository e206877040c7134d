/*
 * A Unity player controller. Awake turns on the level object picked by
 * MenuSelection.gidecegilevel, finds the waypoint objects named "H (i)", puts the player and
 * camera at the first one, reads a stored count from PlayerPrefs and sets up interstitial ads
 * unless they are switched off. Each frame, Update fades the damage overlay, points an arrow at
 * the current waypoint, decides death and finish from the mode flags koyuGec, koyuKurtar and
 * koyuKoru, tints the health bar and saves progress on finish. FixedUpdate moves, turns and
 * animates the rigidbody from the touch DPad. Triggers and the public button methods change
 * health, pause and scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class PlayerMovement : MonoBehaviour {
	
	public Image healthSlider;
	public Image blood;
	public Image barColor;

	public float healtEksi;
	public Transform healthFx;
	float speed=2.1f;
	float health = 100f;
	float flashSpeed = 5f;
	float healthArti = 20f;
	public static float timerFinish;
	public static bool isDead;
	public static bool bitis;
	public static float finishHealt= 1f;

	float timer;


	bool damaged;
	bool oldu;
	Color flashColour = new Color (1f, 0f, 0f, 0.1f);

	public Transform hedefBak;
	public Transform okTransorm;

	public GameObject gameOver;
	public GameObject pauseMenu;
	public GameObject finishMenu;
	public GameObject healthButton;
	
	Vector3 movement;
	Animator anim;
	Rigidbody playerRigidbody;


	private int levelSayisi;

	private int canEkleSayi;
	private int reklamiKapat;
	public float verilenSure;
	public float verilenOldurme;

	public Text canEkleText;
	public AudioClip deathSound;

	public bool koyuGec;
	public bool koyuKurtar;
	public bool koyuKoru;

	Shooter shooter;

	public GameObject[] levellar;


	public GameObject[] hedef;
	private int hedefNo;
	private Transform gidilecekNokta;
	public Transform cameras;

	//ADMOB

	private string InterstitialUnityId= "ca-app-pub-0000000000000000/0000000000";


	void Awake ()
	{
		// A value of 0 or 1 turns on levellar[0]; any other value n turns on levellar[n-1], so 3
		// turns on the third element.
		if (MenuSelection.gidecegilevel == 0) {
			levellar [0].SetActive (true);
		} else {
			levellar [MenuSelection.gidecegilevel - 1].SetActive (true);
		}

		if (GameObject.Find("Sound")!= null) {
			GameObject.Find("Sound").GetComponent<AudioSource>().volume=0.35f;
		}

		// Each inspector slot is replaced by the scene object with that index in its name. Find
		// returns null when no such object exists.
		for(int i = 0; i < hedef.Length; i++)
		{
			hedef[i] = GameObject.Find("H (" + i +")");
		}
		
		gidilecekNokta = hedef [0].transform;
		transform.position = gidilecekNokta.position;
		// The camera starts 3.66 units above and 7.23 units behind the first waypoint.
		cameras.position = new Vector3 (gidilecekNokta.position.x, gidilecekNokta.position.y+3.66f, gidilecekNokta.position.z-7.23f);	
		timer = 0;
		anim = GetComponent <Animator> ();
		shooter = GetComponent <Shooter> ();
		playerRigidbody = GetComponent <Rigidbody> ();

		// GetInt returns 0 when the key is absent, so the health button is hidden below.
		canEkleSayi = PlayerPrefs.GetInt("CanSayisi");
		canEkleText.text = "" + canEkleSayi;

		// The value is stored as a float and cut to an int. Only exactly 1 skips ad setup.
		reklamiKapat = (int) PlayerPrefs.GetFloat ("ReklamKapat");
		
		gameOver.SetActive(false);
		pauseMenu.SetActive (false);
		finishMenu.SetActive (false);
		

		// Static fields keep their values across scene loads, so they are reset here.
		bitis = false;
		
		isDead = false;
		EnemyScript.girdi = 0;

		if (canEkleSayi > 0) {
			healthButton.SetActive(true);
		}else if(canEkleSayi <= 0){
			healthButton.SetActive(false);
		}

		if (reklamiKapat != 1) {
			if (SA_Singleton<AndroidAdMobController>.instance.IsInited) {
				if(!SA_Singleton<AndroidAdMobController>.instance.InterstisialUnitId.Equals(InterstitialUnityId))
				{
					SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(InterstitialUnityId);
				}
			}else {
				
				SA_Singleton<AndroidAdMobController>.instance.Init(InterstitialUnityId);
			}
		}

		

	}

	
	void Start ()	{
		// The player already stands on hedef[0], so the arrow starts at the next waypoint.
		hedefNo = 1;
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
	}
	
	
	void Update ()	{

		Health ();
		Hedef ();

		// koyuGec and koyuKurtar die at health 0 or less. koyuKoru dies when EnemyScript.girdi
		// equals 5, whatever the health. With no mode flag set, isDead is never set true here.
		if (koyuGec || koyuKurtar) {
			if (health <= 0) {
					isDead = true;
			} 
		} else if (koyuKoru){
			if (EnemyScript.girdi == 5) {
				isDead = true;
			} 
		}else if (health > 0){
			isDead = false;
		}

		if (Input.GetKey (KeyCode.Escape)) {
			PauseMenu ();
		}

		if (health <= 40) {
			barColor.color = Color.Lerp (barColor.color, Color.red, flashSpeed * Time.deltaTime);
		} else if (health <= 75 && health > 40) {
			barColor.color = Color.Lerp (barColor.color, new Color (223f / 255f, 1f, 111f / 255f, 1f), flashSpeed * Time.deltaTime);
		} else {
			barColor.color = new Color (0, 255, 0, 255);
		}

		// With verilenOldurme 10, koyuKurtar finishes once ScoreManager.score/5 reaches 10.
		if (koyuKoru == true) {
			if (timer >= verilenSure) {
				bitis = true;
			}
		}

		if (koyuKurtar == true) {
			if (ScoreManager.score/5 >= verilenOldurme) {
				bitis = true;
			}
		}
			
		// The clamp comes after the fill, so a frame above 100 fills from the unclamped value.
		healthSlider.fillAmount = health / 100;
		if(health>100){
			health = 100;
		}


		// The timer adds scaled time, so it stops while timeScale is 0.
		timer += 1 * Time.deltaTime;

		// If the player has just died (once: isDead stays true on the following frames)...
		if (isDead && !oldu) {
			// oldu makes the sound, the animation and the delayed menu happen once.
			oldu = true;

			GetComponent<AudioSource>().PlayOneShot(deathSound);

			anim.Play("Death");
			Invoke("GameOverMenu",1.5f);
		}


		// This repeats every frame while bitis holds. The saved level only rises: finishing level
		// 2 stores 3 if the stored value is lower.
		if (bitis) {
			finishMenu.SetActive(true);
			timerFinish = timer;
			finishHealt = health;

			levelSayisi = MenuSelection.gidecegilevel+1;

			if(levelSayisi > PlayerPrefs.GetInt ("LevelKayit"))
			{
				PlayerPrefs.SetInt ("LevelKayit", levelSayisi);
			}
		}
	}


	void Hedef(){

		hedefBak = hedef [hedefNo].transform;
		okTransorm.LookAt (hedefBak);

		// The index stops at the last waypoint, so the arrow stays on it.
		if (Vector3.Distance (transform.position, hedef [hedefNo].transform.position) < 4 && hedefNo < hedef.Length - 1) {
			hedefNo ++;

		}
	}

	void GameOverMenu() {
		gameOver.SetActive (true);
		// MainMenu and Restart set timeScale back to 1.
		Time.timeScale = 0;
	}
	
	void FixedUpdate ()
	{
		float h = TouchControlsKit.TCKInput.GetAxis("DPad", "Horizontal");
		float v = TouchControlsKit.TCKInput.GetAxis("DPad", "Vertical");

		if (!isDead) {
			Move (h, v);
			Turning ();
			Animating (h, v);
		}

		// Move with zero input targets the current position.
		if (bitis) {
			Move (0f, 0f);
		}
	}
	
	void Move (float h, float v)
	{
		movement.Set (h, 0f, v);
		// Normalizing keeps diagonal input as fast as straight input. The player moves 2.1 units
		// per second.
		movement = movement.normalized * speed * Time.deltaTime;
		
		playerRigidbody.MovePosition (transform.position + movement);
	}
	
	void Turning ()
	{
		transform.LookAt (transform.position + movement);
	}
	
	void Animating (float h, float v)
	{
		// Create a boolean that is true if either of the input axes is non-zero.
		bool walking = h != 0f || v != 0f;
		// The animator parameter depends on whether the Shooter has bullets left.
		if (shooter.bulletSayi > 0) {
			// Tell the animator whether or not the player is walking.
			anim.SetBool ("Run", walking);
		} else if (shooter.bulletSayi <= 0){
			anim.SetBool ("AtessizRun", walking);
		}
	}

	void Health ()
	{

		// If the player has just been damaged...
		if(damaged)
		{
			// ... set the colour of the damageImage to the flash colour.
			blood.color = flashColour;
		}
		// Otherwise...
		else
		{
			// ... transition the colour back to clear.
			blood.color = Color.Lerp (blood.color, Color.clear, flashSpeed * Time.deltaTime);
		}

		// Clearing the flag each frame sets the flash once per hit, after which it fades.
		damaged = false;
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Hand")
		{
			// Health can go below zero here. Update judges death.
			health -= healtEksi;
			damaged = true;

			
		}

		if (other.tag == "FinishMenu") {
			if(koyuGec == true)
			{
				bitis = true;
			}
		}

		if (other.tag == "Can") {
			// Pickups can raise health above 100 until Update clamps it.
			health = health + healthArti;
			Instantiate (healthFx, transform.position, Quaternion.identity);
			Destroy (other.gameObject);
		}

	}

	public void CanEkle(){

		// Each use adds 30 health and saves the lowered count at once.
		if (canEkleSayi > 0) {
			health = health + 30;
			canEkleSayi--;
			PlayerPrefs.SetInt("CanSayisi",canEkleSayi);
			canEkleText.text = "" + canEkleSayi;
			if(canEkleSayi <= 0){
				healthButton.SetActive(false);
			}
		}

	}

	public void PauseMenu()
	{
		Time.timeScale = 0;
		pauseMenu.SetActive (true);

	}

	public void ResumeGame(){
		Time.timeScale = 1;
		pauseMenu.SetActive (false);
		// Resuming also asks for a new interstitial ad.
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
	}

	public void MainMenu(){
		Time.timeScale = 1;
		Application.LoadLevel ("GameInMenu");
	}

	public void Restart(){
		Time.timeScale = 1;
		// This reloads the current scene by index.
		Application.LoadLevel (Application.loadedLevel);
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
	}

}
