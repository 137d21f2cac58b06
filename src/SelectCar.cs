/*
 * Runs a touch-driven vehicle picker: every frame each active touch is turned into a camera ray,
 * and the nearest collider it hits is matched by name against 24 vehicle objects, G1V1 through
 * G4V6. When a touch begins on a vehicle, its name is written to the PlayerPrefs key "Vechicle",
 * its clicked flag is set and the impact sound may play. When a touch ends on a vehicle whose flag
 * is set, G1V1 goes straight to the SelectLocationMenu scene. The others first check their
 * "BuyCarN" key and either load that scene or store N under "Car" and show the confirm panel.
 * Start must run first, so that the loading overlay is hidden and sized to the screen.
 */
using UnityEngine;

[System.Serializable]
public class SelectCar : MonoBehaviour {
public RaycastHit hit;
/// <summary>
/// Shown only once a scene change is requested; Start sizes it to cover the whole screen.
/// </summary>
public GUITexture loadingScreen; // loding screen space for devices
/// <summary>
/// Screen size in pixels, read once in Start; for example a 1280x720 screen gives xPos 1280 and
/// yPos 720, so the inset becomes Rect(0, 0, 1280, 720). Nothing here reads the size again, so the
/// overlay keeps the size it had at Start.
/// </summary>
private float xPos; 
private float yPos;  
/// <summary>
/// Played on the AudioSource on this object when a touch begins on any vehicle, but only while that
/// source is silent, so rapid taps do not stack copies of the clip.
/// </summary>
public AudioClip impact;
/// <summary>
/// Activated when a vehicle that is not marked as bought is released; the vehicle's number is
/// written to the "Car" key just before this.
/// </summary>
public GameObject confirmPanelGUI; 
/// <summary>
/// One flag per vehicle, set when a touch begins on it and required before its release does
/// anything. Nothing in this class sets a flag back to false, so once set it stays set for the life
/// of this component. Group 1 uses clicked1 to clicked6, and the later groups use clicked11-16,
/// 21-26 and 31-36.
/// </summary>
public bool clicked1;
public bool clicked2;
public bool clicked3;
public bool clicked4;
public bool clicked5;
public bool clicked6;
/// <summary>
/// Flags for G2V1 to G2V6, which check car numbers 7 to 12 (for example, clicked12 guards G2V2 and
/// the "BuyCar8" key).
/// </summary>
public bool clicked11;
public bool clicked12;
public bool clicked13;
public bool clicked14;
public bool clicked15;
public bool clicked16;
/// <summary>
/// Flags for G3V1 to G3V6, which check car numbers 13 to 18.
/// </summary>
public bool clicked21;
public bool clicked22;
public bool clicked23;
public bool clicked24;
public bool clicked25;
public bool clicked26;
/// <summary>
/// Flags for G4V1 to G4V6, which check car numbers 19 to 24.
/// </summary>
public bool clicked31;
public bool clicked32;
public bool clicked33;
public bool clicked34;
public bool clicked35;
public bool clicked36;

	/// <summary>
	/// Unity calls this once before the first Update, so the overlay is hidden and sized before any
	/// touch can enable it.
	/// </summary>
	public void Start () {
	//initialize the loading screen

	                loadingScreen.enabled = false;
	        // The Rect is built from these values on the next line; a zero origin plus the full
	        // width and height makes the overlay fill the screen.
	        xPos =  Screen.width;                                                   
            yPos = Screen.height;
        loadingScreen.pixelInset = new Rect (0,0,xPos,yPos);          
	       
	}
	/// <summary>
	/// Called every frame, and handles every current touch separately. Begin and end are handled on
	/// different frames: the began phase sets the flag and the ended phase acts on it. The flag is
	/// per vehicle and not per finger, so a release on a vehicle counts even if a different touch
	/// first began on it.
	/// </summary>
	public void Update () {
                // Locals for this frame; Physics.Raycast fills hit through its out parameter for
                // each touch.
                RaycastHit hit;
				Ray ray;
               // Input.touches is empty when there is no touch input, so without touches this loop
               // does nothing and no vehicle can be chosen.
               foreach(Touch touch in Input.touches){
                 //the ray that shoot just beyond the finger
                    ray = Camera.main.ScreenPointToRay (new Vector3(touch.position.x, touch.position.y, -1));
                 
                 //Yes! the ray hit object
                       if (Physics.Raycast (ray, out hit)) {
                       
                        // Physics.Raycast returned true, so hit.collider is set and its name can
                        // be compared. The vehicle blocks below are not chained with else, so each
                        // hit is tested against all 24 names, but a collider has one name, so at
                        // most one block acts per touch. G1V1 is the only vehicle whose release
                        // skips the purchase check.
                        if(hit.collider.name=="G1V1" && touch.phase == TouchPhase.Began){
                     
                        // The name is stored on touch began rather than on release, so it always
                        // holds the last vehicle touched, even if that touch ends elsewhere and no
                        // scene loads.
                        PlayerPrefs.SetString("Vechicle", "G1V1"); 
                        clicked1 = true;
                       // audio is the legacy Component shortcut to this object's AudioSource;
                       // checking isPlaying means a tap during an ongoing clip stays silent.
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G1V1"){
                       
                       // A release only counts if a began phase was seen on this same collider at
                       // some earlier point, which keeps a finger that slides onto the vehicle
                       // from selecting it.
                       if(clicked1){
	        // The overlay is enabled just before the scene change is requested.
	        loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       }
                         }
                      
                     
                  
                  // From here on, each block has the same began/ended pair as G1V1, but the
                  // release first checks whether the vehicle is bought. The else-if belongs to
                  // this block's own if, so a began touch on G1V2 never reaches the ended test in
                  // the same pass.
                  if(hit.collider.name=="G1V2" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G1V2"); 
                        clicked2 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G1V2"){
                       
                       // Same guard as clicked1: without an earlier began on G1V2, the release is
                       // ignored.
                       if(clicked2){
                       	  // A vehicle counts as bought only when "BuyCar2" holds exactly 2. An
                       	  // absent key makes GetInt return 0, so an unbought vehicle gives 0 != 2
                       	  // and falls to the confirm panel.
                       	  if(PlayerPrefs.GetInt("BuyCar2")==2){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	// "Car" is written before the panel is shown, so the pending choice (2
                       	  	// here) is already stored when the panel opens.
                       	  	PlayerPrefs.SetInt("Car", 2);
                            // Each further release on the same unbought vehicle activates the
                            // panel again; nothing in this class hides it.
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
        
                           
// G1V3 follows the same pattern with key "BuyCar3" and number 3. Within group 1, the car number
// equals the vehicle index.
if(hit.collider.name=="G1V3" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G1V3"); 
                        clicked3 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G1V3"){
                       
                       if(clicked3){
                          // Bought means "BuyCar3" equals 3; the stored value must match the car
                          // number, not just be non-zero.
                          if(PlayerPrefs.GetInt("BuyCar3")==3){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 3);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
                         
                         
                         
 
 // G1V4 uses clicked4, key "BuyCar4" and car number 4.
 if(hit.collider.name=="G1V4" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G1V4"); 
                        clicked4 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G1V4"){
                       
                       if(clicked4){
                          if(PlayerPrefs.GetInt("BuyCar4")==4){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 4);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
                         
                         
                         
 
  // G1V5 uses clicked5, key "BuyCar5" and car number 5.
  if(hit.collider.name=="G1V5" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G1V5"); 
                        clicked5 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G1V5"){
                       
                       if(clicked5){
                          if(PlayerPrefs.GetInt("BuyCar5")==5){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 5);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
  // G1V6 uses clicked6 and car number 6, the last of group 1.
  if(hit.collider.name=="G1V6" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G1V6"); 
                        clicked6 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G1V6"){
                       
                       if(clicked6){
                          if(PlayerPrefs.GetInt("BuyCar6")==6){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 6);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
 
 
  // Group 2 starts here. The car number is (group - 1) * 6 + index, so G2V1 gives (2 - 1) * 6 + 1
  // = 7, and its flag is clicked11.
  if(hit.collider.name=="G2V1" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G2V1"); 
                        clicked11 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G2V1"){
                       
                       if(clicked11){
                          // The key and its expected value both use the derived number, so
                          // "BuyCar7" must hold 7.
                          if(PlayerPrefs.GetInt("BuyCar7")==7){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 7);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
                         
                         
                         
 
 // G2V2 gives (2 - 1) * 6 + 2 = 8, guarded by clicked12.
 if(hit.collider.name=="G2V2" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G2V2"); 
                        clicked12 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G2V2"){
                       
                       if(clicked12){
                          if(PlayerPrefs.GetInt("BuyCar8")==8){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 8);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
                         
                         
                         
 
  // G2V3 gives 6 + 3 = 9, guarded by clicked13.
  if(hit.collider.name=="G2V3" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G2V3"); 
                        clicked13 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G2V3"){
                       
                       if(clicked13){
                          if(PlayerPrefs.GetInt("BuyCar9")==9){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 9);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
  // G2V4 gives 6 + 4 = 10, guarded by clicked14.
  if(hit.collider.name=="G2V4" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G2V4"); 
                        clicked14 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G2V4"){
                       
                       if(clicked14){
                          if(PlayerPrefs.GetInt("BuyCar10")==10){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 10);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
  // G2V5 gives 6 + 5 = 11, guarded by clicked15.
  if(hit.collider.name=="G2V5" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G2V5"); 
                        clicked15 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G2V5"){
                       
                       if(clicked15){
                          if(PlayerPrefs.GetInt("BuyCar11")==11){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 11);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
  // G2V6 gives 6 + 6 = 12, guarded by clicked16, the last of group 2.
  if(hit.collider.name=="G2V6" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G2V6"); 
                        clicked16 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G2V6"){
                       
                       if(clicked16){
                          if(PlayerPrefs.GetInt("BuyCar12")==12){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 12);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
 
 
  // Group 3 starts here: G3V1 gives (3 - 1) * 6 + 1 = 13, guarded by clicked21.
  if(hit.collider.name=="G3V1" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G3V1"); 
                        clicked21 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G3V1"){
                       
                       if(clicked21){
                          if(PlayerPrefs.GetInt("BuyCar13")==13){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 13);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
                         
                         
                         
 
 // G3V2 gives 12 + 2 = 14, guarded by clicked22.
 if(hit.collider.name=="G3V2" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G3V2"); 
                        clicked22 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G3V2"){
                       
                       if(clicked22){
                          if(PlayerPrefs.GetInt("BuyCar14")==14){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 14);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
                         
                         
                         
 
  // G3V3 gives 12 + 3 = 15, guarded by clicked23.
  if(hit.collider.name=="G3V3" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G3V3"); 
                        clicked23 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G3V3"){
                       
                       if(clicked23){
                          if(PlayerPrefs.GetInt("BuyCar15")==15){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 15);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
  // G3V4 gives 12 + 4 = 16, guarded by clicked24.
  if(hit.collider.name=="G3V4" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G3V4"); 
                        clicked24 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G3V4"){
                       
                       if(clicked24){
                          // Only a stored 16 lets G3V4 load the location scene directly; any other
                          // value, including a missing key, opens the confirm panel.
                          if(PlayerPrefs.GetInt("BuyCar16")==16){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 16);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
  // G3V5 gives 12 + 5 = 17, guarded by clicked25.
  if(hit.collider.name=="G3V5" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G3V5"); 
                        clicked25 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G3V5"){
                       
                       if(clicked25){
                          if(PlayerPrefs.GetInt("BuyCar17")==17){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 17);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
  // G3V6 gives 12 + 6 = 18, guarded by clicked26, the last of group 3.
  if(hit.collider.name=="G3V6" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G3V6"); 
                        clicked26 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G3V6"){
                       
                       if(clicked26){
                          if(PlayerPrefs.GetInt("BuyCar18")==18){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 18);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
 
 
  // Group 4 starts here: G4V1 gives (4 - 1) * 6 + 1 = 19, guarded by clicked31.
  if(hit.collider.name=="G4V1" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G4V1"); 
                        clicked31 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G4V1"){
                       
                       if(clicked31){
                          if(PlayerPrefs.GetInt("BuyCar19")==19){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 19);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
                         
                         
                         
 
 // G4V2 gives 18 + 2 = 20, guarded by clicked32.
 if(hit.collider.name=="G4V2" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G4V2"); 
                        clicked32 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G4V2"){
                       
                       if(clicked32){
                          if(PlayerPrefs.GetInt("BuyCar20")==20){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 20);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
                         
                         
                         
 
  // G4V3 gives 18 + 3 = 21, guarded by clicked33.
  if(hit.collider.name=="G4V3" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G4V3"); 
                        clicked33 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G4V3"){
                       
                       if(clicked33){
                          if(PlayerPrefs.GetInt("BuyCar21")==21){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 21);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
  // G4V4 gives 18 + 4 = 22, guarded by clicked34.
  if(hit.collider.name=="G4V4" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G4V4"); 
                        clicked34 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G4V4"){
                       
                       if(clicked34){
                          if(PlayerPrefs.GetInt("BuyCar22")==22){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 22);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
  // G4V5 gives 18 + 5 = 23, guarded by clicked35.
  if(hit.collider.name=="G4V5" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G4V5"); 
                        clicked35 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G4V5"){
                       
                       if(clicked35){
                          if(PlayerPrefs.GetInt("BuyCar23")==23){
                       	  	 loadingScreen.enabled = true;
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	PlayerPrefs.SetInt("Car", 23);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
  // G4V6 is the last vehicle: 18 + 6 = 24, guarded by clicked36. Adding a vehicle means a new flag
  // field, a new block, and a new "BuyCarN" and "Car" number.
  if(hit.collider.name=="G4V6" && touch.phase == TouchPhase.Began){
                     
                        PlayerPrefs.SetString("Vechicle", "G4V6"); 
                        clicked36 = true;
                       if(!audio.isPlaying) 
                        	    audio.PlayOneShot(impact);
                        }
                       else if(touch.phase == TouchPhase.Ended && hit.collider.name == "G4V6"){
                       
                       if(clicked36){
                          // Bought only when "BuyCar24" holds 24; the purchase step has to store
                          // the car's own number for this test to pass.
                          if(PlayerPrefs.GetInt("BuyCar24")==24){
                       	  	 loadingScreen.enabled = true;
            // Like the other loads, the overlay is enabled first and then the single shared
            // destination scene, SelectLocationMenu, is requested.
            Application.LoadLevel("SelectLocationMenu");
                       	  }else{
                       	  	// The unbought path records 24 under "Car" and opens the panel,
                       	  	// leaving "Vechicle" set to "G4V6" from the began phase.
                       	  	PlayerPrefs.SetInt("Car", 24);
                            confirmPanelGUI.SetActive(true);
                       	  }
                       }
                         }
                         
 
                 
                    }
               }
              
	}
}
