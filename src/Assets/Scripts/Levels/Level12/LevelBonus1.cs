/*
 * Randomly shifts the cubes of a room's six surfaces by up to one unit each when the room starts.
 * CheckPosition first reads the object's yaw to pick an Orientation string, then NewWalls uses
 * that string to choose the axis and direction for each surface's cubes. The order in Start
 * matters, because NewWalls reads the Orientation that CheckPosition has just set. Floor cubes
 * always rise and roof cubes always sink. The four side groups move along z or x depending on the
 * orientation, so after rotation the same group moves the same way relative to the room.
 */
using UnityEngine;

public class LevelBonus1 : MonoBehaviour {

	/// <summary>
	/// Every element of the six arrays must be assigned, because NewWalls reads the transform of
	/// each one.
	/// </summary>
	public GameObject[] CubesSol = new GameObject[36];
	public GameObject[] CubesToit = new  GameObject[36];
	public GameObject[] CubesAvant = new GameObject[36];
	public GameObject[] CubesArriere = new GameObject[26];
	public GameObject[] CubesGauche = new GameObject[36];
	public GameObject[] CubesDroite = new GameObject[26];
	
	/// <summary>
	/// Only the exact values South, North, East and West make NewWalls move anything.
	/// </summary>
	public string Orientation;
	public PackType Pack;
	public string Name;
	public bool Collider1;
	public bool Collider2;

	public enum PackType {
		Pack1 = 0,
		Pack2 = 1,
		Pack3 = 2,
		Pack4 = 3,
	}
	
	void Start () {
		// Stores the enum member's name, so Pack2 gives "Pack2".
		Name = Pack.ToString();
		// Must run before NewWalls so the walls move along the axes that match the current
		// rotation.
		CheckPosition();
		NewWalls();
	}
	
	// Change la position des murs en fonction de l'orientation
	void NewWalls () {
		// Each cube gets a random value between its current coordinate and that coordinate plus or
		// minus one. For example, a floor cube at y = 2 ends somewhere in [2, 3].
		if (Orientation == "South") {
			foreach (GameObject CubeSol in CubesSol) {
				CubeSol.transform.position = new Vector3 (CubeSol.transform.position.x, Random.Range(CubeSol.transform.position.y, CubeSol.transform.position.y + 1), CubeSol.transform.position.z);
			}
			foreach (GameObject CubeToit in CubesToit) {
				CubeToit.transform.position = new Vector3 (CubeToit.transform.position.x, Random.Range(CubeToit.transform.position.y - 1, CubeToit.transform.position.y), CubeToit.transform.position.z);
			}
			foreach (GameObject CubeAvant in CubesAvant) {
				// South: front cubes move between z - 1 and z, back cubes between z and z + 1,
				// left cubes between x and x + 1, right cubes between x - 1 and x.
				CubeAvant.transform.position = new Vector3 (CubeAvant.transform.position.x, CubeAvant.transform.position.y, Random.Range(CubeAvant.transform.position.z, CubeAvant.transform.position.z - 1));
			}
			foreach (GameObject CubeArriere in CubesArriere) {
				CubeArriere.transform.position = new Vector3 (CubeArriere.transform.position.x, CubeArriere.transform.position.y, Random.Range(CubeArriere.transform.position.z + 1, CubeArriere.transform.position.z));
			}
			foreach (GameObject CubeGauche in CubesGauche) {
				CubeGauche.transform.position = new Vector3 (Random.Range(CubeGauche.transform.position.x + 1, CubeGauche.transform.position.x), CubeGauche.transform.position.y, CubeGauche.transform.position.z);
			}
			foreach (GameObject CubeDroite in CubesDroite) {
				CubeDroite.transform.position = new Vector3 (Random.Range(CubeDroite.transform.position.x, CubeDroite.transform.position.x - 1), CubeDroite.transform.position.y, CubeDroite.transform.position.z);
			}
		}
		if (Orientation == "North") {
			foreach (GameObject CubeSol in CubesSol) {
				CubeSol.transform.position = new Vector3 (CubeSol.transform.position.x, Random.Range(CubeSol.transform.position.y, CubeSol.transform.position.y + 1), CubeSol.transform.position.z);
			}
			foreach (GameObject CubeToit in CubesToit) {
				CubeToit.transform.position = new Vector3 (CubeToit.transform.position.x, Random.Range(CubeToit.transform.position.y - 1, CubeToit.transform.position.y), CubeToit.transform.position.z);
			}
			foreach (GameObject CubeAvant in CubesAvant) {
				// North mirrors South. Front moves toward +z, back toward -z, left toward -x,
				// right toward +x.
				CubeAvant.transform.position = new Vector3 (CubeAvant.transform.position.x, CubeAvant.transform.position.y, Random.Range(CubeAvant.transform.position.z, CubeAvant.transform.position.z + 1));
			}
			foreach (GameObject CubeArriere in CubesArriere) {
				CubeArriere.transform.position = new Vector3 (CubeArriere.transform.position.x, CubeArriere.transform.position.y, Random.Range(CubeArriere.transform.position.z - 1, CubeArriere.transform.position.z));
			}
			foreach (GameObject CubeGauche in CubesGauche) {
				CubeGauche.transform.position = new Vector3 (Random.Range(CubeGauche.transform.position.x - 1, CubeGauche.transform.position.x), CubeGauche.transform.position.y, CubeGauche.transform.position.z);
			}
			foreach (GameObject CubeDroite in CubesDroite) {
				CubeDroite.transform.position = new Vector3 (Random.Range(CubeDroite.transform.position.x, CubeDroite.transform.position.x + 1), CubeDroite.transform.position.y, CubeDroite.transform.position.z);
			}
		}
		if (Orientation == "East") {
			foreach (GameObject CubeSol in CubesSol) {
				CubeSol.transform.position = new Vector3 (CubeSol.transform.position.x, Random.Range(CubeSol.transform.position.y, CubeSol.transform.position.y + 1), CubeSol.transform.position.z);
			}
			foreach (GameObject CubeToit in CubesToit) {
				CubeToit.transform.position = new Vector3 (CubeToit.transform.position.x, Random.Range(CubeToit.transform.position.y - 1, CubeToit.transform.position.y), CubeToit.transform.position.z);
			}
			foreach (GameObject CubeAvant in CubesAvant) {
				// East turns the side groups onto the other axes. Front moves toward +x, back
				// toward -x, left toward +z, right toward -z.
				CubeAvant.transform.position = new Vector3 (Random.Range(CubeAvant.transform.position.x, CubeAvant.transform.position.x + 1), CubeAvant.transform.position.y, CubeAvant.transform.position.z);
			}
			foreach (GameObject CubeArriere in CubesArriere) {
				CubeArriere.transform.position = new Vector3 (Random.Range(CubeArriere.transform.position.x - 1, CubeArriere.transform.position.x), CubeArriere.transform.position.y, CubeArriere.transform.position.z);
			}
			foreach (GameObject CubeGauche in CubesGauche) {
				CubeGauche.transform.position = new Vector3 (CubeGauche.transform.position.x, CubeGauche.transform.position.y, Random.Range(CubeGauche.transform.position.z + 1, CubeGauche.transform.position.z));
			}
			foreach (GameObject CubeDroite in CubesDroite) {
				CubeDroite.transform.position = new Vector3 (CubeDroite.transform.position.x, CubeDroite.transform.position.y, Random.Range(CubeDroite.transform.position.z, CubeDroite.transform.position.z - 1));
			}
		}
		if (Orientation == "West") {
			foreach (GameObject CubeSol in CubesSol) {
				CubeSol.transform.position = new Vector3 (CubeSol.transform.position.x, Random.Range(CubeSol.transform.position.y, CubeSol.transform.position.y + 1), CubeSol.transform.position.z);
			}
			foreach (GameObject CubeToit in CubesToit) {
				CubeToit.transform.position = new Vector3 (CubeToit.transform.position.x, Random.Range(CubeToit.transform.position.y - 1, CubeToit.transform.position.y), CubeToit.transform.position.z);
			}
			foreach (GameObject CubeAvant in CubesAvant) {
				// West mirrors East. Front moves toward -x, back toward +x, left toward -z, right
				// toward +z.
				CubeAvant.transform.position = new Vector3 (Random.Range(CubeAvant.transform.position.x, CubeAvant.transform.position.x - 1), CubeAvant.transform.position.y, CubeAvant.transform.position.z);
			}
			foreach (GameObject CubeArriere in CubesArriere) {
				CubeArriere.transform.position = new Vector3 (Random.Range(CubeArriere.transform.position.x + 1, CubeArriere.transform.position.x), CubeArriere.transform.position.y, CubeArriere.transform.position.z);
			}
			foreach (GameObject CubeGauche in CubesGauche) {
				CubeGauche.transform.position = new Vector3 (CubeGauche.transform.position.x, CubeGauche.transform.position.y, Random.Range(CubeGauche.transform.position.z - 1, CubeGauche.transform.position.z));
			}
			foreach (GameObject CubeDroite in CubesDroite) {
				CubeDroite.transform.position = new Vector3 (CubeDroite.transform.position.x, CubeDroite.transform.position.y, Random.Range(CubeDroite.transform.position.z, CubeDroite.transform.position.z + 1));
			}
		}
	}

	// Check l'orientation du niveau
	void CheckPosition() {
		// eulerAngles.y lies in [0, 360), so South covers yaws below 1 or above 359. For example,
		// 359.5 gives South and 90.4 gives West.
		if (this.gameObject.transform.rotation.eulerAngles.y > -1 && (this.gameObject.transform.rotation.eulerAngles.y < 1) || this.gameObject.transform.rotation.eulerAngles.y > 359) {
			Orientation = "South";
			// Logs the yaw followed directly by the object name, for example "90Room".
			Debug.Log(this.gameObject.transform.rotation.eulerAngles.y + (this.gameObject.name));
		}
		if (this.gameObject.transform.rotation.eulerAngles.y > 89 && (this.gameObject.transform.rotation.eulerAngles.y < 91)) {
			Orientation = "West";
			Debug.Log(this.gameObject.transform.rotation.eulerAngles.y + (this.gameObject.name));
		}
		if (this.gameObject.transform.rotation.eulerAngles.y > 179 && (this.gameObject.transform.rotation.eulerAngles.y < 181)) {
			Orientation = "North";
			Debug.Log(this.gameObject.transform.rotation.eulerAngles.y + (this.gameObject.name));
		}
		if (this.gameObject.transform.rotation.eulerAngles.y > 269 && (this.gameObject.transform.rotation.eulerAngles.y < 271)) {
			// A yaw outside all four one-degree bands leaves Orientation at its previous value.
			Orientation = "East";
			Debug.Log(this.gameObject.transform.rotation.eulerAngles.y + (this.gameObject.name));
		}
	}
}
