/*
 * Acts as a portal trigger. When a Player-tagged collider enters, the assigned Player object is
 * placed on the child named Plane of a corridor, and which corridor is chosen by this trigger
 * object's own name. A new trail is then spawned on the player and made a child of it. The trail
 * left by the previous teleport, from any portal, is first detached so that it stays where it is.
 * All instances share that previous trail through a static field.
 */
using UnityEngine;

public class Level11 : MonoBehaviour {

    /// <summary>
    /// This is the object that gets teleported and that the trail is attached to. It is not
    /// necessarily the collider that entered, so it must be set on every portal.
    /// </summary>
    public GameObject Player;
    /// <summary>
    /// This is the prefab cloned at each teleport. A new instance is created on every entry, and
    /// older ones are only detached, never removed here.
    /// </summary>
    public GameObject BlackTrail;
    /// <summary>
    /// The field is static, so every portal in the scene sees the most recently spawned trail,
    /// whichever portal created it.
    /// </summary>
    static GameObject NewTrail;

    void Start()
    {
    }
    
    /// <summary>
    /// Each entry by the player teleports the player and spawns a trail. An exit is not handled, so
    /// walking back into the same trigger teleports again.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
			// Unparenting the old trail before the teleport leaves it at the spot it followed the
			// player to. Without this step, every trail would stay attached and move along with
			// the player.
			if(NewTrail != null)
			{
				NewTrail.transform.parent = null;
			}
            
			// This is a chain of independent name checks, so at most one of them matches. A portal
			// whose name is not Collider1 to Collider50 leaves the player where it is, but it
			// still detaches the old trail and spawns a new one.
			if(gameObject.name == "Collider1")
            {
                // GameObject.Find only returns active objects. The target corridor must therefore
                // be active and have a child named Plane, or the lookup returns null and the
                // access that follows throws. The player's rotation is not changed.
                Player.transform.position = GameObject.Find("Corridor2").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider2")
            {
                Player.transform.position = GameObject.Find("Corridor1").transform.Find("Plane").transform.position;
            }
			// Most portals come in pairs that send the player back and forth, such as 1 to
			// Corridor2 and 2 to Corridor1, or 3 to Corridor4 and 4 to Corridor3.
			if(gameObject.name == "Collider3")
            {
				Player.transform.position = GameObject.Find("Corridor4").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider4")
            {
                Player.transform.position = GameObject.Find("Corridor3").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider5")
            {
                Player.transform.position = GameObject.Find("Corridor6").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider6")
            {
                Player.transform.position = GameObject.Find("Corridor7").transform.Find("Plane").transform.position;
            }
			// Collider7 and Collider5 both lead to Corridor6, and Collider8 and Collider6 both
			// lead to Corridor7, so several portals can share one destination.
			if(gameObject.name == "Collider7")
            {
                Player.transform.position = GameObject.Find("Corridor6").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider8")
            {
                Player.transform.position = GameObject.Find("Corridor7").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider9")
            {
                // Some portals skip ahead or back. Corridors 5, 8, 17, 21, 29, 42, 43 and 44 are
                // never a destination of any portal.
                Player.transform.position = GameObject.Find("Corridor14").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider10")
            {
				Player.transform.position = GameObject.Find("Corridor11").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider11")
            {
                Player.transform.position = GameObject.Find("Corridor10").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider12")
            {
                Player.transform.position = GameObject.Find("Corridor13").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider13")
            {
				Player.transform.position = GameObject.Find("Corridor12").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider14")
            {
                Player.transform.position = GameObject.Find("Corridor9").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider15")
            {
                Player.transform.position = GameObject.Find("Corridor16").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider16")
            {
                Player.transform.position = GameObject.Find("Corridor15").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider17")
            {
                Player.transform.position = GameObject.Find("Corridor13").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider18")
            {
                Player.transform.position = GameObject.Find("Corridor14").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider19")
            {
                Player.transform.position = GameObject.Find("Corridor20").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider20")
            {
                Player.transform.position = GameObject.Find("Corridor19").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider21")
            {
                Player.transform.position = GameObject.Find("Corridor16").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider22")
            {
                Player.transform.position = GameObject.Find("Corridor18").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider23")
            {
                Player.transform.position = GameObject.Find("Corridor24").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider24")
            {
                Player.transform.position = GameObject.Find("Corridor23").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider25")
            {
                Player.transform.position = GameObject.Find("Corridor19").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider26")
            {
                Player.transform.position = GameObject.Find("Corridor27").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider27")
            {
                Player.transform.position = GameObject.Find("Corridor26").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider28")
            {
                Player.transform.position = GameObject.Find("Corridor22").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider29")
            {
                Player.transform.position = GameObject.Find("Corridor25").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider30")
            {
                Player.transform.position = GameObject.Find("Corridor31").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider31")
            {
                Player.transform.position = GameObject.Find("Corridor30").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider32")
            {
                Player.transform.position = GameObject.Find("Corridor30").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider33")
            {
                Player.transform.position = GameObject.Find("Corridor28").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider34")
            {
                Player.transform.position = GameObject.Find("Corridor35").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider35")
            {
                Player.transform.position = GameObject.Find("Corridor34").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider36")
            {
                Player.transform.position = GameObject.Find("Corridor32").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider37")
            {
                Player.transform.position = GameObject.Find("Corridor38").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider38")
            {
                Player.transform.position = GameObject.Find("Corridor37").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider39")
            {
                Player.transform.position = GameObject.Find("Corridor36").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider40")
            {
                Player.transform.position = GameObject.Find("Corridor41").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider41")
            {
                Player.transform.position = GameObject.Find("Corridor40").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider42")
            {
                Player.transform.position = GameObject.Find("Corridor39").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider43")
            {
                Player.transform.position = GameObject.Find("Corridor41").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider44")
            {
                Player.transform.position = GameObject.Find("Corridor33").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider45")
            {
                Player.transform.position = GameObject.Find("Corridor46").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider46")
            {
                Player.transform.position = GameObject.Find("Corridor45").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider47")
            {
                Player.transform.position = GameObject.Find("Corridor48").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider48")
            {
                Player.transform.position = GameObject.Find("Corridor47").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider49")
            {
                Player.transform.position = GameObject.Find("Corridor50").transform.Find("Plane").transform.position;
            }
			if(gameObject.name == "Collider50")
            {
                Player.transform.position = GameObject.Find("Corridor49").transform.Find("Plane").transform.position;
            }
            // The trail is created after the teleport, so it starts at the destination. Lerp
            // between two identical rotations returns that rotation for any t, so the trail takes
            // the player's current rotation.
            NewTrail =Instantiate(BlackTrail, Player.transform.position, Quaternion.Lerp(Player.transform.rotation, Player.transform.rotation, Time.deltaTime * 100f)) as GameObject ;
            // Parenting the trail to the player makes it follow the player until the next teleport
            // detaches it.
            NewTrail.transform.parent = Player.transform;
        }
    }
}
