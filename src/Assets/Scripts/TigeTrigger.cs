/*
 * Shows or hides the assigned object when the player enters, depending on whether this trigger is
 * named as the show trigger or the hide trigger.
 */
using UnityEngine;

public class TigeTrigger : MonoBehaviour {

	public GameObject Tiges;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
			if(gameObject.name == "ShowTigesTrigger")
			{
				Tiges.SetActive(true);
			}
			
			if(gameObject.name == "HideTigesTrigger")
			{
				Tiges.SetActive(false);
			}
			
        }
    }
}
