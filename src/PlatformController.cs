/*
 * Drives a side-scrolling player through a CharacterController. Update reads buttons and axes each
 * frame, builds a movement vector from input, the shared velocity and Physics.gravity, and moves
 * the controller once. Other scripts call the public methods to jump, hurt, teleport, refuel or
 * swap the player's form. powerUp hides the form objects, enables one, and retunes gravity, jump
 * speed, camera height and background. The playerType, coptor, runnerStyle and canJet flags it
 * sets then choose which movement branch Update takes. Cutscene and end-of-level coroutines toggle
 * noMoving and canControl to freeze input around camera moves.
 */
using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Start fetches the CharacterController that this attribute forces onto the object, so the cast
/// there always finds one.
/// </summary>
[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class PlatformController : MonoBehaviour {
	public bool onPC;
	public GameObject hudRight;
	public GameObject hudLeft;
	/// <summary>
	/// powerUp writes this first and then overwrites it with 7, or with 3 for form 5.
	/// nodragonCostume uses 5 instead.
	/// </summary>
	public int cameraHeightMain = 5;
	/// <summary>
	/// Y gravity written to the global Physics.gravity by Start, the main form and endLevel. Forms
	/// 3, 4, 6, 8 and 9 replace it with 0, -20, -20, -8 and -30.
	/// </summary>
	public int MainGravity;
	// Variables for swipe recognition
	public float startTime;
	public Vector2 startPos;
	public bool couldBeSwipe;
	public float comfortZone = 50;
	public float minSwipeDist = 50.0f;
	public float maxSwipeTime = 0.5f;
	public bool noMoving;
	public GameObject sledCam;
	public GameObject sledCamBG;
	public Camera normalCam;
	public bool isJumping;
	public bool isChanging;
	public bool runnerStyle;
	public bool touchpads;
	public Vector3 movement;
	/// <summary>
	/// Jump speed given to the dragon form (code 9). Being an int, it holds only whole numbers.
	/// </summary>
	public int dragonJump;
	public GameObject controls;
	public GameObject letterbox;
	public GameObject cam2;
	public cameraWithYoffset cameraScript;
	public GameObject fader;
	public bool canOffset = true;
	public bool keyboardEnabled;
	public bool coptor;
	public float floatSpeed;
	/// Limits the characters fall speed
	public bool limitSpeed;
	/// Maximum speed of a falling character
	public float fallspeed = -0.1f;
	/// Maximum speed of a falling character
	public float setfallSpeed = -0.1f;
	/// <summary>
	/// Set to 0 once the controller moves right faster than 0.2 units per second and to 1 once it
	/// moves left faster. Between those speeds it keeps its last value.
	/// </summary>
	public int facing = 1;
	public float howFast;
	public GameObject speedParticle;
	public int winkZoom = 10;
	public Animation animationGuy;
	public AudioSource jumpSoundDragon;
	public AudioSource jumpSound;
	public bool canControl = true;
	public float moveH;
	public GameObject camera1;
	public GameObject guyToFlip;
	public GameObject boxBase;
	public GameObject dragBase;
	//these are the players
	public GameObject mainChar;
	public GameObject dragon;
	public GameObject submarine;
	public GameObject boxCoptor;
	public GameObject spaceGuy;
	public GameObject sledDude;
	public GameObject sledDude2;
	public GameObject cartDude;
	public GameObject jetpackDude;
	public GameObject endGuy;
	public GameObject buggy;
	public GameObject footBopper;
	public ParticleSystem jetflames;
	public AudioSource beatLevelSound;
	public bool canMoveL = true;
	bool canMoveR = true;
	/// <summary>
	/// While true, Update applies the airborne gravity and steering cut even on the ground.
	/// fallSpeed() clears it.
	/// </summary>
	public bool waterjump;
	public float forwardSpeed = 4;
	public float backwardSpeed = 4;
	public float runSpeed = 8;
	public float runnerModeSpeed = 8;
	public float jumpSpeed = 16;
	public float setjumpSpeed = 16;
	public float setwaterjumpSpeed = 16;
	/// Speed in air multiplier. Limits control of player in air.
	public float inAirMultiplier = .25f;
	/// <summary>
	/// Vertical velocity set on each frame a jet button is held. The bugcopter form raises it to
	/// 15.
	/// </summary>
	public float thrust = .3f;
	public int jetpackGravity = 5;
	// Private stuff
	CharacterController character;
	// The controller's size in the scene, which the buggy form changes and the other forms restore.
	float setRadius;
	Vector3 setCenter;
	/// <summary>
	/// Velocity carried between frames. Jumps, thrust and hits write it, the airborne step adds
	/// gravity to y, and it is zeroed whenever a frame ends grounded.
	/// </summary>
	Vector3 velocity;
	public bool canJump = true;
	public bool canSpin = true;
	public bool canPunch = true;
	public bool punch;
	/// <summary>
	/// Depth lane the player is snapped back onto at each grounded jump and on every controlled
	/// coptor frame.
	/// </summary>
	public int zpos = 0;
	public GameObject[] winkface;
	public AudioSource warpSound;
	public  int playerType = 1;// 1 - mainguy,  2 submarine, 3 sled,  5 jet
	public int _connectedControllerId = -1;
	public string player;
	public bool canJet;
	public GameObject fuelParent;
	/// <summary>
	/// Burns at 15 per second while a jet button is held in form 5. fuelUp refills it to 100.
	/// </summary>
	public float jetFuel = 100;
	public float maxFuel = 100;
	public GameObject fuelbar;
	public scoreKeeper scoring;
	public ParticleSystem spaceParts;
	public AudioSource boostSound;
	public AudioSource boostClip;
	public Texture GPBGnorm;
	public Texture GPBGsub;
	public Texture GPBGspace;
	public Texture GPBGSky;
	public GameObject GPbackground;
	public GameObject headBopper;
	// Where portal.cs sends the player with transport1() .. transport6().
	public GameObject[] portLocations;
	/// <summary>
	/// onPC becomes true only in the Windows editor. On other platforms it keeps its serialized
	/// value.
	/// </summary>
	public virtual void Awake () {
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			onPC = true;
		}
		player = PlayerPrefs.GetString("player");
	}

	/// <summary>
	/// Radius and center are cached because the buggy form enlarges the controller and each later
	/// form switch restores these values. The dragon object starts hidden.
	/// </summary>
	public virtual void Start () {
		jumpSpeed = setjumpSpeed;
		Physics.gravity = new Vector3(0, MainGravity, 0);
		fallspeed = setfallSpeed;
		character = (CharacterController)GetComponent(typeof(CharacterController));
		setRadius = character.radius;
		setCenter = character.center;
		dragon.gameObject.SetActiveRecursively(false);


	}

	/// <summary>
	/// Enables jet input and shows a full green bar. Update drains the fuel in form 5 and calls
	/// outOfFuel at zero. The width is fuel times fuel/maxFuel, here 100 * (100/100) = 100.
	/// </summary>
	public virtual void fuelUp() {
		Debug.Log("fuel up");
		canJet = true;
		fuelParent.SetActive(true);
		jetFuel = 100;
		boostSound.Play();
		float barWidth = jetFuel * (jetFuel/maxFuel);
		Vector3 barScale = fuelbar.transform.localScale;
		 barScale.x = barWidth;
		fuelbar.transform.localScale = barScale;
		fuelbar.renderer.material.color = Color.green;
	}

	/// <summary>
	/// With canJet false, Update skips the jet block, so held jet buttons no longer lift the
	/// player.
	/// </summary>
	public virtual void outOfFuel() {
		Debug.Log("out of fuel");
		canJet = false;
		fuelParent.SetActive(false);
	}

	public virtual void warpPlay() {
		spaceParts.Play();

	}
	public virtual void warpStop() {
		spaceParts.Stop();
	}

	public virtual void WarpSound() {
		warpSound.Play();
	}
	public virtual void zposReset() {
		zpos = 0;
	}

	public virtual void zposSpawnSet(int OWposZ) {
		zpos = OWposZ;
	}

	public virtual void transport1() { transport(0); }
	public virtual void transport2() { transport(1); }
	public virtual void transport3() { transport(2); }
	public virtual void transport4() { transport(3); }
	public virtual void transport5() { transport(4); }
	public virtual void transport6() { transport(5); }

	/// <summary>
	/// Moves the player to the portal's destination and onto its depth lane.
	/// </summary>
	public virtual void transport(int port) {
		transform.position = portLocations[port].transform.position;
		zpos = (int)portLocations[port].transform.position.z;
	}

	// The costume pickups of triggerpresent change the form through powerUp.
	public virtual void submarineCostume() {
		StartCoroutine(powerUp(3));
	}

	public virtual void coptorCostume() {
		StartCoroutine(powerUp(8));
	}

	public virtual void sled() {
		StartCoroutine(powerUp(4));
	}

	public virtual void dragonCostume() {
		StartCoroutine(powerUp(9));
	}

	// In the dragon game the double jump flips the dragon.
	public virtual void setDragonGame() {
		guyToFlip = dragBase;
	}

	/// <summary>
	/// Restores the fall limit and jump speed from their set values and ends any water jump. It
	/// then broadcasts makeJump to this object and its children, which reaches this component's own
	/// makeJump.
	/// </summary>
	public virtual void fallSpeed() {
		fallspeed = setfallSpeed;
		waterjump = false;
		jumpSpeed = setjumpSpeed;
		gameObject.BroadcastMessage("makeJump");
	}
	public virtual void beatLevel() {

		keyboardEnabled = false;
		dragon.gameObject.SetActive(false);
		mainChar.gameObject.SetActive(false);
		Debug.Log ("end level PC script from fundtion beatLevel - this can probably go");

	}

	public virtual void OnEndGame() {

	}

	/// <summary>
	/// Returns straight to the main form without going through powerUp. Unlike powerUp, it sets
	/// isChanging itself, so powerUp and repeat calls here are ignored until makeChange clears the
	/// flag a second later. playerType is already 1 when makeJump runs, so a runner form gets a hop
	/// before runnerStyle is cleared.
	/// </summary>
	public virtual void nodragonCostume() {
		Debug.Log("old power up emergency");
		guyToFlip = boxBase;

		if(!isChanging) {
			Time.timeScale = 1;
			Physics.gravity = new Vector3(0,MainGravity,0);
			coptor = false;
			playerType = 1;
			cameraScript.heightOffset = 5;
			normalCam.enabled = true;
			sledCam.gameObject.SetActiveRecursively(false);
			noMoving = false;
			footBopper.gameObject.SetActiveRecursively(true);
			dragon.gameObject.SetActiveRecursively(false);
			boxCoptor.gameObject.SetActiveRecursively(false);
			submarine.gameObject.SetActiveRecursively(false);
			sledDude.gameObject.SetActiveRecursively(false);
			spaceGuy.gameObject.SetActive(false);
			sledDude2.gameObject.SetActiveRecursively(false);
			cartDude.gameObject.SetActiveRecursively(false);
			buggy.gameObject.SetActiveRecursively(false);
			jetpackDude.gameObject.SetActiveRecursively(false);
			canJet = false;
			character.radius = setRadius;
			character.center = setCenter;
			mainChar.gameObject.SetActiveRecursively(true);
			if(runnerStyle) {
				makeJump();
			}

			runnerStyle = false;
			iTweenEvent.GetEvent(mainChar, "pop").Play();
			unwink();

			isChanging = true;
			StartCoroutine(makeChange());
		}
	}

	/// <summary>
	/// Each call first resets to a neutral state: main gravity, type 1, the form objects hidden,
	/// headBopper shown, jets off and the controller size restored. The branch for powerUpType then
	/// enables one form and its tuning. The codes are 1 main, 2 space, 3 submarine, 4 and 5 sleds,
	/// 6 cart, 7 jetpack, 8 bugcopter, 9 dragon, 11 buggy and 12 jetpack runner. Any other code,
	/// such as 10, leaves all forms hidden. In this class, only nodragonCostume sets the isChanging
	/// guard.
	/// </summary>
	public virtual IEnumerator powerUp(int powerUpType) {
		if(!isChanging) {
			Debug.Log("power up sent " + powerUpType);
			Time.timeScale = 1;
			Physics.gravity = new Vector3(0,MainGravity,0);
			coptor = false;
			playerType = 1;
			cameraScript.heightOffset = cameraHeightMain;
			runnerStyle = false;
			jumpSpeed = setjumpSpeed;

			footBopper.gameObject.SetActiveRecursively(false);
			spaceGuy.gameObject.SetActive(false);
			dragon.gameObject.SetActiveRecursively(false);
			boxCoptor.gameObject.SetActiveRecursively(false);
			submarine.gameObject.SetActiveRecursively(false);
			sledDude.gameObject.SetActiveRecursively(false);
			sledDude2.gameObject.SetActiveRecursively(false);
			mainChar.gameObject.SetActiveRecursively(false);
			cartDude.gameObject.SetActiveRecursively(false);
			buggy.gameObject.SetActiveRecursively(false);
			jetpackDude.gameObject.SetActiveRecursively(false);
			headBopper.gameObject.SetActiveRecursively(true);
			// This replaces the cameraHeightMain value set above, so every form except 5 ends at
			// height 7.
			cameraScript.heightOffset = 7;
			canJet = false;
			character.radius = setRadius;
			character.center = setCenter;

			//main
			if(powerUpType == 1) {
				Debug.Log ("transform to main guy");
				guyToFlip = boxBase;
				footBopper.gameObject.SetActiveRecursively(true);
				mainChar.gameObject.SetActiveRecursively(true);
				unwink();
				GPbackground.renderer.material.mainTexture = GPBGnorm;
			}

			//spaceguy
			if(powerUpType == 2) {
				Debug.Log ("transform to space guy");
				guyToFlip = spaceGuy;
				footBopper.gameObject.SetActiveRecursively(true);
				spaceGuy.gameObject.SetActive(true);
				GPbackground.renderer.material.mainTexture = GPBGspace;
			}

			//subCopter
			if(powerUpType == 3) {
				Debug.Log ("transform to Submarine");
				playerType = 2;
				velocity.y = 0;
				// Zero gravity plus coptor makes Update read both axes for free movement and skip
				// the fall clamp.
				Physics.gravity = new Vector3(0,0,0);
				GPbackground.renderer.material.mainTexture = GPBGsub;
				coptor = true;
				velocity.y = 0;

				headBopper.gameObject.SetActiveRecursively(false);
				submarine.gameObject.SetActiveRecursively(true);

				// After the 0.1-second wait, velocity.y is zeroed again so any vertical speed
				// gathered meanwhile is dropped.
				yield return new WaitForSeconds(0.1f);
				velocity.y = 0;
			}

			//sled
			if(powerUpType == 4) {
				Debug.Log ("transform to sled");
				playerType = 3;
				runnerStyle = true;
				velocity.y = 0;
				sledDude.gameObject.SetActiveRecursively(true);
				// 39 replaces setjumpSpeed for this form. playerType 3 also never gets the second
				// jump in jump().
				jumpSpeed = 39;
				Physics.gravity = new Vector3(0,(-20),0);
				runnerModeSpeed = 12;
				GPbackground.renderer.material.mainTexture = GPBGnorm;

			}

			//wright
			if(powerUpType == 5) {
				Debug.Log ("transform to sled");
				playerType = 3;
				runnerStyle = true;
				velocity.y = 0;

				sledDude2.gameObject.SetActiveRecursively(true);

				runnerModeSpeed = 12;
				jumpSpeed = 39;
				cameraScript.heightOffset = 3;
				GPbackground.renderer.material.mainTexture = GPBGnorm;

			}

			//cart
			if(powerUpType == 6) {
				Debug.Log ("transform to cartride");
				playerType = 3;
				runnerStyle = true;
				velocity.y = 0;

				cartDude.gameObject.SetActiveRecursively(true);

				jumpSpeed = 39;
				Physics.gravity = new Vector3(0,(-20),0);
				runnerModeSpeed = 14;
				GPbackground.renderer.material.mainTexture = GPBGnorm;
			}

			//Jetpack
			if(powerUpType == 7) {
				Debug.Log ("transform to jetpack dude");
				// canJet stays false from the reset, so this form only flies after fuelUp.
				playerType = 5;
				runnerStyle = false;
				velocity.y = 0;
				jetpackDude.gameObject.SetActiveRecursively(true);
				footBopper.gameObject.SetActiveRecursively(true);

				GPbackground.renderer.material.mainTexture = GPBGspace;
			}

			//Bugcopter
			if(powerUpType == 8) {
				Debug.Log ("transform to bugcopter");
				playerType = 2;
				runnerStyle = false;
				velocity.y = 0;
				// coptor stays false, so the bugcopter walks on the horizontal axis and rises only
				// through the jet buttons. Thrust 15 works against gravity -8, and playerType 2
				// blocks the jump button.
				coptor = false;
				boxCoptor.gameObject.SetActiveRecursively(true);
				canJet = true;
				headBopper.gameObject.SetActiveRecursively(false);
				Physics.gravity = new Vector3(0,-8,0);
				thrust = 15;
				GPbackground.renderer.material.mainTexture = GPBGSky;

			}


			//Dragon
			if(powerUpType == 9) {
				Debug.Log ("transform to dragon");
				playerType = 1;
				runnerStyle = true;
				footBopper.gameObject.SetActiveRecursively(true);
				velocity.y = 0;
				dragon.gameObject.SetActiveRecursively(true);
				runnerModeSpeed = 14;
				Physics.gravity = new Vector3(0,-30,0);
				jumpSpeed = dragonJump;
				StartCoroutine(runnerCam());
				GPbackground.renderer.material.mainTexture = GPBGnorm;
			}

			if(powerUpType == 11) {
				Debug.Log ("transform to Buggy");
				playerType = 3;
				runnerStyle = true;
				velocity.y = 0;
				buggy.gameObject.SetActiveRecursively(true);
				runnerModeSpeed = 17;

				StartCoroutine(runnerCam());
				GPbackground.renderer.material.mainTexture = GPBGnorm;
				// The larger radius and raised center size the controller for the buggy. The reset
				// at the start of the next powerUp restores setRadius and setCenter.
				character.radius = 1.8f;
				float buggyCenter = 1.66f;
				Vector3 center = character.center;
				center.y = buggyCenter;
				character.center = center;
			}

			if(powerUpType == 12) {
				Debug.Log ("transform to jetpack runner mode");
				playerType = 5;
				runnerStyle = false;
				velocity.y = 0;

				jetpackDude.gameObject.SetActiveRecursively(true);

				// runnerStyle ends true, so Update drives this form at runnerModeSpeed 14. Jet
				// lift still needs fuelUp to set canJet.
				runnerStyle = true;
				runnerModeSpeed = 14;
				StartCoroutine(runnerCam());
				GPbackground.renderer.material.mainTexture = GPBGspace;
				gameObject.BroadcastMessage("changeBoltSpeed", SendMessageOptions.DontRequireReceiver);
			}

			StartCoroutine(makeChange());
		}

	}

	/// <summary>
	/// Puts the camera in runner mode. Two seconds later it locks out offset changes and sets
	/// horOffset to 15.
	/// </summary>
	public virtual IEnumerator runnerCam() {
		cameraScript.runner();
		yield return new WaitForSeconds(2);
		canOffset = false;
		cameraScript.horOffset = 15;
	}

	/// <summary>
	/// Clears isChanging one second after it starts.
	/// </summary>
	public virtual IEnumerator makeChange() {

		yield return new WaitForSeconds(1);
		isChanging = false;

	}



	public virtual void cantMove() {
		Debug.Log ("cant move called");
		noMoving = true;
	}

	/// <summary>
	/// Unlike cantMove, this clears canControl. Input is dropped, but gravity, velocity and the
	/// controller move still run in Update.
	/// </summary>
	public virtual void cantMoveEnd() {
		Debug.Log ("cant move called");
		canControl = false;
	}

	/// <summary>
	/// Only undoes cantMove. canControl cleared by cantMoveEnd stays false.
	/// </summary>
	public virtual void canMove() {
		noMoving = false;
	}


	/// <summary>
	/// A press while grounded, for any type but 2, sets velocity.y to jumpSpeed, snaps to the zpos
	/// lane and sets isJumping. A press in the air while isJumping is set gives one more jump,
	/// except for playerType 3. That press clears isJumping, so later presses do nothing until a
	/// grounded jump or a makeJump helper sets it again.
	/// </summary>
	public virtual void jump () {
		if(!noMoving) {
			if (character.isGrounded && playerType != 2) {
				velocity.y = jumpSpeed;
				Vector3 lanePos = transform.position;
				lanePos.z = zpos;
				transform.position = lanePos;
				jumpSound.Play();
				if(playerType == 5) {
					jetflames.Play();
				}
				isJumping = true;
			}
			else if(isJumping && playerType != 3) {
				StartCoroutine(scoring.jump());
				velocity.y = jumpSpeed;
				// The flip plays only for airborne forms that are neither runners nor jetpacks.
				// powerUp and setDragonGame choose which object guyToFlip points at.
				if(!character.isGrounded & !runnerStyle & playerType != 5) {
					iTweenEvent.GetEvent( guyToFlip, "flip" ).Play();
				}

				jumpSound.Play();
				if(playerType == 5) {
					jetflames.Play();
				}
				isJumping = false;
			}
		}
	}

	public virtual void shoot() {
		gameObject.BroadcastMessage("Shoot", SendMessageOptions.DontRequireReceiver);
	}


	/// <summary>
	/// Each frame picks the speed and checks shoot. Unless noMoving is set, it builds movement from
	/// input and handles jump and jets. It then applies air gravity, adds velocity and gravity,
	/// scales by deltaTime and moves once.
	/// </summary>
	public virtual void Update( ) {
		if(Input.GetButton("buttX")) {
			forwardSpeed = runSpeed;
		}else {
			// forwardSpeed is rewritten every frame: runSpeed while buttX is held, 8 otherwise.
			forwardSpeed = 8;
		}

		if(Input.GetButtonDown("RB")) {
			shoot();
		}

		if(!noMoving) {

			if(canControl) {
				if (!coptor) {
					movement = Vector3.right * Input.GetAxisRaw ("Horizontal") * forwardSpeed;//just run on x left right
				}




				if(coptor) {
					// Coptor forms move on both axes at forwardSpeed and are pinned to zpos every
					// frame. Full right-and-up input at speed 8 gives (8, 8, 0) before velocity
					// and gravity are added.
					movement = new Vector3(Input.GetAxisRaw ("Horizontal") * forwardSpeed ,Input.GetAxisRaw ("Vertical") * forwardSpeed ,0);//just run on x left rigwht
					Vector3 lanePos = transform.position;
					lanePos.z = zpos;
					transform.position = lanePos;
				}

				if(runnerStyle) {

					// Runner forms ignore the horizontal axis. Movement becomes a fixed rightward
					// speed, such as 12 for the sled.
					movement = Vector3.right*runnerModeSpeed;
				}

				if(!coptor) {
			        // The carried vertical velocity can go no lower than fallspeed. With fallspeed
			        // -0.1, a velocity of -5 becomes -0.1. Coptor forms skip this.
			        velocity.y = Mathf.Max(velocity.y, fallspeed);  // Limit fall velocity
				}


				if(playerType != 2) {
					if (Input.GetButtonDown("buttA")) {//jump

						jump();


					}
				}

				if(canJet) {
					if (Input.GetButton("LB") || Input.GetButton("buttB") || Input.GetButton("keyJets")) {// fly
						if(!boostClip.isPlaying) {
							boostClip.Play();
						}
						velocity.y = thrust;
						if(playerType == 5) {
							jetflames.Play();
							jetSound();
							// At 15 per second, a full tank of 100 lasts about 6.7 seconds of held
							// thrust.
							jetFuel -= 15 * Time.deltaTime;
							float barWidth = jetFuel * (jetFuel/maxFuel);
							Vector3 barScale = fuelbar.transform.localScale;
							barScale.x = barWidth;
							fuelbar.transform.localScale = barScale;
							// Fuel of 60 and above shows green, 30 up to 60 yellow, and below 30
							// red. With maxFuel 100, fuel 40 gives a width of 40 * 0.4 = 16 and a
							// yellow bar.
							if(jetFuel >= 60){
								fuelbar.renderer.material.color = Color.green;
							}else if(jetFuel <= 60 && jetFuel >= 30) {
								fuelbar.renderer.material.color = Color.yellow;
							}else if(jetFuel <= 30) {
								fuelbar.renderer.material.color = Color.red;
							}
							if(jetFuel <= 0) {
								outOfFuel();
							}
						}
					}else {
						boostClip.Stop();
					}
				}
			}



			// While airborne or in a water jump, gravity is added to velocity at twice its value each
			// frame, and horizontal input is cut to inAirMultiplier (0.25 means a quarter speed).
			if (!character.isGrounded || waterjump) {
				velocity.y += Physics.gravity.y * Time.deltaTime * 2;
				movement.x *= inAirMultiplier;
			}

			// Gravity is added as a constant term on top of the velocity, so a grounded controller
			// is still pushed down each frame. For example, movement x 8, velocity y 16 and
			// gravity -20 give (8, -4, 0). At deltaTime 0.02 that is a step of (0.16, -0.08, 0).
			movement += velocity;
			movement += Physics.gravity;
			movement *= Time.deltaTime;

			character.Move(movement);

			if (character.isGrounded) {
				// Zeroing on landing ends the jump arc and clears the sideways push that buggyHit
				// puts into velocity.x.
				velocity = Vector3.zero;
			}
		}
		if(character.velocity.x > .2f){
			facing = 0;
		}
		if(character.velocity.x < -.2f){
			facing = 1;
		}

	}

	public virtual void jetSound() {
		if(!boostClip.isPlaying) {
			boostClip.Play();
		}
	}

	public virtual void noOffset() {
		canOffset = false;
		cameraScript.horOffset = 0;
	}

	public virtual void Offset() {
		canOffset = true;
	}

	public virtual void endlessOffset () {
		canOffset = false;
		cameraScript.horOffset = 15;
	}
	/// <summary>
	/// Only playerType 1, 4 and 5 respond. Types 2 and 3 ignore it.
	/// </summary>
	public virtual void makeJump() {
		if(playerType == 1 || playerType == 4 || playerType == 5) {
			velocity.y = jumpSpeed;
			isJumping = true;
		}
	}

	/// <summary>
	/// Unlike the other jump helpers, this does not set isJumping, so no second jump is granted. It
	/// works for every playerType.
	/// </summary>
	public virtual void makeJumpBossBig() {
		velocity.y = jumpSpeed*2;
	}

	public virtual void makeJumpBig() {
		velocity.y = jumpSpeed*1.2f;
		isJumping = true;
	}

	public virtual void makeJumpBigHuge() {
		velocity.y = jumpSpeed*2;
		isJumping = true;
	}

	/// <summary>
	/// Spins the buggy, hops it at 1.1 times jump speed and sets runnerModeSpeed to -10, so runner
	/// movement pushes it left. After 0.4 seconds it sends ApplyDamage 3 to scoring.
	/// runnerModeSpeed stays -10 until a runner form sets it again.
	/// </summary>
	public virtual IEnumerator buggyHit() {
		iTweenEvent.GetEvent( buggy, "spin" ).Play();
		velocity.y = jumpSpeed*1.1f;
		runnerModeSpeed = -10;
		velocity.x = -10;
		yield return new WaitForSeconds(.4f);
		int damage = 3;
		scoring.SendMessage("ApplyDamage", damage);
	}

	/// <summary>
	/// Forms other than 2 hop and lose footBopper for half a second. WaitForSeconds counts scaled
	/// time, so 0.01 at timeScale 0.1 gives a pause of about 0.1 real seconds. Control returns 0.4
	/// seconds after normal speed resumes.
	/// </summary>
	public virtual IEnumerator hurtHop() {
		canControl = false;
		if(playerType != 2) {
			StartCoroutine(removeBopper());
			velocity.y = jumpSpeed;
		}
		Time.timeScale = 0.1f;
		yield return new WaitForSeconds(0.01f);
		Time.timeScale = 1;
		yield return new WaitForSeconds(0.4f);
		canControl = true;
	}


	public virtual IEnumerator removeBopper() {
		footBopper.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		footBopper.SetActive(true);
	}

	public virtual IEnumerator stopJump() {
		// With the default jumpSpeed of 16, this gives an upward speed of 8.
		velocity.y = jumpSpeed*0.5f;
		yield return new WaitForSeconds(0.2f);
	}

	public virtual void coptorThrust () {
		// With the default jumpSpeed of 16, this gives a small lift of 1.6.
		velocity.y = jumpSpeed*.1f;
	}

	/// <summary>
	/// Drops control and destroys each music object found by name, skipping any that is absent. It
	/// then plays the level-complete sound.
	/// </summary>
	public virtual void endMusic() {
		cantMoveEnd();
		GameObject gameMusic = GameObject.Find ("gameMusic");//find by name for the game music
		if (gameMusic) {
			Destroy (gameMusic);
		}
		GameObject keyMusic = GameObject.Find ("soundKeyMusic");//find by name for the Key music
		if (keyMusic) {
			Destroy (keyMusic);
		}
		GameObject bossMusic = GameObject.Find ("bossMusic");//find by name for the boss music
		if (bossMusic) {
			Destroy (bossMusic);
		}

		beatLevelSound.Play ();
	}
	//cutscenes



	public virtual void CenterCam() {
		cameraScript.horOffset = 0;
	}



	/// <summary>
	/// After the form reset, the camera zooms out at once. The wink comes at 2 s, unwink at 2.5 s
	/// and endLevel at 3.5 s. winkZoomIn zooms back in at 4 s, during endLevel.
	/// </summary>
	public virtual IEnumerator levelComplete() {
		StartCoroutine(powerUp(1));
		unwink();
		removeSpeed();
		animationGuy.Stop("run");
		endMusic();
		CenterCam();
		StartCoroutine(winkZoomIn());
		yield return new WaitForSeconds(2f);
		wink();
		yield return new WaitForSeconds(.5f);
		unwink();
		yield return new WaitForSeconds(1f);
		StartCoroutine(endLevel());
	}

	/// <summary>
	/// Swaps to endGuy, frames the stage and calls makeJump, which hops only when playerType
	/// allows. It then plays the stage iTween events and loops the run animation after two seconds.
	/// </summary>
	public virtual IEnumerator endLevel() {
		cantMoveEnd();

		animationGuy["run"].wrapMode = WrapMode.Loop;
		animationGuy.Stop("run");

		Physics.gravity = new Vector3(0,MainGravity,0);
		coptor = false;
		dragon.gameObject.SetActiveRecursively(false);
		boxCoptor.gameObject.SetActiveRecursively(false);
		mainChar.gameObject.SetActiveRecursively(false);
		endGuy.gameObject.SetActiveRecursively(true);
		cameraScript.horOffset = 0;
		cameraScript.Stage();
		makeJump();
		iTweenEvent.GetEvent( this.gameObject, "turnToStage" ).Play();
		iTweenEvent.GetEvent( gameObject, "endMove" ).Play();
		yield return new WaitForSeconds(2);
		animationGuy.Play("run");
	}

	/// <summary>
	/// Moves right on the looping run clip for three seconds, then switches to idleRight.
	/// </summary>
	public virtual IEnumerator WalkRight1Seconds() {
		iTweenEvent.GetEvent( gameObject, "moveRight" ).Play();
		iTweenEvent.GetEvent( gameObject, "turnRight" ).Play();
		coptor = false;
		unwink();
		dragon.gameObject.SetActiveRecursively(false);
		boxCoptor.gameObject.SetActiveRecursively(false);
		mainChar.gameObject.SetActiveRecursively(false);
		endGuy.gameObject.SetActiveRecursively(true);
		unwink();
		animationGuy["run"].wrapMode = WrapMode.Loop;
		animationGuy.Play("run");
		yield return new WaitForSeconds(3);
		animationGuy.Play("idleRight");
	}

	public virtual void WalkLeft1Seconds() {
		iTweenEvent.GetEvent( gameObject, "moveLeft" ).Play();
		iTweenEvent.GetEvent( gameObject, "turnLeft" ).Play();
		coptor = false;
		unwink();
		dragon.gameObject.SetActiveRecursively(false);
		boxCoptor.gameObject.SetActiveRecursively(false);
		mainChar.gameObject.SetActiveRecursively(false);
		endGuy.gameObject.SetActiveRecursively(true);
		animationGuy["run"].wrapMode = WrapMode.Loop;
		animationGuy.Play("run");
	}

	public virtual void omgFace() {
		StartCoroutine(scoring.omg());
	}

	/// <summary>
	/// Looks up the object named cam2 on each call. ZoomOut gets winkZoom, 10 by default, and
	/// ZoomIn follows four seconds later.
	/// </summary>
	public virtual IEnumerator winkZoomIn() {
		GameObject cam = GameObject.Find("cam2");
		cameraWithYoffset camscript = (cameraWithYoffset)cam.GetComponent(typeof(cameraWithYoffset));
		camscript.ZoomOut(winkZoom);
		yield return new WaitForSeconds(4);
		camscript.ZoomIn();

	}

	public virtual void wink() {
		StartCoroutine(scoring.wink());
	}

	public virtual void unwink() {
	}

	public virtual void removeSpeed() {
		howFast = 0;
	}

	public virtual void fly() {
		velocity.y = jumpSpeed*.3f;
	}

	/// <summary>
	/// Hides the left HUD, shows the letterbox and freezes movement. It lasts until cutsceneEnd,
	/// not for a fixed time.
	/// </summary>
	public virtual void cutsceneRight() {
				hudLeft.gameObject.SetActiveRecursively(false);
		cameraWithYoffset cam2Script = (cameraWithYoffset)cam2.GetComponent(typeof(cameraWithYoffset));
		letterbox.renderer.enabled = true;
		cantMove();
		cam2Script.boss();
	}

	public virtual void cutsceneLeft() {
				hudLeft.gameObject.SetActiveRecursively(false);
		cameraWithYoffset cam2Script = (cameraWithYoffset)cam2.GetComponent(typeof(cameraWithYoffset));
		letterbox.renderer.enabled = true;
		cantMove();
		cam2Script.key();
	}

	/// <summary>
	/// Marks scoring.inCin for the 7.5-second cutscene, then releases movement and clears the flag.
	/// </summary>
	public virtual IEnumerator beatSpaceBoss() {
		scoring.inCin = true;
		cameraWithYoffset cam2Script = (cameraWithYoffset)cam2.GetComponent(typeof(cameraWithYoffset));
		letterbox.renderer.enabled = true;
		cantMove();
		StartCoroutine(cam2Script.beatSpaceBossCam());
		yield return new WaitForSeconds(7.5f);
		letterbox.renderer.enabled = false;
		canMove();
		scoring.inCin = false;
	}

	/// <summary>
	/// Each beat cutscene runs its camera coroutine and restores movement after 3.5 seconds. The
	/// left HUD stays hidden until cutsceneEnd.
	/// </summary>
	public virtual IEnumerator cutscenebeat1() {
				hudLeft.gameObject.SetActiveRecursively(false);
		cameraWithYoffset cam2Script = (cameraWithYoffset)cam2.GetComponent(typeof(cameraWithYoffset));
		letterbox.renderer.enabled = true;
		cantMove();
		StartCoroutine(cam2Script.beat1());
		yield return new WaitForSeconds(3.5f);
		letterbox.renderer.enabled = false;
		canMove();
	}

	public virtual IEnumerator cutscenebeat2() {
				hudLeft.gameObject.SetActiveRecursively(false);
		cameraWithYoffset cam2Script = (cameraWithYoffset)cam2.GetComponent(typeof(cameraWithYoffset));
		letterbox.renderer.enabled = true;
		cantMove();
		StartCoroutine(cam2Script.beat2());
		yield return new WaitForSeconds(3.5f);
		letterbox.renderer.enabled = false;
		canMove();
	}

	public virtual IEnumerator cutscenebeat3() {
				hudLeft.gameObject.SetActiveRecursively(false);
		cameraWithYoffset cam2Script = (cameraWithYoffset)cam2.GetComponent(typeof(cameraWithYoffset));
		letterbox.renderer.enabled = true;
		cantMove();
		StartCoroutine(cam2Script.beat3());
		yield return new WaitForSeconds(3.5f);
		letterbox.renderer.enabled = false;
		canMove();
	}

	public virtual IEnumerator cutscenebeat4() {
				hudLeft.gameObject.SetActiveRecursively(false);
		cameraWithYoffset cam2Script = (cameraWithYoffset)cam2.GetComponent(typeof(cameraWithYoffset));
		letterbox.renderer.enabled = true;
		cantMove();
		StartCoroutine(cam2Script.beat4());
		yield return new WaitForSeconds(3.5f);
		letterbox.renderer.enabled = false;
		canMove();
	}

	public virtual void cutsceneMain() {
				hudLeft.gameObject.SetActiveRecursively(false);
		cameraWithYoffset cam2Script = (cameraWithYoffset)cam2.GetComponent(typeof(cameraWithYoffset));
		letterbox.renderer.enabled = true;
		cantMove();
		cam2Script.boss();
	}


	/// <summary>
	/// Reverses cutsceneRight, cutsceneLeft and cutsceneMain: the HUDs return, the letterbox goes
	/// off, noMoving is cleared and the camera follows the player again.
	/// </summary>
	public virtual void cutsceneEnd() {
		cameraWithYoffset cam2Script = (cameraWithYoffset)cam2.GetComponent(typeof(cameraWithYoffset));
		hudLeft.gameObject.SetActiveRecursively(true);
		letterbox.renderer.enabled = false;
		canMove();
		cam2Script.followPlayer();
		hudLeft.gameObject.SetActiveRecursively(true);
		hudRight.gameObject.SetActiveRecursively(true);

	}
}
