/*
 * Each frame, reads the static GunSeleclt.bombaNumarasi and shows only the matching one of the
 * four bombShow objects, hiding the other three.
 */
using UnityEngine;

public class BombShow : MonoBehaviour {

    /// <summary>
    /// Must hold at least four entries, since each case indexes slots 0 through 3 directly.
    /// </summary>
    public GameObject[] bombShow;
    int bombSelect;


	void Update ()
    {
        bombSelect = GunSeleclt.bombaNumarasi;
       
     

        // A value outside 0–3 matches no case, so the objects keep whatever visibility the
        // previous frame left them with.
        switch (bombSelect)
        {
            case 0:
                bombShow[0].SetActive(true);
                bombShow[1].SetActive(false);
                bombShow[2].SetActive(false);
                bombShow[3].SetActive(false);
                break;

            case 1:
                bombShow[0].SetActive(false);
                bombShow[1].SetActive(true);
                bombShow[2].SetActive(false);
                bombShow[3].SetActive(false);
                break;

            case 2:
                bombShow[0].SetActive(false);
                bombShow[1].SetActive(false);
                bombShow[2].SetActive(true);
                bombShow[3].SetActive(false);
                break;

                case 3:
                bombShow[0].SetActive(false);
                bombShow[1].SetActive(false);
                bombShow[2].SetActive(false);
                bombShow[3].SetActive(true);
                break;
        }
        
	}
}
