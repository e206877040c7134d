/*
 * Builds the end-of-level results screen in Start. It reads the finish time, health and kill score
 * that PlayerMovement and ScoreManager left in static fields, and the level flag set in the
 * Inspector picks one of three scoring rules. Level1 scores all three values with one star each,
 * while level2 scores only time and level3 only kills, using bands that give one to three stars
 * and a bonus. The stars won turn on the yildiz objects, the best star count for the scene and the
 * gold earned are saved through PlayerPrefs, and every label is filled for the saved language.
 * NextLevel returns to the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;       //Ekleme olarak UI kısmını kullanıyoruz.

/// <summary>
/// All work is done in Start, so the static scores must already hold the finished run's values when
/// this scene's object starts.
/// </summary>
public class FinishScore : MonoBehaviour {
    //Oyun bittiğindeki harcanan zamana göre toplanan puanların k
                                     
        private float altin;
        /// <summary>
        /// These three values are doubled in place when their star is won, and gold for level1 is
        /// summed after that, so the doubling reaches the gold total.
        /// </summary>
        private float zombieScore;                  //Altın hesaplanması için skorlarımızı tuttuğumuz yer.
        /// <summary>
        /// Holds the elapsed finish time as read, then in level1 and level2 is overwritten with the
        /// time score or the gold for it, so its meaning depends on how far Start has run.
        /// </summary>
        private float timerScore;
        private float healtScore;

        /// <summary>
        /// Language code read from PlayerPrefs. Each block below compares it to fixed codes, so a
        /// code that is not listed leaves every label with its scene text.
        /// </summary>
        private string dilKayit;            //Dil ayarını çekiyoruz.

        /// <summary>
        /// Star flags, each 0 or 1; their sum is the star count saved for the scene.
        /// </summary>
        int y1, y2, y3;
        int y;
        /// <summary>
        /// Build index of this scene, appended to the save key so each level keeps its own star
        /// record.
        /// </summary>
        int levelKac;           //Yıldızların hangi tarafta olayacağını kaydetmek için.

        public Text altinText;       
        public Text zombieScoreText;         //Canvasdeki objelerim.
        public Text healthText;
        public Text timerScoreText;

        public Text zombieScoreYazi;        //Canvasdeki Text.
        public Text healthScoreYazi;         //Canvasdeki Text.
        public Text timerScoreYazi;
        public Text tekrarlaText;
        public Text ileriText;


        /// <summary>
        /// Star task texts: level1 fills all three, while level2 and level3 fill only the second
        /// and hide the other two.
        /// </summary>
        public Text yildizGorev1;     
        public Text yildizGorev2;              //Canvasdeki Text.
        public Text yildizGorev3;

        /// <summary>
        /// Time target in seconds. Level1 needs an elapsed time at or under it, and level2 builds
        /// its bands from it, widened by 10 and by 20.
        /// </summary>
        public float timerGorev;
        /// <summary>
        /// Kill target, compared against the kill score divided by 5; level3 also accepts the
        /// target less 3 or less 5 for fewer stars.
        /// </summary>
        public float zombieGorev;              //Yıldızların Koşullarını Girdiğimiz yer.
        /// <summary>
        /// Health target, fixed at 75 rather than set in the Inspector, and used only by level1 and
        /// its star text.
        /// </summary>
        private float healthGorev = 75f;

        private float kayitAltin;
        /// <summary>
        /// Star objects indexed 0 to 2, so the array needs at least three entries; carpi2 below is
        /// indexed the same way.
        /// </summary>
        public GameObject[] yildiz;

        public GameObject[] carpi2;

    /// <summary>
    /// Only the first of these flags that is true is used, checked in the order level1, level2,
    /// level3. If none is set, gold stays 0 and no star is won.
    /// </summary>
    public bool level1;          //Levelleri bulabilmek için Bool değişkenlrimiz.
    public bool level2;
    public bool level3;

    // Use this for initialization
    void Start()
        {
            dilKayit = PlayerPrefs.GetString("DilKayit");       //Dil ayarını çekiyoruz.

            // Flags start at 0 so a star that is not won adds nothing to the count.
            y1 = 0;
            y2 = 0;
            y3 = 0;

            levelKac = Application.loadedLevel;     //İstenilen kısımda yıldız olması için hangi leveldec lduğumuzu buluyoruz.

            // These static fields are only read here, not reset, so they must hold the run that
            // just ended.
            timerScore = PlayerMovement.timerFinish;
            healtScore = PlayerMovement.finishHealt;        //Verileri Kaydettiğimiz yer.
            zombieScore = ScoreManager.score;      

            if (level1)
            {
                // The three values are shown before any star doubles them, so the screen shows the
                // base scores while the gold uses the doubled ones.
                timerScoreText.text = "" + (int)(Mathf.Round(150 - timerScore));        //Ekranda gösterdimiz kısım.
            healthText.text = "" + (int)(Mathf.Round(healtScore));
            zombieScoreText.text = "" + (int)(Mathf.Round(zombieScore));              //Ekranda gösterdimiz kısım.

            
            // From here timerScore is the time score shown, 150 minus the elapsed time, so a
            // quicker finish scores more.
            timerScore = 150 - timerScore;
                

            // A lower elapsed time is better here, so the time star needs an elapsed time (150
            // minus the time score) at or under timerGorev.
            if (timerScore >= (150 - timerGorev))
                {
                    // Each level1 star also turns on the carpi2 object at the same index.
                    yildiz[0].SetActive(true);
                    carpi2[0].SetActive(true);

                    // Doubling happens after the check, so the star test always uses the undoubled
                    // score.
                    timerScore = timerScore * 2;
                    y1 = 1;
                }
                // Health star: at least healthGorev, which is 75, with health compared as stored.
                if (healtScore >= healthGorev)
                {
                    yildiz[1].SetActive(true);
                    carpi2[1].SetActive(true);

                    healtScore = healtScore * 2;
                    y2 = 1;
                }
                // Kill star: the score divided by 5 must reach zombieGorev. For example, a score
                // of 60 gives 12, which wins the star when zombieGorev is 12 or less.
                if ((zombieScore / 5) >= zombieGorev)
                {
                    yildiz[2].SetActive(true);
                    carpi2[2].SetActive(true);

                    zombieScore = zombieScore * 2;
                    y3 = 1;
                }

            // Level1 gold is the sum of the three scores after their stars doubled them. For
            // example, a time score of 110, 80 health and 60 kill score with only the time star
            // give 220 + 80 + 60 = 360 gold.
            altin = timerScore + healtScore + zombieScore;     //Altın Miktarı hesaplanması.

            // Only labels and star task texts change with language; the numbers are already set.
            // Each test compares against different codes, so at most one block runs.
            if (dilKayit == "eng")
                {
                    timerScoreYazi.text = "Time Score ";            //Gösterilen Yazılar.
                    zombieScoreYazi.text = "kill Score ";              //Gösterilen Yazılar.
                    healthScoreYazi.text = "Health Score ";               //Gösterilen Yazılar.
                    yildizGorev1.text = "Survive longer than " + timerGorev + " seconds";
                    yildizGorev2.text = "FINISH WITH MORE THAN % " + healthGorev + " health";
                    yildizGorev3.text = "KILL OVER " + zombieGorev + " ZOMBOIS";
                }

                // Three codes share the Spanish text.
                if (dilKayit == "sp" || dilKayit == "mx" || dilKayit == "arg")
                {
                    timerScoreYazi.text = "Tiempo Puntuación ";
                    zombieScoreYazi.text = "matar Puntuación ";              //Gösterilen Yazılar.
                    healthScoreYazi.text = "Puntaje de la Salud ";
                    yildizGorev1.text = "Sobreviven más de " + timerGorev + " segundos";
                    yildizGorev2.text = "Acabado con más de " + healthGorev + "% de salud";
                    yildizGorev3.text = "Mata a más de " + zombieGorev + " zombies";
                }

                if (dilKayit == "de")
                {
                    timerScoreYazi.text = "Zeit Score ";
                    zombieScoreYazi.text = "töten Score ";                  //Gösterilen Yazılar.
                    healthScoreYazi.text = "Gesundheit Score ";
                    yildizGorev1.text = "Überleben Sie länger als " + timerGorev + " Sekunden";
                    yildizGorev2.text = "Beenden Sie mit mehr als " + healthGorev + " % Gesundheit";
                    yildizGorev3.text = "Tötet mehr als  " + zombieGorev + " Zombies";
                }

                if (dilKayit == "fr")
                {
                    timerScoreYazi.text = "Score temps ";
                    zombieScoreYazi.text = "Score tuer ";               //Gösterilen Yazılar.
                    healthScoreYazi.text = "Score de la santé ";
                    yildizGorev1.text = "Survivre à plus de  " + timerGorev + " secondes";
                    yildizGorev2.text = "Finition avec plus de santé % " + healthGorev;
                    yildizGorev3.text = "Tue plus de  " + zombieGorev + " zombies";
                }

                if (dilKayit == "it")
                {
                    timerScoreYazi.text = "Tempo Punteggio ";
                    zombieScoreYazi.text = "uccidere Score ";           //Gösterilen Yazılar.
                    healthScoreYazi.text = "Salute Score ";
                    yildizGorev1.text = "Sopravvivere più di " + timerGorev + " secondi";
                    yildizGorev2.text = "Finire con più di salute % " + healthGorev;
                    yildizGorev3.text = "Uccide più di  " + zombieGorev + " zombie";
                }


                if (dilKayit == "pr")
                {
                    timerScoreYazi.text = "tempo Score ";           //Gösterilen Yazılar.
                    zombieScoreYazi.text = "matar Score ";
                    healthScoreYazi.text = "Placar da saúde ";
                    yildizGorev1.text = "Sobreviver mais de " + timerGorev + " segundos";
                    yildizGorev2.text = "Terminar com mais de % " + healthGorev + " saúde";
                    yildizGorev3.text = "Mata mais de  " + zombieGorev + " zumbis";
                }

            if (dilKayit == "tr")
            {
                timerScoreYazi.text = "Sure Puani ";
                zombieScoreYazi.text = "Oldurme Puani ";           //Gösterilen Yazılar.
                healthScoreYazi.text = "Saglik Puani ";
                yildizGorev1.text = "" + timerGorev + " den daha erken bitir";
                yildizGorev2.text = "Saglik puani %" + healthGorev + " den fazla";
                yildizGorev3.text = "Hedef " + zombieGorev + " zombi oldurme.";
            }
            }
        else if (level2)
        {
            // Level2 scores time alone: the time and kill number texts are hidden, and the time
            // score is shown in the health text slot.
            timerScoreText.enabled = false;
            healthText.text = "" + (int)(Mathf.Round(150 - timerScore));
            zombieScoreText.enabled = false;            //Ekranda gösterdimiz kısım.

            // Bands on elapsed time, checked from the tightest. At or under timerGorev gives three
            // stars and doubles the time score; with timerGorev 60, a finish at 50 gives (150 -
            // 50) * 2 = 200 gold.
            if (timerScore <= (timerGorev))
            {
                
                yildiz[0].SetActive(true);
                yildiz[1].SetActive(true);
                yildiz[2].SetActive(true);
                // Only the three-star band shows carpi2[1]; level2 never turns on the other carpi2
                // objects.
                carpi2[1].SetActive(true);
                
                timerScore =((150-timerScore) * 2);

                y2 = 1;
                y1 = 1;
                y3 = 1;

            }
            else if (timerScore <= (timerGorev+10))
            {
                // Within 10 seconds over the target gives two stars and adds 20; a finish at 65
                // with timerGorev 60 gives 150 - 65 + 20 = 105 gold.
                yildiz[0].SetActive(true);
                yildiz[1].SetActive(true);
                
                timerScore = 150 - timerScore+(20);
                y1 = 1;
                y2 = 1;
            }
            else if(timerScore <= (timerGorev +20))
            {
                // Within 20 seconds over the target gives one star and adds 10.
                yildiz[0].SetActive(true);

                timerScore = 150 - timerScore + (10);
                y1 = 1;
            }
            else
            {
                // Outside every band the gold is the time score shown, 150 minus the time.
                timerScore = 150 - timerScore;
            }
            // For level2 the gold is only this adjusted time score; health and kills earn nothing.
            altin = timerScore;

            // The single visible row reuses the health label and the second star text; the other
            // labels and star texts are hidden.
            if (dilKayit == "eng")
            {
                timerScoreYazi.enabled = false;
                healthScoreYazi.text = "Time Score ";            //Gösterilen Yazılar.
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev2.text = "Survive longer than " + timerGorev + " seconds";
                yildizGorev3.enabled = false;
            }

            if (dilKayit == "sp" || dilKayit == "mx" || dilKayit == "arg")
            {
                timerScoreYazi.enabled = false;
                healthScoreYazi.text = "Tiempo Puntuación";
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev2.text = "Sobreviven más de " + timerGorev + " segundos";
                yildizGorev3.enabled = false;
            }

            if (dilKayit == "de")
            {
                timerScoreYazi.enabled = false;
                healthScoreYazi.text = "Zeit Score";
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev2.text = "Überleben Sie länger als " + timerGorev + " Sekunden";
                yildizGorev3.enabled = false;
            }

            if (dilKayit == "fr")
            {
                timerScoreYazi.enabled = false;
                healthScoreYazi.text = "Score temps";
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev2.text = "Survivre à plus de  " + timerGorev + " secondes";
                yildizGorev3.enabled = false;
            }

            if (dilKayit == "it")
            {
                timerScoreYazi.enabled = false;
                healthScoreYazi.text = "Tempo Punteggio";
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev2.text = "Sopravvivere più di " + timerGorev + " secondi";
                yildizGorev3.enabled = false;
            }


            if (dilKayit == "pr")
            {
                timerScoreYazi.enabled = false;
                healthScoreYazi.text = "tempo Score";           //Gösterilen Yazılar.
                zombieScoreYazi.enabled = false;
                yildizGorev1.enabled = false;
                yildizGorev2.text = "Sobreviver mais de " + timerGorev + " segundos";
                yildizGorev3.enabled = false;
            }

            if (dilKayit == "tr")
            {
                timerScoreYazi.enabled = false;
                healthScoreYazi.text = "Zaman Puani";           //Gösterilen Yazılar.
                zombieScoreYazi.enabled = false;
                yildizGorev1.enabled = false;
                yildizGorev2.text = "" + timerGorev + "sn den daha erken bitir";
                yildizGorev3.enabled = false;
            }
        }
        else if (level3)
        {
            // Level3 scores kills alone, shown in the health text slot as in level2.
            timerScoreText.enabled = false;
            healthText.text = "" + (int)(Mathf.Round(zombieScore));
            zombieScoreText.enabled = false;            //Ekranda gösterdimiz kısım.

            // Bands on the kill score divided by 5, with zombieGorev 20: a score of 100 gives 20,
            // so three stars and 200 gold; 90 gives 18, at least 17, so two stars and 110 gold; 80
            // gives 16, at least 15, so one star and 90 gold. Anything lower keeps the score as
            // gold and wins no star.
            if ((zombieScore / 5) >= zombieGorev)
            {
                yildiz[0].SetActive(true);
                yildiz[1].SetActive(true);
                yildiz[2].SetActive(true);
                carpi2[1].SetActive(true);

                zombieScore = zombieScore * 2;
                y1 = 1;
                y2 = 1;
                y3 = 1;
            }else if ( (zombieScore / 5) >= zombieGorev-3)
            {

                yildiz[0].SetActive(true);
                yildiz[1].SetActive(true);

                zombieScore = zombieScore+(20);
                y1 = 1;
                y2 = 1;
            }else if ((zombieScore / 5) >= zombieGorev-5)
            {
                yildiz[0].SetActive(true);

                zombieScore = zombieScore + (10);
                y1 = 1;
            }

            // Gold is the kill score after any doubling or bonus.
            altin=zombieScore;

            if (dilKayit == "eng")
            {
                timerScoreYazi.enabled = false;      
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev3.enabled = false;
                healthScoreYazi.text = "kill Score ";
                yildizGorev2.text = "KILL OVER " + zombieGorev + " ZOMBOIS";
            }

            if (dilKayit == "sp" || dilKayit == "mx" || dilKayit == "arg")
            {
                timerScoreYazi.enabled = false;
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev3.enabled = false;
                healthScoreYazi.text = "matar Puntuación ";
                yildizGorev2.text = "Mata a más de " + zombieGorev + " zombies";
            }

            if (dilKayit == "de")
            {
                timerScoreYazi.enabled = false;
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev3.enabled = false;
                healthScoreYazi.text = "töten Score ";
                yildizGorev2.text = "Tötet mehr als  " + zombieGorev + " Zombies";
            }

            if (dilKayit == "fr")
            {
                timerScoreYazi.enabled = false;
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev3.enabled = false;
                healthScoreYazi.text = "Score tuer ";
                yildizGorev2.text = "Tue plus de  " + zombieGorev + " zombies";
            }

            if (dilKayit == "it")
            {
                timerScoreYazi.enabled = false;
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev3.enabled = false;
                healthScoreYazi.text = "uccidere Score ";
                yildizGorev2.text = "Uccide più di  " + zombieGorev + " zombie";
            }


            if (dilKayit == "pr")
            {
                timerScoreYazi.enabled = false;
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev3.enabled = false;
                healthScoreYazi.text = "matar Score ";           //Gösterilen Yazılar.
                yildizGorev2.text = "Mata mais de  " + zombieGorev + " zumbis";
            }

            if (dilKayit == "tr")
            {
                timerScoreYazi.enabled = false;
                zombieScoreYazi.enabled = false;              //Gösterilen Yazılar.
                yildizGorev1.enabled = false;
                yildizGorev3.enabled = false;
                healthScoreYazi.text = "Oldurme Puani ";           //Gösterilen Yazılar.
                yildizGorev2.text = "Hedef " + zombieGorev + " zombi oldurme.";
            }
        }
            // Gold is shown rounded to a whole number, but it is saved unrounded below.
            altinText.text = "" + Mathf.Round(altin);             //Altın miktarı ekranda gösterilir.

            // Star count from 0 to 3.
            y = y1 + y2 + y3;         //Yıldızları toplayıp bir int değişkenine vere
       
            // The stars saved for this scene are the best count: a lower one does not overwrite it.
            if (y > PlayerPrefs.GetInt("YildizSay"+levelKac.ToString()))
            {
                // PlayerPrefs.GetInt returns 0 for a key not yet saved, so the first result with
                // at least one star is stored.
                PlayerPrefs.SetInt("YildizSay"+levelKac.ToString(), y);  //Kazandığımız yıldızları kayıt etme.
            }
        
        // Gold adds to the running total under Golds rather than replacing it, and a missing key
        // reads as 0. Since this runs in Start, each load of this scene adds its gold once.
        kayitAltin = PlayerPrefs.GetFloat("Golds");     //Önceki kayıtlı miktarı çektim.
        kayitAltin = kayitAltin + altin;                 //Önceki kayıtlı miktarı son hesaplanan altın ile topladım.
        PlayerPrefs.SetFloat("Golds", kayitAltin);      //Sonra kayıt ettim.

        // The bottom button labels are set last, for the same language codes.
        if (dilKayit == "eng")              //Dile göre alt kısımda bazı texlere eklemem gerekiyordu.
            {
                ileriText.text = "Next";
                tekrarlaText.text = "Restart";
            }

            if (dilKayit == "sp" || dilKayit == "mx" || dilKayit == "arg")
            {
            ileriText.text = "Próxima";
            tekrarlaText.text ="reiniciar";
            }

            if (dilKayit == "de")
            {
                ileriText.text = "Nächste";
                tekrarlaText.text = "neustart";
            }

            if (dilKayit == "fr")
            {
                ileriText.text = "Prochaine";
                tekrarlaText.text = "recommencer";
            }

            if (dilKayit == "it")
            {
                ileriText.text = "Prossimo";
                tekrarlaText.text = "riavvia";
            }


            if (dilKayit == "pr")
            {
                ileriText.text = "Próxima";
                tekrarlaText.text = "reiniciar";
            }

            if (dilKayit == "tr")
            {
                ileriText.text = "ileri";
                tekrarlaText.text = "Tekrarla";
            }

        }

    /// <summary>
    /// Loads the scene named GameInMenu whatever level was just finished; the stars and gold were
    /// already saved in Start.
    /// </summary>
    public void NextLevel()     //Menüye dönmek için.
    {
        Application.LoadLevel("GameInMenu");
    }
    }
