using UnityEngine;
using System.Collections;
using UnityEngine.UI;       //Ekleme olarak UI kısmını kullanıyoruz.

/// <summary>
/// Pre-level shop. It buys weapons, bombs, lives and ammo with the saved gold, marks the selection,
/// and starts loading the level.
/// </summary>
public class GunSeleclt : MonoBehaviour {

    public GameObject guns;
    public GameObject bomb;
    public GameObject boosts;
    public GameObject store1;
    public GameObject store2;
     //Canvas da tiklanilan birakakcagi eyaleri kontrol edecegimiz oyun nesneleri.
    private string dilKayit;        //Dil ayarını çekiyoruz.
    /// <summary>
    /// gunNumber is the clicked weapon id from GunNumber. gunSayi is the weapon to highlight, and
    /// it is set only once that weapon is owned.
    /// </summary>
    int gunNumber;
    int gunSayi;

    public Text loading;    //Ekrandaki yazİ.

    private float golds;
    /// <summary>
    /// Static, so the purchase screen can read how much gold is missing. It is set only when a
    /// purchase fails.
    /// </summary>
    public static float fark;     //Harcadıgmız parayi hesaplamak icin kullunacagimiz degisken.

    int gunSelect;
    public GameObject storeSelect;

    /// <summary>
    /// Weapon ownership flags are stored as floats in PlayerPrefs. 0 means not owned and 1 means
    /// owned, and any other value matches neither branch in GunNumber.
    /// </summary>
    private float g1;
    private float g2;                   //Silah miktari.
    private float g3;
    private float g4;
    private float g5;

    int bomba1;
    int bomba2;
    int bomba3;                                  //bomba Miktari.
    int bomba4;

    public Text bomba1Text;
    public Text bomba2Text;
    public Text bomba3Text;
    public Text bomba4Text;

    public Image bomba1Image;
    public Image bomba2Image;
    public Image bomba3Image;
    public Image bomba4Image;

    public Color bombaSecmeColor;
    public Color bosColor;

    /// <summary>
    /// Static, so the level scene can read which bomb slot, from 0 to 3, is selected.
    /// </summary>
    public static int bombaNumarasi;

    public GameObject g1Button;
    public GameObject g2Button;
    public GameObject g3Button;
    public GameObject g4Button;
    public GameObject g5Button;

    public Image g1Image;
    public Image g2Image;
    public Image g3Image;
    public Image g4Image;
    public Image g5Image;

    public Button g1Ac;
    public Button g2Ac;
    public Button g3Ac;
    public Button g4Ac;
    public Button g5Ac;

    public GameObject satinAlma;

    public Text para1;
    public Text para2;
    public Text para3;
    public Text para4;

    /// <summary>
    /// Static, so the level scene can read the bought lives and ammo counts.
    /// </summary>
    public static int canSayisi;
    public static int mermiSayisi;
    public Text canSayisiText;
    public Text mermiSayisiText;

    public GameObject loadingMenu;      //Loading Yazisinin degisecegi gameobject.
    public Image loadingImage;


    

// Use this for initialization
void Start () {
    loadingMenu.SetActive(false);

    dilKayit = PlayerPrefs.GetString("DilKayit");       //Dil ayarını çekiyoruz.

        // Missing keys read as 0, so a new player starts with no gold, no weapons and no bombs.
        golds = PlayerPrefs.GetFloat("Golds");
        g1 = PlayerPrefs.GetFloat("G1");
        g2 = PlayerPrefs.GetFloat("G2");
        g3 = PlayerPrefs.GetFloat("G3");             //Alinan seyelri hafizada tutmak icin.
        g4 = PlayerPrefs.GetFloat("G4");
        g5 = PlayerPrefs.GetFloat("G5");
        bomba1 = PlayerPrefs.GetInt("Bomba1");
        bomba2 = PlayerPrefs.GetInt("Bomba2");
        bomba3 = PlayerPrefs.GetInt("Bomba3");
        bomba4 = PlayerPrefs.GetInt("Bomba4");
        mermiSayisi = PlayerPrefs.GetInt("MermiSayisi");
        canSayisi = PlayerPrefs.GetInt("CanSayisi");
        gunSelect = PlayerPrefs.GetInt("GunSelect");

        bomba1Text.text = "" + bomba1;
        bomba2Text.text = "" + bomba2;
        bomba3Text.text = "" + bomba3;            //Ekranda gösteriyourz.
        bomba4Text.text = "" + bomba4;
        mermiSayisiText.text = "" + mermiSayisi;
        canSayisiText.text = "" + canSayisi;

        if (g1 == 1)
        {
            g1Button.SetActive(false);
            g1Ac.enabled = true;       //Almış olduğmuz silahların nesnelerinin durumu.
        }
        if (g2 == 1)
        {
            g2Button.SetActive(false);
            g2Ac.enabled = true;       //Almış olduğmuz silahların nesnelerinin durumu.
        }
        if (g3 == 1)
        {
            g3Button.SetActive(false);
            g3Ac.enabled = true;       //Almış olduğmuz silahların nesnelerinin durumu.
        }
        if (g4 == 1)
        {
            g4Button.SetActive(false);
            g4Ac.enabled = true;       //Almış olduğmuz silahların nesnelerinin durumu.
        }
        if (g5 == 1)
        {
            g5Button.SetActive(false);
            g5Ac.enabled = true;       //Almış olduğmuz silahların nesnelerinin durumu.
        }
    }

	// Update is called once per frame
	void Update () {
        // Writes the gold to PlayerPrefs every frame. Because of this, the purchase methods only
        // change the golds field and never save it themselves.
        PlayerPrefs.SetFloat("Golds", golds);       //Harcadığımız toplam parayı hafızaya kaydediyoruz.
    }

    /// <summary>
    /// Highlights the chosen weapon with bombaSecmeColor and resets the others to bosColor. It
    /// saves the choice as "GunSelect". A gunSayi outside 1 to 5 changes no colors and saves the
    /// previous choice again.
    /// </summary>
    void SilahSecme() //Silahin uzerinde GunNumber metodu var silahin ustune bastiginda 
        //hangi silah numarasi istenilen metodu cagarir onda da gunSayi atanir ve silahlarin renginin degistiği fonksiyon.
    {
        switch (gunSayi)
        {
            case 1:             //ilk silahın secidlmesi.
                gunSelect = 1;
                g1Image.color = bombaSecmeColor;
                g2Image.color = bosColor;
                g3Image.color = bosColor;           //Seçilen silahın rengin değiştirdik ve geriye kalan renkleri eski haline çeviri yoruz.
                g4Image.color = bosColor;
                g5Image.color = bosColor;
                break;
            case 2:
                gunSelect = 2;
                g1Image.color = bosColor;
                g2Image.color = bombaSecmeColor;
                g3Image.color = bosColor;           //Seçilen silahın rengin değiştirdik ve geriye kalan renkleri eski haline çeviri yoruz.
                g4Image.color = bosColor;
                g5Image.color = bosColor;
                break;
            case 3:
                gunSelect = 3;
                g1Image.color = bosColor;
                g2Image.color = bosColor;
                g3Image.color = bombaSecmeColor;
                g4Image.color = bosColor;           //Seçilen silahın rengin değiştirdik ve geriye kalan renkleri eski haline çeviri yoruz.
                g5Image.color = bosColor;
                break;
            case 4:
                gunSelect = 4;
                g1Image.color = bosColor;
                g2Image.color = bosColor;
                g3Image.color = bosColor;
                g4Image.color = bombaSecmeColor;    //Seçilen silahın rengin değiştirdik ve geriye kalan renkleri eski haline çeviri yoruz.
                g5Image.color = bosColor;
                break;
            case 5:
                gunSelect = 5;
                g1Image.color = bosColor;
                g2Image.color = bosColor;
                g3Image.color = bosColor;           //Seçilen silahın rengin değiştirdik ve geriye kalan renkleri eski haline çeviri yoruz.
                g4Image.color = bosColor;
                g5Image.color = bombaSecmeColor;
                break;
        }
        PlayerPrefs.SetInt("GunSelect", gunSelect);
    }

    public void LevelPlay()     //Level1e başlama.
    {
        // Loading starts before the loading menu is shown. The coroutine runs on this object, so
        // it stops if the object is destroyed before the load finishes.
        AsyncOperation async=Application.LoadLevelAsync(2);
        StartCoroutine(loadLevelAsync(async));
        loadingMenu.SetActive(true);

        if (dilKayit == "eng")
        {
            loading.text = "LOADING";
        }

        if (dilKayit == "sp" || dilKayit == "mx" || dilKayit == "arg")
        {
            loading.text = "Cargando";
        }

        if (dilKayit == "de")
        {
            loading.text = "Laden";
        }

        if (dilKayit == "fr")
        {
            loading.text = "Chargement";
        }

        if (dilKayit == "it")
        {
            loading.text = "Caricamento";
        }


        if (dilKayit == "pr")
        {
            loading.text = "A Carregar";
        }

        if (dilKayit == "tr")
        {
            loading.text = "YUKLENIYOR";
        }

    }

    IEnumerator loadLevelAsync(AsyncOperation async)
    {
        // Unity caps progress at 0.9 until the scene activates, so the bar stops short of full
        // before the switch.
        while (!async.isDone)
        {
            loadingImage.fillAmount = async.progress;
            yield return null;
        }
    }

        /// <summary>
        /// Weapon prices are 5000, 10000, 15000, 17000 and 25000. The first click on an unowned
        /// weapon buys it if there is enough gold, otherwise it opens the purchase screen with the
        /// shortfall. A click on an owned weapon selects it.
        /// </summary>
        public void GunNumber(int deger)        //Silahlara id atıyoruz Tiklanilan silahlari anlamak icin.
    {
        gunNumber = deger;
        switch(gunNumber)
        {
            case 1:         //1.Silaha tıkladığımız kısım.
                if (g1 == 0)
                {
                    if (golds < 5000)       //Silah alacak kadar paramız yoksa satın alma ekranını açıyoruz.
                    {
                        // The shortfall shown on the purchase screen. For example, with 3200 gold
                        // this weapon is 1800 short.
                        fark = 5000 - golds;
                        satinAlma.SetActive(true);
                    }
                    else if (golds >= 5000)
                    {
                        // Buying does not also select the weapon, so a second click is needed to
                        // make it the active gun.
                        golds = golds - 5000;           //Para yeterli ise silah alma işlemi.
                                                        //Altın sayısında güncelleme.
                        AltinGuncelle();
                        g1 = 1;
                        PlayerPrefs.SetFloat("G1", g1);
                        g1Button.SetActive(false);
                        g1Ac.enabled = true;
                    }
                }
                else if (g1 == 1)
                {
                    gunSayi = 1;
                    SilahSecme();
                }
                break;
        case 2:         //2.Silaha tıkladığımız kısım.
                if (g2 == 0)
                {
                    if (golds < 10000)     //Silah alacak kadar paramız yoksa satın alma ekranını açıyoruz.
                {
                    fark = 10000 - golds;
                    satinAlma.SetActive(true);
                }
                else if (golds >= 10000)
                {
                    golds = golds - 10000;         //Para yeterli ise silah alma işlemi.
                                                   //Altın sayısında güncelleme.
                    AltinGuncelle();
                    g2 = 1;
                    PlayerPrefs.SetFloat("G2", g2);
                    g2Button.SetActive(false);
                    g2Ac.enabled = true;
                }
                }
                else if (g2 == 1)
                {
                    gunSayi = 2;
                    SilahSecme();
                }
                break;
        case 3:
                if (g3 == 0)
                {
                    if (golds < 15000)      //Silah alacak kadar paramız yoksa satın alma ekranını açıyoruz.
                {
                    fark = 15000 - golds;
                    satinAlma.SetActive(true);
                }
                else if (golds >= 15000)
                {
                    golds = golds - 15000;      //Para yeterli ise silah alma işlemi.
                                                //Altın sayısında güncelleme.
                    AltinGuncelle();
                    g3 = 1;
                    PlayerPrefs.SetFloat("G3", g3);
                    g3Button.SetActive(false);
                    g3Ac.enabled = true;
                }
                }
                else if (g3 == 1)
                {
                    gunSayi = 3;
                    SilahSecme();
                }
                break;
        case 4:
                if (g4 == 0)
                {
                    if (golds < 17000)          //Silah alacak kadar paramız yoksa satın alma ekranını açıyoruz.
                {
                    fark = 17000 - golds;
                    satinAlma.SetActive(true);
                }
                else if (golds >= 17000)
                {
                    golds = golds - 17000;  //Para yeterli ise silah alma işlemi.
                                            //Altın sayısında güncelleme.
                    AltinGuncelle();

                    g4 = 1;
                    PlayerPrefs.SetFloat("G4", g4);
                    g4Button.SetActive(false);
                    g4Ac.enabled = true;
                }
                }
                else if (g4 == 1)
                {
                    gunSayi = 4;
                    SilahSecme();
                }
                break;
        case 5:
                if (g5 == 0)
                {
                    if (golds < 25000)      //Silah alacak kadar paramız yoksa satın alma ekranını açıyoruz.
                {
                    fark = 25000 - golds;
                    satinAlma.SetActive(true);
                }
                else if (golds >= 25000)
                {
                    golds = golds - 25000;      //Para yeterli ise silah alma işlemi.
                                                //Altın sayısında güncelleme.
                    AltinGuncelle();
                    g5 = 1;
                    PlayerPrefs.SetFloat("G5", g5);
                    g5Button.SetActive(false);
                    g5Ac.enabled = true;
                }
                }
                else if (g5 == 1)
                {
                    gunSayi = 5;
                    SilahSecme();
                }
                break;
        }
    }

    /// <summary>
    /// Shows the current gold on all four shop panels so they stay equal. It does not save
    /// anything, since Update does that.
    /// </summary>
    public void AltinGuncelle()     //Altin guncellemesi icin kullanacagimiz metod birden fazla kisimda bulunacagindan dolayi yapitik.
    {
        para1.text = "" + golds;
        para2.text = "" + golds;
        para3.text = "" + golds;
        para4.text = "" + golds;
    }

    /// <summary>
    /// Slots 0 to 3 match bomba1 to bomba4. Any other value changes nothing and keeps the previous
    /// selection.
    /// </summary>
    public void BombNumber(int deger)
    {
        if (deger == 0)
        {
            bomba1Image.color = bombaSecmeColor;
            bomba2Image.color = bosColor;       //Seçilen bombanın renğin değiştirdik ve geriye kalan renkleri eski haline çeviri yoruz.
            bomba3Image.color = bosColor;
            bomba4Image.color = bosColor;
            bombaNumarasi = 0;      //Bombanın kaysıdığını kontrol ediyor.
        }
        else if (deger == 1)
        {
            bomba1Image.color = bosColor;
            bomba2Image.color = bombaSecmeColor;        //Seçilen bombanın renğin değiştirdik ve geriye kalan renkleri eski haline çeviri yoruz.
            bomba3Image.color = bosColor;
            bomba4Image.color = bosColor;
            bombaNumarasi = 1;      //Bombanın kaysıdığını kontrol ediyor.
        }
        else if (deger == 2)
        {
            bomba1Image.color = bosColor;
            bomba2Image.color = bosColor;        //Seçilen bombanın renğin değiştirdik ve geriye kalan renkleri eski haline çeviri yoruz.
            bomba3Image.color = bombaSecmeColor;
            bomba4Image.color = bosColor;
            bombaNumarasi = 2;      //Bombanın kaysıdığını kontrol ediyor.
        }
        else if (deger == 3)
        {
            bomba1Image.color = bosColor;
            bomba2Image.color = bosColor;        //Seçilen bombanın renğin değiştirdik ve geriye kalan renkleri eski haline çeviri yoruz.
            bomba3Image.color = bosColor;
            bomba4Image.color = bombaSecmeColor;
            bombaNumarasi = 3;      //Bombanın kaysıdığını kontrol ediyor.
        }
    }

    /// <summary>
    /// Each purchase adds 3 bombs of this type for 500 gold. The bomb count is saved at once, and
    /// the gold is saved by Update.
    /// </summary>
    public void Bumb1()     //Bomba satin alindiktan sonra yapillan kisimlar.
    {
        if(golds<500)       //Bomba alacak kadar paramız yoksa satın alma ekranını açıyoruz.
        {
            fark = 500 - golds;
            satinAlma.SetActive(true);
        }
        else if (golds >= 500)
        {
            golds = golds - 500;            //Para yeterli ise silah alma işlemi.
            AltinGuncelle();                //Altın sayısında güncelleme.
            bomba1 = bomba1 + 3;            //Bomba sayısını arttırma.
            PlayerPrefs.SetInt("Bomba1", bomba1);
            bomba1Text.text = "" + bomba1;
        }
    }

    /// <summary>
    /// Adds 3 bombs for 750 gold.
    /// </summary>
    public void Bumb2()     //Bomba satin alindiktan sonra yapillan kisimlar.
    {
        if (golds < 750)    //Bomba alacak kadar paramız yoksa satın alma ekranını açıyoruz.
        {
            fark = 750 - golds;
            satinAlma.SetActive(true);
        }
        else if (golds >= 750)
        {
            bomba2 = bomba2 + 3;            //Bomba sayısını arttırma.
            golds = golds - 750;            //Para yeterli ise silah alma işlemi.
            AltinGuncelle();                //Altın sayısında güncelleme.
            PlayerPrefs.SetInt("Bomba2", bomba2);
            bomba2Text.text = "" + bomba2;
        }
    }

    /// <summary>
    /// Adds 3 bombs for 1250 gold.
    /// </summary>
    public void Bumb3()     //Bomba satin alindiktan sonra yapillan kisimlar.
    {
        if (golds < 1250)    //Bomba alacak kadar paramız yoksa satın alma ekranını açıyoruz.
        {
            fark = 1250 - golds;
            satinAlma.SetActive(true);
        }
        else if (golds >= 1250)
        {
            bomba3 = bomba3 + 3;            //Bomba sayısını arttırma.
            golds = golds - 1250;           //Para yeterli ise silah alma işlemi.
            AltinGuncelle();                //Altın sayısında güncelleme.
            PlayerPrefs.SetInt("Bomba3", bomba3);
            bomba3Text.text = "" + bomba3;
        }
    }  

    /// <summary>
    /// Adds 3 bombs for 1750 gold.
    /// </summary>
    public void Bumb4()     //Bomba satin alindiktan sonra yapillan kisimlar.
    {
        if (golds < 1750)   //Bomba alacak kadar paramız yoksa satın alma ekranını açıyoruz.
        {
            fark = 1750 - golds;
            satinAlma.SetActive(true);
        }
        else if (golds >= 1750)
        {
            bomba4 = bomba4 + 3;            //Bomba sayısını arttırma.
            golds = golds - 1750;           //Para yeterli ise silah alma işlemi.
            AltinGuncelle();                //Altın sayısında güncelleme.
            PlayerPrefs.SetInt("Bomba4", bomba4);
            bomba4Text.text = "" + bomba4;
        }
    }


    /// <summary>
    /// One extra life for 500 gold.
    /// </summary>
    public void CanAlma() //Can satin aldigimiz kisim.
    {
            if (golds < 500)    //Can alacak kadar paramız yoksa satın alma ekranını açıyoruz.
            {
                fark = 500 - golds;
                satinAlma.SetActive(true);
            }
            else if (golds >= 500)
            {
                canSayisi++;                //Can sayisini arttiriyoruz.
                golds = golds - 500;        //Para yeterli ise silah alma işlemi.
                AltinGuncelle();            //Altın sayısında güncelleme.
                PlayerPrefs.SetInt("CanSayisi", canSayisi);
                canSayisiText.text = "" + canSayisi;
            }
        }

    /// <summary>
    /// One ammo unit for 500 gold.
    /// </summary>
    public void MermiAlma() //Mermi satin aldigimiz kisim.
    {
            if (golds < 500)    //Mermi alacak kadar paramız yoksa satın alma ekranını açıyoruz.
            {
                fark = 500 - golds;
                satinAlma.SetActive(true);
            }
            else if (golds >= 500)
            {
                mermiSayisi++;          //Mermi sayisini arttiriyoruz.
                golds = golds - 500;    //Para yeterli ise silah alma işlemi.
                AltinGuncelle();        //Altın sayısında güncelleme.
                PlayerPrefs.SetInt("MermiSayisi", mermiSayisi);
                mermiSayisiText.text = "" + mermiSayisi;
            }
        }

    public void SatinAlmaNo()       //Satin all ekranından cikmak icin.
    {
        satinAlma.SetActive(false);
    }

    /// <summary>
    /// Opens the store that matches the open tab. The weapon and boost tabs open store1, and the
    /// bomb tab opens store2. It then closes the shortfall screen in every case.
    /// </summary>
    public void SatinAlma()         //Mağza ekranini actigimiz kisim.
    {
        if (guns.activeSelf || boosts.activeSelf)
        {
            store1.SetActive(true);
        }
        else if (bomb.activeSelf)
        {
            store2.SetActive(true);
        }
        satinAlma.SetActive(false);
    }
}
