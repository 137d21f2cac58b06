/*
 * Gives each vehicle model its alternate material when PlayerPrefs records it as bought. Start
 * runs 23 independent checks, one per object field from g1v2 to g4v6. Each check compares the int
 * under "BuyCarN" with the matching LevelMenu.BUYCARLEVEL member and, on a match, assigns the
 * paired material to that object's renderer. Models whose check fails keep the material set in the
 * scene. The checks run once, so purchases made later in the same scene are not picked up.
 */
using UnityEngine;
[System.Serializable]
public class LoadCarTextures : MonoBehaviour {
	/// <summary>
	/// Scene objects, one per model; their renderers are what the checks below repaint.
	/// </summary>
	public GameObject g1v2;
	public GameObject g1v3;
	public GameObject g1v4;
	public GameObject g1v5;
	public GameObject g1v6;
	public GameObject g2v1;
	public GameObject g2v2;
	public GameObject g2v3;
	public GameObject g2v4;
	public GameObject g2v5;
	public GameObject g2v6;
	public GameObject g3v1;
	public GameObject g3v2;
	public GameObject g3v3;
	public GameObject g3v4;
	public GameObject g3v5;
	public GameObject g3v6;
	public GameObject g4v1;
	public GameObject g4v2;
	public GameObject g4v3;
	public GameObject g4v4;
	public GameObject g4v5;
	public GameObject g4v6;
	/// <summary>
	/// Materials paired with the objects above by name, so g2v3Material goes on g2v3.
	/// </summary>
	public Material g1v2Material;
	public Material g1v3Material;
	public Material g1v4Material;
	public Material g1v5Material;
	public Material g1v6Material;
	public Material g2v1Material;
	public Material g2v2Material;
	public Material g2v3Material;
	public Material g2v4Material;
	public Material g2v5Material;
	public Material g2v6Material;
	public Material g3v1Material;
	public Material g3v2Material;
	public Material g3v3Material;
	public Material g3v4Material;
	public Material g3v5Material;
	public Material g3v6Material;
	public Material g4v1Material;
	public Material g4v2Material;
	public Material g4v3Material;
	public Material g4v4Material;
	public Material g4v5Material;
	public Material g4v6Material;
	
	// Use this for initialization
	void Start () {
		// N in "BuyCarN" is (group - 1) * 6 + slot, taken from the object name gXvY: g1v2 gives 2,
		// and g3v4 gives (3 - 1) * 6 + 4 = 16.
		if (PlayerPrefs.GetInt( "BuyCar2") == (int)LevelMenu.BUYCARLEVEL.level2)
			g1v2.renderer.material = g1v2Material;
		if (PlayerPrefs.GetInt( "BuyCar3") == (int)LevelMenu.BUYCARLEVEL.level3)
			g1v3.renderer.material = g1v3Material;
		if (PlayerPrefs.GetInt( "BuyCar4") == (int)LevelMenu.BUYCARLEVEL.level4)
			g1v4.renderer.material = g1v4Material;
		if (PlayerPrefs.GetInt( "BuyCar5") == (int)LevelMenu.BUYCARLEVEL.level5)
			g1v5.renderer.material = g1v5Material;
		if (PlayerPrefs.GetInt( "BuyCar6") == (int)LevelMenu.BUYCARLEVEL.level6)
			g1v6.renderer.material = g1v6Material;
		// Group 2 starts at N = 7, since group 1 covers N up to 6.
		if (PlayerPrefs.GetInt( "BuyCar7") == (int)LevelMenu.BUYCARLEVEL.level7)
			g2v1.renderer.material = g2v1Material;
		if (PlayerPrefs.GetInt( "BuyCar8") == (int)LevelMenu.BUYCARLEVEL.level8)
			g2v2.renderer.material = g2v2Material;
		if (PlayerPrefs.GetInt( "BuyCar9") == (int)LevelMenu.BUYCARLEVEL.level9)
			g2v3.renderer.material = g2v3Material;
		if (PlayerPrefs.GetInt( "BuyCar10") == (int)LevelMenu.BUYCARLEVEL.level10)
			g2v4.renderer.material = g2v4Material;
		if (PlayerPrefs.GetInt( "BuyCar11") == (int)LevelMenu.BUYCARLEVEL.level11)
			g2v5.renderer.material = g2v5Material;
		if (PlayerPrefs.GetInt( "BuyCar12") == (int)LevelMenu.BUYCARLEVEL.level12)
			g2v6.renderer.material = g2v6Material;
		// Group 3 runs from N = 13 to 18.
		if (PlayerPrefs.GetInt( "BuyCar13") == (int)LevelMenu.BUYCARLEVEL.level13)
			g3v1.renderer.material = g3v1Material;
		if (PlayerPrefs.GetInt( "BuyCar14") == (int)LevelMenu.BUYCARLEVEL.level14)
			g3v2.renderer.material = g3v2Material;
		if (PlayerPrefs.GetInt( "BuyCar15") == (int)LevelMenu.BUYCARLEVEL.level15)
			g3v3.renderer.material = g3v3Material;
		if (PlayerPrefs.GetInt( "BuyCar16") == (int)LevelMenu.BUYCARLEVEL.level16)
			g3v4.renderer.material = g3v4Material;
		if (PlayerPrefs.GetInt( "BuyCar17") == (int)LevelMenu.BUYCARLEVEL.level17)
			g3v5.renderer.material = g3v5Material;
		if (PlayerPrefs.GetInt( "BuyCar18") == (int)LevelMenu.BUYCARLEVEL.level18)
			g3v6.renderer.material = g3v6Material;
		// Group 4 runs from N = 19 to 24. Every check is a separate if, so any number of models
		// can be repainted in one pass.
		if (PlayerPrefs.GetInt( "BuyCar19") == (int)LevelMenu.BUYCARLEVEL.level19)
			g4v1.renderer.material = g4v1Material;
		if (PlayerPrefs.GetInt( "BuyCar20") == (int)LevelMenu.BUYCARLEVEL.level20)
			g4v2.renderer.material = g4v2Material;
		if (PlayerPrefs.GetInt( "BuyCar21") == (int)LevelMenu.BUYCARLEVEL.level21)
			g4v3.renderer.material = g4v3Material;
		if (PlayerPrefs.GetInt( "BuyCar22") == (int)LevelMenu.BUYCARLEVEL.level22)
			g4v4.renderer.material = g4v4Material;
		if (PlayerPrefs.GetInt( "BuyCar23") == (int)LevelMenu.BUYCARLEVEL.level23)
			g4v5.renderer.material = g4v5Material;
		// This is the last check; a stored value that does not match leaves g4v6 as it is.
		if (PlayerPrefs.GetInt( "BuyCar24") == (int)LevelMenu.BUYCARLEVEL.level24)
			g4v6.renderer.material = g4v6Material;
	}
}
