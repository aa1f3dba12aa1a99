/*
 * Runs one combat level. Awake places the player and turns on the level object chosen by
 * LevelSelectionAttack.LevelNo, and records that level's enemy count. Start resets the per-scene
 * flags, loads the saved currency totals from PlayerPrefs and grants each weapon whose PlayerPrefs
 * flag is 1. Each frame, Update recounts the objects tagged "Enemy", refreshes the counter text
 * and checks how the level ends. If no enemies remain and health is above zero, the wait coroutine
 * sets clear two seconds later; if enemies remain and the health bar is empty, lvlfailled is set.
 * The fail and complete blocks swap the HUD for a result panel and start TimeScale, which freezes
 * the game. On completion they also add fixed rewards and write an unlock key, and the public
 * methods serve the pause, resume, restart and scene buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gamecontroller2 : MonoBehaviour
{
	private GameObject[] Friend;
	public AudioClip click;

	public GameObject MainCam;
	private AudioListener audio;
	public int Completecheck;

	public static bool Completechecks;

	public GameObject PauseBtn;



	public GameObject lv1;
	public GameObject lv2;
	public GameObject lv3;
    public GameObject lv4;
    public GameObject lv5;
    public GameObject lv6;
    public GameObject lv7;
    public GameObject lv8;
	public GameObject lv9;
	public GameObject lv10;
	public GameObject lv11;
	public GameObject lv12;
	public GameObject lv13;
	public GameObject lv14;
	public GameObject lv15;
	public GameObject lv16;
	public GameObject lv17;
	public GameObject lv18;
	public GameObject lv19;
	public GameObject lv20;

	public GameObject Radar;

	public GameObject player2;

	public GameObject playerTag;
	public GameObject Heath;
	public GameObject Pusebtn;
	public Image healthbar;

	public Text remaining_enemy;

	public GameObject cleared;

	public GameObject paused;
	/// <summary>
	/// Set by Update when the health bar is empty while enemies remain. It is static, so the fail
	/// block and Start both reset it.
	/// </summary>
	public static bool lvlfailled;

	public GameObject failed;

	public GameObject Control;






	public GameObject FpsUI;
	private GameObject[] enemies;

	private bool pause;

	private bool fail;

	/// <summary>
	/// Set true by the wait coroutine two seconds after the last enemy is gone, and read and reset
	/// by the complete block in Update.
	/// </summary>
	public static bool clear;

	private bool ad = true;

	/// <summary>
	/// Used only as the denominator of remaining_enemy. Awake sets it per level; completion is
	/// decided by counting tagged enemies, not by this number.
	/// </summary>
	private int totalenemy;



	private bool addds;


	private int counter;

	private int pausecounter;




	/// <summary>
	/// Holds the object named "Click", found again every frame in Update. Every button method
	/// except next and Minetrig plays the click clip through its AudioSource.
	/// </summary>
	private GameObject audioSource;

	private bool onebool;

	private bool checklvl;
	/// <summary>
	/// dmd, cash and coin hold the per-level reward, which the complete block assigns just before
	/// adding it to the saved totals.
	/// </summary>
	public static int dmd;


	public static int cash;
	public static int coin;

	/// <summary>
	/// These are the running totals read in Start from the "allcoins", "allcash" and "alldmd" keys
	/// and written back to the same keys on completion.
	/// </summary>
	public static int SaveCoins;
	public static int SaveCash;
	public static int SaveDmd;


	public Text totalGold;
	public Text Coingamplay;

	public Text TotalCoin;

	public Text TotalCash;

	public Text totalGold1;
	
	public Text TotalCoin1;
	
	public Text TotalCash1;
	
	public Text totalGold2;
	
	public Text TotalCoin2;
	
	public Text TotalCash2;

	private bool goldCheck;


	/// <summary>
	/// This is a one-shot latch shared by the fail and complete blocks. Whichever block runs first
	/// sets it, and after that neither block can run again in this scene.
	/// </summary>
	private bool mybool;

	public GameObject M4;
	public GameObject ShootGun;
	public GameObject M5;
	public GameObject Ak47;
	public GameObject Sniper;


	public GameObject Env;

	public GameObject Mines;

	public GameObject Minebtn;

	/// <summary>
	/// Makes the level-complete ad call run at most once per scene, whichever of the fail block,
	/// the complete block or Paused reaches it first. Start clears it.
	/// </summary>
	private bool myAd;

	/// <summary>
	/// It is assigned in Start, not Awake. Until this Start runs, Instance returns whatever was
	/// stored before.
	/// </summary>
	private static Gamecontroller2 instance;

	private WeaponBehavior M4Weapon;
	private WeaponBehavior ShootGunWeapon;
	private WeaponBehavior M5Weapon;
	private WeaponBehavior Ak47Weapon;
	private WeaponBehavior SniperWeapon;
	
	
	public static Gamecontroller2 Instance {
		get { return instance; }
	}



	
	/// <summary>
	/// At most one of the twenty blocks matches LevelNo. Each block moves playerTag, sets its yaw,
	/// turns on the matching level object and sets totalenemy.
	/// </summary>
	void Awake ()
	{
		// The environment is activated before the Player tag lookup, so objects inside it can be
		// found.
		Env.SetActive (true);
		player2=GameObject.FindGameObjectWithTag("Player");

		if(LevelSelectionAttack.LevelNo==1)
		{
			// For level 1 the player starts at (5600, 8496, 2992) facing yaw 657, and the counter
			// shows out of 4.
			playerTag.transform.position =new Vector3 (5600, 8496, 2992);
			
			// Only y is replaced. x and z come from this controller's own rotation, not from
			// playerTag's. Euler angles wrap at 360, so 657 gives the same facing as 297.
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 657;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv1.SetActive (true);

			totalenemy=4;

			
		}
		
		
		
		
		if (LevelSelectionAttack.LevelNo == 2) {
			
			playerTag.transform.position =new Vector3 (5600, 8495, 2974);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 726;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

						lv2.SetActive(true);
			totalenemy=5;

		}
		if (LevelSelectionAttack.LevelNo == 3) {
			
			playerTag.transform.position =new Vector3 (5600, 8507  , 3118);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 626;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv3.SetActive(true);

			totalenemy=7;
			
		}


		if (LevelSelectionAttack.LevelNo == 4) {
			
			playerTag.transform.position =new Vector3 (5500.16f, 8494 , 3050);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 626;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv4.SetActive(true);

			totalenemy=5;
			
		}



		if (LevelSelectionAttack.LevelNo == 5) {
			
			playerTag.transform.position =new Vector3 (5500.16f, 8494 , 2987);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 626;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv5.SetActive(true);

			totalenemy=5;
			
		}




		if (LevelSelectionAttack.LevelNo == 6) {
			
			playerTag.transform.position =new Vector3 (5593, 8504.8f , 3100);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 692;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv6.SetActive(true);

			totalenemy=6;
			
		}



		if (LevelSelectionAttack.LevelNo == 7) {
			
			playerTag.transform.position =new Vector3 (5490, 8494 , 2972);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 735;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv7.SetActive(true);

			totalenemy=6;
			
		}


		if (LevelSelectionAttack.LevelNo == 8) {
			
			playerTag.transform.position =new Vector3 (5535, 8498 , 3100);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 735;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv8.SetActive(true);

			totalenemy=5;
			
		}





		if (LevelSelectionAttack.LevelNo == 9) {
			
			playerTag.transform.position =new Vector3 (5619, 8499 , 3013);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 735;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv9.SetActive(true);

			totalenemy=6;
			
		}

	
		if (LevelSelectionAttack.LevelNo == 10) {
			
			playerTag.transform.position =new Vector3 (5540, 8499 , 3117);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 920;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv10.SetActive(true);

			totalenemy=8;
			
		}




		if (LevelSelectionAttack.LevelNo == 11) {
			
			playerTag.transform.position =new Vector3 (5563, 8489 , 2991);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 1440;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv11.SetActive(true);

			totalenemy=8;
			
		}


		if (LevelSelectionAttack.LevelNo == 12) {
			
			playerTag.transform.position =new Vector3 (5615, 8497 , 2967);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 1081;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv12.SetActive(true);

			totalenemy=7;
			
		}


		if (LevelSelectionAttack.LevelNo == 13) {
			
			playerTag.transform.position =new Vector3 (5562, 8497 , 3062);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 1081;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv13.SetActive(true);

			totalenemy=8;
			
		}
	

		
		if (LevelSelectionAttack.LevelNo == 14) {
			
			playerTag.transform.position =new Vector3 (5503, 8494 , 2984);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 1002;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv14.SetActive(true);

			totalenemy=9;
			
		}
	

		if (LevelSelectionAttack.LevelNo == 15) {
			
			playerTag.transform.position =new Vector3 (5258, 8466 , 2989);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 1002;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv15.SetActive(true);

			totalenemy=7;
			
		}


		if (LevelSelectionAttack.LevelNo == 16) {
			
			playerTag.transform.position =new Vector3 (5157, 8457 , 2910);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 1158;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv16.SetActive(true);

			totalenemy=8;
			
		}


		if (LevelSelectionAttack.LevelNo == 17) {
			
			playerTag.transform.position =new Vector3 (5209, 8469 , 3070);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 1252;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv17.SetActive(true);

			totalenemy=9;
			
		}

		// Levels 17 and 18 use the same spawn position and yaw; they differ only in which level
		// object is enabled and in the count of 6.
		if (LevelSelectionAttack.LevelNo == 18) {
			
			playerTag.transform.position =new Vector3 (5209, 8469 , 3070);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 1252;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv18.SetActive(true);

			totalenemy=6;
			
		}

		if (LevelSelectionAttack.LevelNo == 19) {
			
			playerTag.transform.position =new Vector3 (5316, 8469, 2943);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 1252;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv19.SetActive(true);

			totalenemy=7;
			
		}


		// If LevelNo is outside 1–20, no block matches: no level object is enabled and totalenemy
		// stays 0.
		if (LevelSelectionAttack.LevelNo == 20) {
			
			playerTag.transform.position =new Vector3 (5212.52f, 8467 , 2973);
			
			Vector3 rot = transform.rotation.eulerAngles;
			
			rot.y = 1440;
			
			playerTag.transform.rotation = Quaternion.Euler (rot);

			lv20.SetActive(true);

			totalenemy=11;
			
		}
	
		
		
		
				
	}



	void Start ()
	{
		Friend = GameObject.FindGameObjectsWithTag ("Friend");

		addds = false;

		instance = this;

		myAd = false;

		// Time.timeScale persists across scene loads, and TimeScale may have set it to 0 in the
		// previous level, so the level starts unfrozen.
		Time.timeScale = 1;

		Completechecks = false;

		goldCheck = false;


       

		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run every total starts at
		// 0.
		SaveCoins = PlayerPrefs.GetInt ("allcoins");
		
		SaveCash = PlayerPrefs.GetInt ("allcash");
		
		SaveDmd = PlayerPrefs.GetInt ("alldmd");

		print (SaveCoins);




		onebool = false;

		mybool = false;

		onebool = false;

		checklvl = false;

		lvlfailled = false;
			
		pause = false;

		clear = false;

		fail = false;

		
	
	

		// The five WeaponBehavior components are cached once. The checks below only flip their
		// haveWeapon flags.
		M4Weapon = M4.GetComponent<WeaponBehavior> ();
		ShootGunWeapon = ShootGun.GetComponent<WeaponBehavior> ();
		M5Weapon = M5.GetComponent<WeaponBehavior> ();
		Ak47Weapon = Ak47.GetComponent<WeaponBehavior> ();
		SniperWeapon = Sniper.GetComponent<WeaponBehavior> ();

		// Every weapon except M4 is cleared first, so only flags equal to 1 grant it. M4 is never
		// cleared here, so without its flag it keeps the value set on the component.
		ShootGunWeapon.haveWeapon = false;
		M5Weapon.haveWeapon = false;
		Ak47Weapon.haveWeapon = false;
		SniperWeapon.haveWeapon = false;

		if (PlayerPrefs.GetInt ("M4") == 1) {
			M4Weapon = M4.GetComponent<WeaponBehavior> ();
		
			M4Weapon.haveWeapon = true;
			print ("mmmmmmmmmm");
		}

		if (PlayerPrefs.GetInt ("Sgun") == 1) {
			ShootGunWeapon = ShootGun.GetComponent<WeaponBehavior> ();
			
			ShootGunWeapon.haveWeapon = true;
		}

		if (PlayerPrefs.GetInt ("M5") == 1) {
			M5Weapon = M5.GetComponent<WeaponBehavior> ();
			
			M5Weapon.haveWeapon = true;
		}
				
		if (PlayerPrefs.GetInt ("Ak47") == 1) {
			Ak47Weapon = Ak47.GetComponent<WeaponBehavior> ();
			
			Ak47Weapon.haveWeapon = true;
		}

		if (PlayerPrefs.GetInt ("Sniper") == 1) {
			SniperWeapon = Sniper.GetComponent<WeaponBehavior> ();
			
			SniperWeapon.haveWeapon = true;
		}




	// Update treats fillAmount <= 0 as a dead player, so the bar starts full.
	healthbar.fillAmount = 1;



		player2 = GameObject.FindGameObjectWithTag("Player");

		// For gameplay, the large bottom banners and the small top-right banner are hidden, and
		// only the small top-left banner is shown.
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();

		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();

		AdsManager.Instance.HideAdmobSmallBannerAtTopRight();

		AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
	}
// Update is called once per frame
void Update () {
		Friend = GameObject.FindGameObjectsWithTag ("Friend");

		// audioSource is set only here, so a button that plays the click sound needs Update to
		// have run at least once since the scene loaded.
		audioSource=GameObject.Find("Click");
		

		// The length of this fresh array drives the counter text and both end checks below.
		enemies = GameObject.FindGameObjectsWithTag ("Enemy");

		print( enemies.Length);

		// For example, with 3 enemies left in level 3 the text reads "3  / 7".
		remaining_enemy.text=enemies.Length+"  / "+totalenemy.ToString ();



		// While FPSPlayer.check is true, the bar is refilled every frame, which keeps the fail
		// check below from firing.
		if (FPSPlayer.check == true) {
			
			healthbar.fillAmount = 1;
			
		}
		// lose part
		if (lvlfailled == true && mybool == false) {


			// The gameplay HUD, controls and health display are hidden and only the failed panel
			// is shown.
			Radar.SetActive(false);
			FpsUI.SetActive (false);
			failed.SetActive (true);
			cleared.SetActive (false);
			paused.SetActive (false);
			Control.SetActive(false);
			Heath.SetActive(false);
			Pusebtn.SetActive(false);
			mybool = true;
			lvlfailled=false;

			// The game freezes one second later. resume stops this coroutine if it has not fired
			// yet.
			StartCoroutine("TimeScale");

			if (myAd == false) {
				AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelcomplete);
				AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
				AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
				AdsManager.Instance.ShowAdmobSmallBannerTopRight ();
				myAd = true;
			}
		}

		// complete part

		if (clear == true && mybool == false) {
	
			// Only the complete path turns off MainCam.
			MainCam.SetActive (false);
			checklvl = true;

			Radar.SetActive(false);
			FpsUI.SetActive (false);
			cleared.SetActive (true);
			failed.SetActive (false);
			paused.SetActive (false);
			Control.SetActive(false);
			Heath.SetActive(false);
			Pusebtn.SetActive(false);
			StartCoroutine("TimeScale");
			// The reward is the same for every level. For example, saved coins of 1000 become 4500
			// and are stored under "allcoins".
			dmd=2000;
			cash=4000;
			coin=3500;
			SaveCoins += coin;
		
			PlayerPrefs.SetInt ("allcoins", SaveCoins);
			SaveCash += cash;
		
			PlayerPrefs.SetInt ("allcash", SaveCash);
			SaveDmd += dmd;
		
			PlayerPrefs.SetInt ("alldmd", SaveDmd);

			// The result panel shows the new totals, not the amount just earned.
			totalGold.text = "" + SaveDmd.ToString ();
			TotalCoin.text="" + SaveCoins.ToString ();

			TotalCash.text="" + SaveCash.ToString ();

			// Level N writes key "lv" followed by N+10, so level 1 writes lv11 and level 19 writes
			// lv29. No key is written when LevelNo is 20.
			if (LevelSelectionAttack.LevelNo==1) {

				PlayerPrefs.SetInt ("lv11", 1);
				print("seeeeeeet");
			
			}

			if (LevelSelectionAttack.LevelNo==2) {
				
				PlayerPrefs.SetInt ("lv12", 1);
				print("level2");
				
			}
			if (LevelSelectionAttack.LevelNo==3) {
				
				PlayerPrefs.SetInt ("lv13", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==4) {
				
				PlayerPrefs.SetInt ("lv14", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==5) {
				
				PlayerPrefs.SetInt ("lv15", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==6) {
				
				PlayerPrefs.SetInt ("lv16", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==7) {
				
				PlayerPrefs.SetInt ("lv17", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==8) {
				
				PlayerPrefs.SetInt ("lv18", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==9) {
				
				PlayerPrefs.SetInt ("lv19", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==10) {
				
				PlayerPrefs.SetInt ("lv20", 1);
				
			}

			if (LevelSelectionAttack.LevelNo==11) {
				
				PlayerPrefs.SetInt ("lv21", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==12) {
				
				PlayerPrefs.SetInt ("lv22", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==13) {
				
				PlayerPrefs.SetInt ("lv23", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==14) {
				
				PlayerPrefs.SetInt ("lv24", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==15) {
				
				PlayerPrefs.SetInt ("lv25", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==16) {
				
				PlayerPrefs.SetInt ("lv26", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==17) {
				
				PlayerPrefs.SetInt ("lv27", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==18) {
				
				PlayerPrefs.SetInt ("lv28", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==19) {
				
				PlayerPrefs.SetInt ("lv29", 1);
			
			}

			// This flushes the new totals and the unlock key to disk in one step.
			PlayerPrefs.Save ();

			mybool = true;

			clear = false;

			if (myAd == false) {
				AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelcomplete);
				AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
				AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
				AdsManager.Instance.ShowAdmobSmallBannerTopRight ();
				myAd = true;
			}
		}



		// check enemies remain


		if (enemies.Length <= 0 && healthbar.fillAmount>0) {
				    
				    print ("clear");



			// goldCheck makes PlayerPrefs.Save run once per scene, on the first frame with no
			// enemies left; the reward and unlock are saved again by the complete block.
			if(goldCheck==false)
			{
				
				goldCheck =true;

				PlayerPrefs.Save ();
			}
			
			// These are the same unlock keys the complete block writes, set here on the frame the
			// last enemy disappears, before the two-second delay.
			if (LevelSelectionAttack.LevelNo==1) {
				
				PlayerPrefs.SetInt ("lv11", 1);
				print("seeeeeeet");
				
			}
			
			if (LevelSelectionAttack.LevelNo==2) {
				
				PlayerPrefs.SetInt ("lv12", 1);
				print("level2");
				
			}
			if (LevelSelectionAttack.LevelNo==3) {
				
				PlayerPrefs.SetInt ("lv13", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==4) {
				
				PlayerPrefs.SetInt ("lv14", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==5) {
				
				PlayerPrefs.SetInt ("lv15", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==6) {
				
				PlayerPrefs.SetInt ("lv16", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==7) {
				
				PlayerPrefs.SetInt ("lv17", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==8) {
				
				PlayerPrefs.SetInt ("lv18", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==9) {
				
				PlayerPrefs.SetInt ("lv19", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==10) {
				
				PlayerPrefs.SetInt ("lv20", 1);
				
			}
			
			if (LevelSelectionAttack.LevelNo==11) {
				
				PlayerPrefs.SetInt ("lv21", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==12) {
				
				PlayerPrefs.SetInt ("lv22", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==13) {
				
				PlayerPrefs.SetInt ("lv23", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==14) {
				
				PlayerPrefs.SetInt ("lv24", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==15) {
				
				PlayerPrefs.SetInt ("lv25", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==16) {
				
				PlayerPrefs.SetInt ("lv26", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==17) {
				
				PlayerPrefs.SetInt ("lv27", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==18) {
				
				PlayerPrefs.SetInt ("lv28", 1);
				
			}
			if (LevelSelectionAttack.LevelNo==19) {
				
				PlayerPrefs.SetInt ("lv29", 1);
				
			}
			
			
			// The string form is used so that StopCoroutine by name could target it. Nothing here
			// stops wait.
			StartCoroutine ("wait");
		}
		
		// With no enemies and an empty bar, neither end check fires.
		if (enemies.Length > 0 && healthbar.fillAmount <= 0) {
			
			{
				
				lvlfailled = true;
				
			}
		}
	}




	/// <summary>
	/// Enables the mines and hides the button that called this, so the mines can be triggered only
	/// once per scene.
	/// </summary>
	public void Minetrig()
	{
		Mines.SetActive (true);

		Minebtn.SetActive (false);
	}


	/// <summary>
	/// Returns to level selection. The time scale is restored because it may have been set to 0 by
	/// TimeScale.
	/// </summary>
	public void next()
	{
			Application.LoadLevel ("Level-Selection-Attacking");			
			Time.timeScale = 1;
			healthbar.fillAmount = 1;

			AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		
	}
	
	
	
	/// <summary>
	/// Stops a pending TimeScale and restores the time scale to 1, then brings back the HUD that
	/// Paused hid.
	/// </summary>
	public void resume()
	{
		StopCoroutine ("TimeScale");
		Time.timeScale = 1;
		PauseBtn.SetActive (true);
		Radar.SetActive(true);
			FpsUI.SetActive (true);
			paused.SetActive (false);
		
		// The Player-tagged object found in Start and Awake is reactivated along with the HUD.
		player2.SetActive (true);
		Control.SetActive(true);
		Heath.SetActive(true);
		Pusebtn.SetActive(true);
		print ("asdsfgdg");
		// This relies on audioSource having been set by Update.
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);

		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();

		AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();
	}
	
	
	/// <summary>
	/// This hides the gameplay HUD and shows the pause panel. The game keeps running for one second
	/// until TimeScale sets the scale to 0.
	/// </summary>
	public void Paused()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		PauseBtn.SetActive (false);
		Radar.SetActive(false);
		pause = false;



		FpsUI.SetActive (false);
		paused.SetActive (true);
		Control.SetActive (false);
		Heath.SetActive(false);
		Pusebtn.SetActive(false);
		// resume stops this coroutine by name, so pressing resume within the first second cancels
		// the freeze.
		StartCoroutine("TimeScale");
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		if (myAd == false) {
			AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelcomplete);
			AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
			AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
			AdsManager.Instance.ShowAdmobSmallBannerTopRight ();
			myAd = true;
		}
	}
	
	
	/// <summary>
	/// This reloads the current scene, and the new scene's Start resets every flag and latch.
	/// </summary>
	public void restart()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		Time.timeScale = 1;
		healthbar.fillAmount = 1;
		Application.LoadLevel( Application.loadedLevel);



		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();
		
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();
	}
	
	public void scene()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		// This loads the scene named "Scenes" and does not change Time.timeScale; the next scene's
		// own code decides whether it stays frozen.
		Application.LoadLevel ("Scenes");
		healthbar.fillAmount = 1;
		
	}
	
	/// <summary>
	/// This goes to the "Loading" scene with time restored, and hides both small top banners.
	/// </summary>
	public void home()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		Application.LoadLevel ("Loading");
		Time.timeScale = 1;
		healthbar.fillAmount = 1;

		AdsManager.Instance.HideAdmobSmallBannerAtTopLeft ();
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();
	}
	
	public void rate()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		// This opens the game's store page in the platform's browser or store app.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.shootergame");
	}



	
	/// <summary>
	/// WaitForSeconds counts scaled time, so the two seconds elapse only while Time.timeScale is
	/// above 0.
	/// </summary>
	IEnumerator wait ()
	{
		yield return new WaitForSeconds (2);


		clear=true;
		
	}
	
	
	/// <summary>
	/// After one second of scaled time, this sets timeScale to 0, which halts physics and
	/// scaled-time coroutines. resume, next, restart, home and the next scene's Start set it back
	/// to 1.
	/// </summary>
	IEnumerator TimeScale ()
	{
			yield return new WaitForSeconds (1);
			
			Time.timeScale = 0;
			
		
		
	
	}
}
