/*
 * Switches off the parent object, hiding this object and its siblings.
 */
using UnityEngine;

public class CoinsWinAnimEvent : MonoBehaviour
{
    public void DisableCoinsWinGO()
    {
        // A parentless (root) object throws here, because transform.parent is null.
        transform.parent.gameObject.SetActive(false);   
    }
}
