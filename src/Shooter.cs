/*
 * Handles player shooting and bomb throwing, driven by two FireButton inputs, with bomb counts and
 * spare ammo refills persisted in PlayerPrefs. Start loads the saved counts and selected gun,
 * activates that gun and sets its fire rate; Update then fires when the button allows, ammo
 * remains and the cooldown has passed, and separately throws the selected bomb on its own
 * cooldown. Ammo is topped up by touching objects tagged "Mermi" or by calling MermiEkle, which
 * spends one saved refill. The live bullet count itself is never saved, so it resets each time the
 * component starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shooter : MonoBehaviour
{
    /// <summary>
    /// Holds the earliest Time.time of the next shot; it starts at 0, so the first press fires at
    /// once.
    /// </summary>
    float shootTime; //ateş etmeme olayı için bekleme süresi
    float bombTime; //bomba atma
    float fireRate; // bu değişken ise Ates etme hızını kontrol eder 
    Animator anim;
    public Transform bulletSpawn;
    public Transform bombSpawn;
    public Transform bulletFx;
    public GameObject bullet;
    public Text bulletText;
    public Text bombaText;
    public GameObject[] guns;
    public GameObject[] bomb;
    public GameObject gun0Active;
    /// <summary>
    /// Needs four entries, mirrored one to one by the PlayerPrefs keys Bomba1 to Bomba4.
    /// </summary>
    public int[] bombaSayisi; //her qarta atılabilen bomba sayisi 
    int gunSelect;
    int bombSelect;
    int mermiEkleSayi;

    public AudioClip atesSesi;
    public AudioClip pompaliSes;
    public AudioClip mermiBitme;

    public GameObject mermiButton;
    public Text mermiButtonText;

    public FireButton atesEtmeButton;
    public FireButton bombaAtma;

    public ParticleSystem[] gunParticle;


    public int bulletSayi = 50;
    int bulletEkle = 25;
    void Awake ()
    {
        anim = GetComponent<Animator>();
        gunParticle[gunSelect] = GetComponent<ParticleSystem>();
    }
    void Start()
    {
        // GetInt returns 0 for a missing key, so with nothing saved every bomb count starts at
        // zero.
        bombaSayisi[0] = PlayerPrefs.GetInt("Bomba1");
        bombaSayisi[1] = PlayerPrefs.GetInt("Bomba2");
        bombaSayisi[2] = PlayerPrefs.GetInt("Bomba3");
        bombaSayisi[3] = PlayerPrefs.GetInt("Bomba4");

        mermiEkleSayi = PlayerPrefs.GetInt("MermiSayisi");
        gunSelect= PlayerPrefs.GetInt("GunSelect");
         // Read only once here, so later changes to the static selection do not change which bomb
         // this component throws or counts.
         bombSelect = GunSeleclt.bombaNumarasi;
        
       
        
        guns[gunSelect].SetActive(true);
      

        mermiButtonText.text = "" + mermiEkleSayi;
        bulletText.text = "" + bulletSayi;
        bombaText.text = "" + bombaSayisi[bombSelect];

        if (mermiEkleSayi > 0)
        {
            mermiButton.SetActive(true);
        }

        else if (mermiEkleSayi <= 0)
        {
            mermiButton.SetActive(false);
        }


        // fireRate is the gap in seconds between shots; a gunSelect outside 0–5 leaves it at 0,
        // removing the cooldown.
        if (gunSelect == 0)
        {
            fireRate = 0.25f;
            gun0Active.SetActive(true);
           
        }

        else if (gunSelect == 1)
        {
            fireRate = 0.2f;
        }

        else if (gunSelect == 2)
        {
            fireRate = 0.4f;
        }

        else if (gunSelect == 3)
        {
            fireRate = 0.23f;
        }

        else if (gunSelect == 4)
        {
            fireRate = 0.35f;
        }

        else if (gunSelect == 5)
        {
            fireRate = 0.2f;
        }


    }
	void Update ()
    {
      
        if (atesEtmeButton.CanFire() && bulletSayi > 0 && shootTime <= Time.time)
        {
            // For example, firing at Time.time 10.0 with fireRate 0.25 allows the next shot at
            // 10.25.
            shootTime = Time.time + fireRate;
            anim.SetBool("Shooter",true);
            GameObject Bullet = Instantiate(bullet,bulletSpawn.position,bulletSpawn.rotation) as GameObject;
            Bullet.GetComponent<Rigidbody>().AddRelativeForce(transform.up * 10,ForceMode.Impulse );
            bulletSayi--; //ateş et
            bulletText.text ="" + bulletSayi;
            //Her Ates ettiginde silah sesi efekti
           if (gunSelect == 0 || gunSelect == 1 || gunSelect == 3 || gunSelect == 5) 
           {
              
               GetComponent<AudioSource>().PlayOneShot(atesSesi); 
           }     
       else if (gunSelect == 2 || gunSelect == 4) 
        {
            GetComponent<AudioSource>().PlayOneShot(pompaliSes);
            
        }

           // Gun 0 uses particle slot 6 instead of slot 0, so gunParticle must hold at least seven
           // entries.
           if (gunSelect == 0)
           {
               gunParticle[6].Stop();
               gunParticle[6].Play();
           }

           else
           {
               gunParticle[gunSelect].Stop();
               gunParticle[gunSelect].Play();
           }
  
        }


        else if (atesEtmeButton.CanFire() && bulletSayi <= 0 && shootTime <= Time.time)
        {
            // Even with no ammo the empty sound is gated by shootTime, so it repeats at the fire
            // rate rather than every frame.
            shootTime = Time.time + fireRate;
            GetComponent<AudioSource>().PlayOneShot(mermiBitme);
            anim.SetBool("Shooter", false);

        }

        else
        {
            anim.SetBool("Shooter", false);
           
        }



        // Bombs use a fixed 1.6 second cooldown whatever gun is selected.
        if (bombaAtma.CanFire() && bombTime <= Time.time && bombaSayisi[bombSelect] > 0)
        {
            bombTime = Time.time + 1.6f;
            GameObject Bomb = Instantiate(bomb[bombSelect], bombSpawn.position, bombSpawn.rotation) as GameObject;
            Bomb.GetComponent<Rigidbody>().AddForce(transform.forward * 1, ForceMode.Impulse);
            bombaSayisi[bombSelect]--;
            // All four counts are written back after each throw so the saved totals always match
            // the array.
            PlayerPrefs.SetInt("Bomba1", bombaSayisi[0]);
            PlayerPrefs.SetInt("Bomba2", bombaSayisi[1]);
            PlayerPrefs.SetInt("Bomba3", bombaSayisi[2]);
            PlayerPrefs.SetInt("Bomba4", bombaSayisi[3]);
            bombaText.text = "" + bombaSayisi[bombSelect];
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag  == "Mermi")   
        {

            // Each pickup adds bulletEkle, 25 rounds, and destroys the picked object so it counts
            // once.
            bulletSayi = bulletSayi + bulletEkle;
            Destroy(other.gameObject);
            Instantiate(bulletFx,transform.position,Quaternion.identity);
            bulletText.text = "" + bulletSayi;
        }
    }



    public void MermiEkle()
    {

        if (mermiEkleSayi > 0)
        {
            // A refill adds a flat 50 rounds and is saved immediately, unlike the bullet count.
            bulletSayi = bulletSayi + 50;
            mermiEkleSayi--;
            PlayerPrefs.SetInt("MermiSayisi", mermiEkleSayi);
            mermiButtonText.text = "" + mermiEkleSayi;
            bulletText.text = "" + bulletSayi;

            // Hides the button once the last refill is spent, matching the check Start makes.
            if (mermiEkleSayi == 0)
            {
                mermiButton.SetActive(false);
            }

        }

    }

}
