/*
 * Spawns the vehicle chosen in PlayerPrefs and makes the main camera follow it. Awake reads the
 * string stored under "Vechicle" and picks the Transform field whose name equals that string. It
 * clones that field and hands the clone to the FollowObject component on the main camera. Because
 * this is done in Awake, the target is set before any Start runs in the scene.
 */
using UnityEngine;
[System.Serializable]
public class LoadCar : MonoBehaviour {
	public Transform G1V1;
	public Transform G1V2;
	public Transform G1V3;
	public Transform G1V4;
	public Transform G1V5;
	public Transform G1V6;
	public Transform G2V1;
	public Transform G2V2;
	public Transform G2V3;
	public Transform G2V4;
	public Transform G2V5;
	public Transform G2V6;
	public Transform G3V1;
	public Transform G3V2;
	public Transform G3V3;
	public Transform G3V4;
	public Transform G3V5;
	public Transform G3V6;
	public Transform G4V1;
	public Transform G4V2;
	public Transform G4V3;
	public Transform G4V4;
	public Transform G4V5;
	public Transform G4V6;
	/// <summary>
	/// The prefab chosen from the stored key; it stays null if the key matches none of the 24
	/// names.
	/// </summary>
	private Transform new_player_prefab;
	/// <summary>
	/// The live clone of the chosen prefab, which is the object the camera follows.
	/// </summary>
	private Transform temp_player;
	
	// Use this for initialization
	public void Awake () {
		
		// Each branch re-reads the same key and the chain compares it with "G1V1" through "G4V6".
		// A stored "G3V2" selects the G3V2 field, while any value outside these 24 leaves the
		// prefab unselected.
		if (PlayerPrefs.GetString ("Vechicle") == "G1V1")
			new_player_prefab = G1V1;
		else if (PlayerPrefs.GetString ("Vechicle") == "G1V2")		
			new_player_prefab = G1V2;
		else if (PlayerPrefs.GetString ("Vechicle") == "G1V3")		
			new_player_prefab = G1V3;
		else if (PlayerPrefs.GetString ("Vechicle") == "G1V4")		
			new_player_prefab = G1V4;
		else if (PlayerPrefs.GetString ("Vechicle") == "G1V5")		
			new_player_prefab = G1V5;
		else if (PlayerPrefs.GetString ("Vechicle") == "G1V6")		
			new_player_prefab = G1V6;
		else if (PlayerPrefs.GetString ("Vechicle") == "G2V1")		
			new_player_prefab = G2V1;
		else if (PlayerPrefs.GetString ("Vechicle") == "G2V2")		
			new_player_prefab = G2V2;
		else if (PlayerPrefs.GetString ("Vechicle") == "G2V3")		
			new_player_prefab = G2V3;
		else if (PlayerPrefs.GetString ("Vechicle") == "G2V4")		
			new_player_prefab = G2V4;
		else if (PlayerPrefs.GetString ("Vechicle") == "G2V5")		
			new_player_prefab = G2V5;
		else if (PlayerPrefs.GetString ("Vechicle") == "G2V6")		
			new_player_prefab = G2V6;
		else if (PlayerPrefs.GetString ("Vechicle") == "G3V1")
			new_player_prefab = G3V1;
		else if (PlayerPrefs.GetString ("Vechicle") == "G3V2")		
			new_player_prefab = G3V2;
		else if (PlayerPrefs.GetString ("Vechicle") == "G3V3")		
			new_player_prefab = G3V3;
		else if (PlayerPrefs.GetString ("Vechicle") == "G3V4")		
			new_player_prefab = G3V4;
		else if (PlayerPrefs.GetString ("Vechicle") == "G3V5")		
			new_player_prefab = G3V5;
		else if (PlayerPrefs.GetString ("Vechicle") == "G3V6")		
			new_player_prefab = G3V6;
		else if (PlayerPrefs.GetString ("Vechicle") == "G4V1")		
			new_player_prefab = G4V1;
		else if (PlayerPrefs.GetString ("Vechicle") == "G4V2")		
			new_player_prefab = G4V2;
		else if (PlayerPrefs.GetString ("Vechicle") == "G4V3")		
			new_player_prefab = G4V3;
		else if (PlayerPrefs.GetString ("Vechicle") == "G4V4")		
			new_player_prefab = G4V4;
		else if (PlayerPrefs.GetString ("Vechicle") == "G4V5")		
			new_player_prefab = G4V5;
		else if (PlayerPrefs.GetString ("Vechicle") == "G4V6")		
			new_player_prefab = G4V6;
		
		
		// Instantiate with no position argument places the clone at the prefab's own position and
		// rotation.
		temp_player = (Transform)Instantiate (new_player_prefab);
		
		// The main camera must carry a FollowObject component for the target assignment below.
		FollowObject followObject = (FollowObject)Camera.main.GetComponent (typeof(FollowObject));
		// We follow only player. So we are getting the track the player the main camera target to follow
		followObject.target = temp_player;
		
		
	}
}
