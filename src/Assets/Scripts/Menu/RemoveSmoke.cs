/*
 * Hides its GameObject instead of destroying it, so it can be reactivated.
 */
using UnityEngine;

public class RemoveSmoke : MonoBehaviour
{
    public void DestroyThis()
    {
        gameObject.SetActive(false);
    }
}
