/*
 * Builds an endless corridor loop from a pool of corridor pieces. Each piece's Start object
 * carries this script. When the player leaves a Start trigger, a random unoccupied piece is moved
 * to this piece's End marker and numbered. After 1.5 s, the piece entered before this one is
 * hidden and reset for reuse. The static Round, PreviousCorridor and Alternance fields are shared
 * by every instance, so all pieces advance one common count.
 */
using UnityEngine;
using System.Collections;

public class LevelMaze : MonoBehaviour {
	
	public GameObject[] Corridor = new GameObject[21];
	public GameObject[] Aliens = new GameObject[3];

	/// <summary>
	/// Static fields are shared by all corridor pieces; PreviousCorridor holds the parent of the
	/// Start the player last left.
	/// </summary>
	private static GameObject PreviousCorridor;
	public bool Occupied;
	private GameObject NextCorridor;
	private static int Round;
	public bool HasAliens;
	private static bool Alternance;

	private GameObject PreviousCorridorStart;
	private GameObject NextCorridorStart;
	private Transform End;
	private Bullet Bullet;
	
	private void Start() {
		Bullet = GameObject.Find("OVRCameraRig").GetComponent<Bullet>();
		// Restarts the count at 1 only when the Bullet checkpoint counter is 0.
		if (Bullet.CheckPointLevel17 == 0) Round = 1;
	}
	
	private void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "Player") {
			Bullet.CheckPointLevel17++;
			// Uses Round before this exit increments it; for example, Round 4 gives a speed of
			// 6.4.
			Bullet.BulletSpeed = 6 + 0.1f * Round;
			this.gameObject.GetComponent<AudioSource>().Play();
			LookForNextCorridor();
			StartCoroutine("RemovePreviousCorridor");
		}
		// Checked on every exit, whether or not the collider is the player.
		if (Round == 3) {
			Destroy(GameObject.Find("Depart"));
		}
	}

	// Trouve une section de maze non occupée 
	private void LookForNextCorridor() {
		if (Alternance) {
			// On alternate turns, only the first 17 corridors are eligible; on the other turns,
			// all 21 are.
			NextCorridor = Corridor[Random.Range(0, 17)];
		}
		if (!Alternance) {
			NextCorridor = Corridor[Random.Range(0, 21)];
		}
		NextCorridorStart = NextCorridor.transform.Find("Start").gameObject;
		// Draws again until it finds a piece whose Start is not marked Occupied.
		if (NextCorridorStart.GetComponent<LevelMaze>().Occupied) {
			LookForNextCorridor();
		}
		else {
			MoveCorridor();
			if (Alternance) {
				Alternance = false;
			}
			else if (!Alternance) {
				Alternance = true;
			}
		}
	}

	// Place le maze randomisé
	private void MoveCorridor() {
		Round++;
		// Shows the new round number on the piece's Number text.
		NextCorridor.transform.Find("Number").GetComponent<TextMesh>().text = string.Empty + Round;
		End = this.gameObject.transform.parent.transform.Find("End");
		NextCorridor.transform.position = End.position;
		NextCorridor.transform.rotation = Quaternion.Euler(End.rotation.eulerAngles.x, End.rotation.eulerAngles.y, End.rotation.eulerAngles.z);
		NextCorridorStart.GetComponent<LevelMaze>().Occupied = true;
		NextCorridor.SetActive(true);
	}

	// Delete de maze d'avant quand le joueur avance
	private IEnumerator RemovePreviousCorridor() {
		// The 1.5 s delay lets the player move into the new piece before the one behind is hidden.
		yield return new WaitForSeconds(1.5f);
		if (PreviousCorridor != null) {
			PreviousCorridorStart = PreviousCorridor.transform.Find("Start").gameObject;
			PreviousCorridorStart.GetComponent<LevelMaze>().NewAliens();
			PreviousCorridorStart.GetComponent<LevelMaze>().Occupied = false;
			// Re-arms the old Start as a trigger and rerolls its aliens so the piece can be reused
			// later.
			PreviousCorridorStart.GetComponent<BoxCollider>().isTrigger = true;
			PreviousCorridor.SetActive(false);
		}
		PreviousCorridor = this.gameObject.transform.parent.gameObject;
		// This Start becomes a solid collider, so it raises no trigger events until it is reset.
		this.gameObject.GetComponent<BoxCollider>().isTrigger = false;
	}
	
	// Spawn aléatoire d'aliens
	public void NewAliens() {
		if (HasAliens) {
			foreach (GameObject Alien in Aliens) {
				Alien.SetActive(false);
			}
			// Exactly one alien from the array ends up active.
			Aliens[Random.Range(0, Aliens.Length)].SetActive(true);
		}
	}
}
