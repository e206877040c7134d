using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen fire or bomb button: it can fire while it is held, from pointer down to pointer up.
/// </summary>
public class FireButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    bool basili;

    public void OnPointerDown(PointerEventData eventData)
    {
        basili = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        basili = false;
    }

    public bool CanFire()
    {
        return basili;
    }
}
