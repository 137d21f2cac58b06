/*
 * Drives a four-wheel car from three on-screen touch buttons (gas, brake, jump) and plays engine
 * sounds to match. Awake finds the buttons, cameras and control menu by scene name and adds three
 * audio sources, and Start sizes the buttons to the screen. Each Update caps speed and freezes the
 * wheels when GameOverMenu reports game over. It then turns gas, brake and jump touches into wheel
 * torque, brake torque and smoke, judging the car's direction from its x position between frames.
 * LateUpdate reads the flags Update left behind to choose rising, falling or stopping engine
 * sound.
 */
using UnityEngine;

public class PlayerCar_Script : MonoBehaviour {

public WheelCollider FrontLeftWheel, FrontRightWheel;
public WheelCollider BackRightWheel, BackLeftWheel;

public GUITexture gasButton;
public GUITexture brakeButton;
public GUITexture jumpButton;
public GUITexture gasButtonClick;
public GUITexture brakeButtonClick;
public GUITexture jumpButtonClick;
private int motorInputTouch;
/// <summary>
/// Finger ids holding the gas and brake buttons, or -1 for none, so only a release by that same
/// finger resets the matching button.
/// </summary>
private int gasFinger=-1;
private int brakeFinger=-1;
public float brakePower=0f;

private Rigidbody carRigidbody;

public float mySpeed;
public float EngineTorque=100.0f;


private int count;
private float xPos;
private float yPos;

public Rigidbody grenade;
public float throwPower=10;
private float altThrowPower;
private int countThrow=0;
public float maxSpeed=20;


private Rigidbody clone;

public GameObject smokeL;
public GameObject smokeR;

public GameObject txt360;

public float audioClipSpeed=10f;
public float leanFront = 0.1f;
public float leanBack = 0.1f;

public bool brakeTouch=false;
public bool accelatorTouch=false;
public bool jumpTouch=false;

public bool frontForward=false;
public bool frontBackward=false;
public bool backForward=false;
public bool backBackward=false;

public bool forwardAccelator=false;
public bool backwardAccelator=false;

public GameObject controlMenu;

//Sounds
public AudioClip idle;
public float idleVolume;
private AudioSource accelerateAudio;
private AudioSource deaccelerateAudio;
private AudioSource idleAudio;
public AudioClip accelator;
public float minPitch=0.1f;
public float maxPitch=1.5f;
private float pitchModifier;
public AudioClip accelerate;
public float accelerateVolume;
public AudioClip deaccelerate;
public float deaccelerateVolume;

public Camera mainCamera;
public Camera miniMapCamera;
public float xOffset=1f;
public Vector3 velocity = Vector3.zero;
/// <summary>
/// LastPOS.x is the car's x at the previous gas or brake move touch and NextPOS.x its x this frame;
/// comparing them gives the travel direction, and a LastPOS.x of 0 counts as unset.
/// </summary>
public Vector3 LastPOS;
public Vector3 NextPOS;

//Exhause
public ParticleSystem airTimeParticle;
private int airTime;
public bool gameOverMenuState=false;

public void Awake()
{
	gasButton = GameObject.Find("Accelator").guiTexture;
	brakeButton = GameObject.Find("Brake").guiTexture;
	jumpButton = GameObject.Find("Jump").guiTexture;
	gasButtonClick = GameObject.Find("AccelatorClick").guiTexture;
	brakeButtonClick = GameObject.Find("BrakeClick").guiTexture;
	jumpButtonClick = GameObject.Find("JumpClick").guiTexture;
	controlMenu = GameObject.Find("GUIElements");
	mainCamera = Camera.main;
	miniMapCamera = GameObject.Find("MapCamera").camera;
	gasButton.enabled = true;
	brakeButton.enabled = true;
	jumpButton.enabled = true;
	
	// Each call adds a separate AudioSource, so idle, accelerate and decelerate sounds keep their
	// own clip, volume, pitch and pan.
	idleAudio = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
	idleAudio.playOnAwake = true;
	idleAudio.clip = idle;
	idleAudio.volume = idleVolume;
	idleAudio.pitch = 1f;
	idleAudio.dopplerLevel = 1.0f;
	idleAudio.panLevel = 0.1f;
	idleAudio.spread = 54f;
	
	accelerateAudio = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
	accelerateAudio.loop = true;
	accelerateAudio.playOnAwake = true;
	accelerateAudio.clip = accelerate;
	accelerateAudio.volume = accelerateVolume;
	accelerateAudio.dopplerLevel = 1.0f;
	accelerateAudio.panLevel = 0.9f;
	accelerateAudio.spread = 54f;
	
	deaccelerateAudio = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
	deaccelerateAudio.loop = true;
	deaccelerateAudio.clip = deaccelerate;
	deaccelerateAudio.volume = deaccelerateVolume;
	deaccelerateAudio.dopplerLevel = 1.0f;
	deaccelerateAudio.panLevel = 0.8f;
	deaccelerateAudio.spread = 54f;
}

public void Start ()
{
	GameOverMenu.gameOverActive=false;
	SelectLocation.levelLoaded = false;
	Screen.sleepTimeout = SleepTimeout.NeverSleep;
	
	xPos = Screen.width;
	yPos = Screen.height;	

	// Insets are fractions of the screen; on 1280x720 each button becomes (-128, -72, 230.4, 180)
	// pixels, and the pressed textures get the same rect so they cover the same area.
	gasButton.pixelInset=new Rect(-0.1f*xPos,-0.1f*yPos, 0.18f*xPos, 0.25f*yPos);
	brakeButton.pixelInset=new Rect(-0.1f*xPos,-0.1f*yPos, 0.18f*xPos, 0.25f*yPos);	
	jumpButton.pixelInset=new Rect(-0.1f*xPos,-0.1f*yPos, 0.18f*xPos, 0.25f*yPos);
	gasButtonClick.pixelInset=new Rect(-0.1f*xPos,-0.1f*yPos, 0.18f*xPos, 0.25f*yPos);
	brakeButtonClick.pixelInset=new Rect(-0.1f*xPos,-0.1f*yPos, 0.18f*xPos, 0.25f*yPos);	
	jumpButtonClick.pixelInset=new Rect(-0.1f*xPos,-0.1f*yPos, 0.18f*xPos, 0.25f*yPos);
	
	Application.targetFrameRate = 60;
	
	// Any stored value other than "ON" or "OFF", including none, leaves the minimap camera as it
	// is in the scene.
	if(PlayerPrefs.GetString("MMStatus") == "OFF")
			miniMapCamera.enabled = false;
		
	else if(PlayerPrefs.GetString("MMStatus") == "ON")
			miniMapCamera.enabled = true;
	
}

public void Update ()
{
	int forwardAngle = 1;
	int backAngle = -1;
	gameOverMenuState = GameOverMenu.gameOverActive;
	carRigidbody=rigidbody;
	// Centre of mass is reassigned every frame in local space, lowered 0.7 below the body's
	// origin.
	carRigidbody.centerOfMass=new Vector3 (0.5f, -0.7f, 0.1f);

	// Cap max velocity
	if (rigidbody.velocity.magnitude > maxSpeed)
		rigidbody.velocity = rigidbody.velocity.normalized*maxSpeed;
	
	// Records this frame's x before any touch handling, so the gas and brake branches compare it
	// against the x stored at the last move touch.
	NextPOS.x = carRigidbody.transform.position.x;
	
	//Freeze player on game over
	if(gameOverMenuState)
	{
		// Game over zeroes drive torque and holds the wheels with light brakes; touches are still
		// processed below in the same frame.
		FrontLeftWheel.motorTorque = 0;
		FrontRightWheel.motorTorque = 0;
		BackLeftWheel.motorTorque = 0;
		BackRightWheel.motorTorque = 0;
		BackLeftWheel.brakeTorque = 20;
		BackRightWheel.brakeTorque = 20;
		FrontLeftWheel.brakeTorque = 10;
		FrontRightWheel.brakeTorque = 10;
		smokeL.particleEmitter.emit = false;
		smokeR.particleEmitter.emit = false;
	}
	
	mySpeed = carRigidbody.velocity.magnitude;		
	Speedo.speed = mySpeed;
	
	foreach (Touch t in Input.touches)
	{
		// Jump
		if(t.phase == TouchPhase.Began &&  jumpButton.HitTest(t.position) && controlMenu.activeSelf == true)
		{
			jumpButton.enabled = false;
			jumpTouch = true;
			if(FrontLeftWheel.isGrounded||FrontRightWheel.isGrounded||BackLeftWheel.isGrounded||BackRightWheel.isGrounded)
       		{
	       		// A jump adds 14 units of upward velocity only while at least one wheel is
	       		// grounded, but the drive torque below is cut either way.
	       		carRigidbody.velocity=carRigidbody.velocity+Vector3.up*14;
	       		if(idleAudio.isPlaying != true)
					idleAudio.Play();
       		}
       		motorInputTouch=0;
			FrontLeftWheel.motorTorque = 0;
			FrontRightWheel.motorTorque = 0;
			BackLeftWheel.motorTorque = 0;
			BackRightWheel.motorTorque = 0;
		}
		else if(t.phase == TouchPhase.Ended && jumpButton != null && jumpTouch == true && controlMenu.activeSelf == true)
       	{
			// Any touch ending while jumpTouch is set restores the jump button, not only the
			// finger that pressed it.
			jumpButton.enabled = true;
			jumpTouch = false;
		}
		
		//Acclerate
		if(t.phase == TouchPhase.Moved && gasButton.HitTest(t.position) && controlMenu.activeSelf == true)
		{
			// Gas acts only on TouchPhase.Moved; torque set here stays on the wheel colliders
			// until that finger's Ended phase clears it.
			gasButton.enabled = false;
			gasFinger = t.fingerId;
			
			if(LastPOS.x == 0)
				LastPOS.x = NextPOS.x;

			if(LastPOS.x > NextPOS.x) {
				frontForward = false;
				frontBackward = true;
			}
			
			if(LastPOS.x < NextPOS.x) {
				frontBackward = false;
				frontForward = true;
			}
			
			//Stops going back with forward acclerate
			//Car wants to break instead of accelerate	
			if(frontBackward == true)
			{
				// If the car moved left since the last move touch, gas brakes it (front 400, back
				// 20) instead of driving, and motorInputTouch becomes 0.
				FrontLeftWheel.brakeTorque = 400;
				FrontRightWheel.brakeTorque = 400;
				BackLeftWheel.brakeTorque = 20;
				BackRightWheel.brakeTorque = 20;
				motorInputTouch=0;
			}
			else 
			{
				FrontLeftWheel.brakeTorque = 0;
				FrontRightWheel.brakeTorque = 0;
				BackLeftWheel.brakeTorque = 0;
				BackRightWheel.brakeTorque = 0;
				motorInputTouch=forwardAngle;
			
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				BackLeftWheel.motorTorque = 0;
				BackRightWheel.motorTorque = 0;
			
				// With forwardAngle 1 and EngineTorque 100, each wheel gets 100 / 1 = 100 forward
				// torque.
				BackLeftWheel.motorTorque = EngineTorque/motorInputTouch;
				BackRightWheel.motorTorque = EngineTorque/motorInputTouch;
				FrontLeftWheel.motorTorque = EngineTorque/motorInputTouch;
				FrontRightWheel.motorTorque = EngineTorque/motorInputTouch;
			
				forwardAccelator = true;
				
				smokeL.particleEmitter.emit = true;
				smokeR.particleEmitter.emit = true;
			}
			// LastPOS is advanced only on move touches, so direction is measured between touches,
			// not between frames.
			LastPOS.x = NextPOS.x;
			
		}
		else if(t.phase == TouchPhase.Ended && gasButton != null && t.fingerId == gasFinger && controlMenu.activeSelf == true)
		{
			// Releasing gas clears drive torque, the smoke and forwardAccelator, which makes
			// LateUpdate switch to the decelerating sound.
			gasFinger = -1;
			motorInputTouch=0;
			FrontLeftWheel.motorTorque = 0;
			FrontRightWheel.motorTorque = 0;
			BackLeftWheel.motorTorque = 0;
			BackRightWheel.motorTorque = 0;
			gasButton.enabled = true;
			accelatorTouch = false;
			forwardAccelator = false;
			smokeL.particleEmitter.emit = false;
			smokeR.particleEmitter.emit = false;
		}
		// Brake mirrors gas: moving right means braking, while standing still or moving left means
		// reversing.
		if(t.phase == TouchPhase.Moved && brakeButton.HitTest(t.position) && controlMenu.activeSelf == true)
		{
			brakeButton.enabled = false;
			brakeFinger = t.fingerId;
			
			if(LastPOS.x == 0)
				LastPOS.x = NextPOS.x;

			if(LastPOS.x < NextPOS.x) {
				backForward = true;
				backBackward = false;
			}
			
			if(LastPOS.x > NextPOS.x) {
				backBackward = true;
				backForward = false;
			}
			
			//Stops going back with forward acclerate
			//Car wants to break instead of accelerate	
			if(backForward == true)
			{
				// While moving right, brake holds the back wheels at 400 and the front at 20, with
				// smoke only if a wheel touches ground.
				BackLeftWheel.brakeTorque = 400;
				BackRightWheel.brakeTorque = 400;
				FrontLeftWheel.brakeTorque = 20;
				FrontRightWheel.brakeTorque = 20;
				motorInputTouch=0;
				if(FrontLeftWheel.isGrounded || FrontRightWheel.isGrounded || BackLeftWheel.isGrounded || BackRightWheel.isGrounded) {
					smokeL.particleEmitter.emit = true;
					smokeR.particleEmitter.emit = true;
				}
			}
			else 
			{
				FrontLeftWheel.brakeTorque = 0;
				FrontRightWheel.brakeTorque = 0;
				BackLeftWheel.brakeTorque = 0;
				BackRightWheel.brakeTorque = 0;
				motorInputTouch=backAngle;
			
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				BackLeftWheel.motorTorque = 0;
				BackRightWheel.motorTorque = 0;
			
				// With backAngle -1 the division flips the sign: EngineTorque 100 gives -100,
				// driving every wheel in reverse.
				FrontLeftWheel.motorTorque = EngineTorque/motorInputTouch;
				FrontRightWheel.motorTorque = EngineTorque/motorInputTouch;
				BackLeftWheel.motorTorque = EngineTorque/motorInputTouch;
				BackRightWheel.motorTorque = EngineTorque/motorInputTouch;
			
				backwardAccelator = true;
			}
			LastPOS.x = NextPOS.x;
			
		}
		else if(t.phase == TouchPhase.Ended && brakeButton != null && t.fingerId == brakeFinger && controlMenu.activeSelf == true)
		{
			brakeFinger = -1;
			smokeL.particleEmitter.emit = false;
			smokeR.particleEmitter.emit = false;
			FrontLeftWheel.motorTorque = 0;
			FrontRightWheel.motorTorque = 0;
			BackLeftWheel.motorTorque = 0;
			BackRightWheel.motorTorque = 0;
			brakeButton.enabled = true;
			motorInputTouch=0;
			brakeTouch = false;
			backwardAccelator = false;
		}		
	}
}

public void LateUpdate ()
{
	// Runs after Update, so it sees the accelerator flags and game-over state set this frame.
	if(gameOverMenuState == true)
	{
		SoundStop ();
	}
	else if(forwardAccelator == true || backwardAccelator == true)
	{
		SoundIncrease ();
	}
	else
	{
		SoundDecrease ();
	}
}

public void AirTime()
{
	// Emits one exhaust particle while the car is above y = -10; Emit(0) emits nothing.
	if(gameOverMenuState == false)
		if(carRigidbody.transform.position.y > -10)
			airTimeParticle.Emit(1);
		else
			airTimeParticle.Emit(0);
}

public void SoundIncrease ()
{
	deaccelerateAudio.Stop ();
	if(audio.isPlaying != true)
		audio.Play ();
	// Pitch climbs by 0.1/0.5 = 0.2 per second for as long as SoundIncrease keeps being called; at
	// 60 fps that is about 0.0033 per frame.
	audio.pitch = audio.pitch + Time.deltaTime * 0.1f/0.5f;
}

public void SoundDecrease ()
{
	audio.Stop();
	if(deaccelerateAudio.isPlaying != true)
	{
		deaccelerateAudio.Play ();
		deaccelerateAudio.pitch = 2f;	
	}
	
	// Resetting the engine pitch to 2 means the next SoundIncrease ramps up from 2 again.
	audio.pitch = 2f;	
}

public void SoundStop ()
{
	audio.Stop();
	if(deaccelerateAudio.isPlaying != true)
		deaccelerateAudio.Play ();
	// Decelerate pitch drops 0.2 per second each frame while it is at least 0, winding the sound
	// down after game over.
	if(deaccelerateAudio.pitch >= 0)
		deaccelerateAudio.pitch = deaccelerateAudio.pitch - Time.deltaTime * 0.1f/0.5f;
}

public void SoundIdle ()
{
	// Stops both looping engine sounds and starts the idle clip if it is not already playing.
	accelerateAudio.Stop ();
	deaccelerateAudio.Stop ();
	if(idleAudio.isPlaying != true)
		idleAudio.Play();
}

}
