/*
 * Drives an auto-running 2D character. Each physics step forces a fixed horizontal velocity and
 * samples a ground circle, while the public input methods (jump, drop-down, slide, shoot) change
 * the Rigidbody2D and Animator. Cooldowns and five timed power-ups are kept as bool-plus-timer
 * pairs that Update counts down and undoes when they expire. OnTriggerEnter2D sorts contacts by
 * tag into damage, coins, pickups, MapManager segment callbacks and time-scale changes. DiePlayer
 * spends hearts and, on the last one, freezes the run. RivivalPlayer and RunAgainPlayer rebuild
 * the run state, the first through a chain of timed Invoke calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so it refers to whichever Player ran Awake last.
	/// </summary>
	public static Player Instance;
	public Rigidbody2D rb;
	public Animator anim;
	/// <summary>
	/// Horizontal velocity that Move writes every physics step. The shown code sets it to 13 for
	/// the normal run and to 15 while item 4 or a speed-up zone is active.
	/// </summary>
	public float speedPlayerMin;
	public float timerDelay;
	private float timerCount;
	/// <summary>
	/// When true, Move stops forcing the horizontal velocity. Death and StopPlayer set it, and
	/// SetRevivalMove and RunAgainPlayer clear it.
	/// </summary>
	private bool isMove;
	/// <summary>
	/// Only grounder1 is sampled, by FixedUpdate and OnDrawGizmos.
	/// </summary>
	public Transform grounder1;
	public Transform grounder2;
	public float radius;
	public LayerMask ground;
	public float vJumb;
	public float vDoubleJumb;
	/// <summary>
	/// FixedUpdate overwrites this every physics step, so the false written by the jump methods
	/// holds only until the next overlap test.
	/// </summary>
	public bool isGrounded;
	/// <summary>
	/// Each jump and drop clears it, and Update sets it true again once timerDelayLockGround (0.2
	/// scaled seconds) has passed.
	/// </summary>
	private bool lockIsGround = true;
	private float timerDelayLockGround = 0.2f;
	private float timerCountLockGround;
	/// <summary>
	/// Upward speed of the first jump. The second jump uses jumpVelocity + jumpVelocityPlus, so
	/// with 20 and 5 it starts at 25.
	/// </summary>
	public float jumpVelocity;
	public float jumpVelocityPlus;
	public bool canDoubleJump;
	public CircleCollider2D Cir2D;
	/// <summary>
	/// Cooldown gate for JumbDown. It is cleared on a grounded drop and restored by Update after
	/// 0.5 scaled seconds.
	/// </summary>
	private bool isCountJumpDown = true;
	private float timerDelayJumpDown = 0.5f;
	private float timerCountJumpDown;
	public BoxCollider2D Box2D;
	/// <summary>
	/// Slide lasts timerDelaySlide (1 s). Calling Slide again resets the count, which extends the
	/// slide instead of stacking a second one.
	/// </summary>
	private bool isSlide;
	private float timerDelaySlide = 1f;
	private float timerCountSlide;
	/// <summary>
	/// Copied from isGrounded in Update, so it trails the FixedUpdate ground sample by up to one
	/// frame.
	/// </summary>
	public bool canJumb;
	public bool jumping;
	public CameraFllow cameraFllow;
	public MoveTarget moveTarget;
	public GameObject akBullet;
	public GameObject akBullet1;
	/// <summary>
	/// Shots are limited to one per 0.4 scaled seconds. GunBullet clears isCountBullet and Update
	/// sets it back.
	/// </summary>
	private float timerDelayBullet = 0.4f;
	private bool isCountBullet = true;
	private float timerCountBullet;
	public ScrollBacground bg1;
	public ScrollBacground bg2;
	public ScrollBacground bg3;
	/// <summary>
	/// While true, every input method returns without acting. The boxlock and boxunlock triggers
	/// set and clear it.
	/// </summary>
	public bool isLock;
	public bool isDeath;
	public GameObject bgMove1;
	public GameObject bgMove2;
	public GameObject bgMove3;
	public Animator bH1;
	public Animator bH2;
	public Animator bH3;
	public GameObject blurSkeletonBegine;
	public GameObject blurSkeletonEnd;
	public GameObject blurWitchBegine;
	public GameObject blurWitchEnd;
	public GameObject blurWolfBegine;
	public GameObject blurWolfEnd;
	public GameObject particalSkeletonBegine;
	public GameObject particalSkeletonEnd;
	public GameObject particalWitchBegine;
	public GameObject particalWitchEnd;
	public GameObject particalWolfBegine;
	public GameObject particalWolfEnd;
	/// <summary>
	/// DiePlayer ignores every hit while this is true. DiePlayer1 does not check it. Items 3 and 4
	/// and revival set it, and the material timer in Update or RunAgainPlayer clears it.
	/// </summary>
	public bool isNotDie;
	/// <summary>
	/// The boxjump trigger can launch the player at most once per timerDelayBoxJump (1 s).
	/// </summary>
	private bool lockBoxJump = true;
	private float timerDelayBoxJump = 1f;
	private float timerCountBoxJump;
	public GameObject hit1;
	public GameObject hit2;
	public GameObject hit3;
	/// <summary>
	/// Cycles 0, 1, 2 to pick which of hit1..hit3 HitItem reuses next.
	/// </summary>
	private int indexHitItem;
	public GameObject objitem1Partical;
	public GameObject item1Partical;
	public GameObject objTriggerCoinFly;
	public bool isItem1;
	private float timerCountItem1;
	private float timerDelayItem1;
	public bool isItem2;
	private float timerCountItem2;
	private float timerDelayItem2;
	public GameObject objTriggerItem2;
	public GameObject objRain;
	public bool isItem3;
	private float timerCountItem3;
	private float timerDelayItem3;
	public GameObject parItem3;
	public bool isItem4;
	/// <summary>
	/// Set on every item 4 pickup, even when isBuy is false. While set, FixedUpdate stops feeding
	/// the "ground" animator bool.
	/// </summary>
	private bool isItem4ed;
	private float timerCountItem4;
	private float timerDelayItem4;
	/// <summary>
	/// False for 3 scaled seconds after item 4 ends. Then Update activates triggerGroundItem4 and
	/// objBoxItem4 again.
	/// </summary>
	private bool isGrItem4 = true;
	private float timerDelayGrItem4 = 3f;
	private float timerCountGrItem4;
	public GameObject triggerGroundItem4;
	public GameObject objBoxItem4;
	public GameObject akObj;
	public GameObject runForword;
	public GameObject parItem4;
	public Transform p1Item4;
	public Transform p2Item4;
	public Transform p3Item4;
	/// <summary>
	/// One of p1Item4, p2Item4 or p3Item4 while flying. JumbUp and JumbDown step it one lane at a
	/// time, and LateUpdate moves parItem4 toward it while lockMove is set.
	/// </summary>
	public Transform targetItem4;
	private bool lockItem4;
	private bool upItem4;
	private bool downItem4;
	private bool lockMove;
	public float speedItem4;
	public Animator animBird;
	public Material _black;
	public Material _blur;
	public Renderer _rend;
	/// <summary>
	/// After revival or the end of a shield item, the blur material stays for 5 scaled seconds
	/// before the black material returns.
	/// </summary>
	private float timeMaterialDelay = 5f;
	private float timeMaterialCount;
	private bool lockMaterial;
	public GameObject wind;
	public GameObject groundItem4;
	public Ak akItemMove;
	public bool isItem5;
	private float timerCountItem5;
	private float timerDelayItem5;
	public TimeItem timeItem1;
	public TimeItem timeItem2;
	public TimeItem timeItem3;
	public TimeItem timeItem4;
	public TimeItem timeItem5;
	public GameObject diamond;
	/// <summary>
	/// Speed tier from 0 to 8. The code maps it to a time scale of 1.1, 1.2 … 1.6 for 0 through 5,
	/// then 1.61, 1.62 and 1.63 for 6 through 8.
	/// </summary>
	private int IndexSpeeded;
	/// <summary>
	/// Set by the speedup trigger and cleared by speeddown. While set, the end of item 4 and
	/// SetSpeedContinue force time scale 1.6 and speed 15.
	/// </summary>
	private bool isBlackHoling;
	/// <summary>
	/// FIFO of pickup objects waiting to be placed. SpawnItemList adds to it with no duplicates,
	/// SpwanItem takes entry 0, and Update drops an item's object when its effect expires.
	/// </summary>
	public List<GameObject> CurrentItemList = new List<GameObject>();
	public GameObject objItem1;
	public GameObject objItem2;
	public GameObject objItem3;
	public GameObject objItem4;
	public GameObject objItem5;
	private bool isSpawnItem;
	/// <summary>
	/// Set when SpwanItem leaves entries queued. Update then waits timeSpawnItemDelay (5 s) before
	/// arming TriggerEnble.Instance.isSpawnItem again.
	/// </summary>
	private bool isSpawnContinue;
	private float timeSpawnItemCount;
	private float timeSpawnItemDelay = 5f;
	/// <summary>
	/// Hits of DiePlayer(1) cost one heart each while more than one remains. Revival and restart
	/// reset it to 4.
	/// </summary>
	public int heart = 4;
	public GameObject turnelTime;
	public GameObject lightRevival;
	public GameObject bgBegine;
	public GameObject bloodPlayer;
	public bool isBuy;
	/// <summary>
	/// ShootBullet indexes the effect lists modulo 5 and the bullet lists modulo 8, so each ex list
	/// needs at least 5 entries and each objbullet list at least 8.
	/// </summary>
	public List<GameObject> ex1Bullet = new List<GameObject>();
	public List<GameObject> ex2Bullet = new List<GameObject>();
	public List<GameObject> objbullet1 = new List<GameObject>();
	public List<GameObject> objbullet2 = new List<GameObject>();
	public GameObject meshPlayer;
	public Transform pointBullet;
	private int indexBullet1;
	private int indexEx1;
	private int indexBullet2;
	private int indexEx2;
	public GameObject introJumpUp;
	public GameObject introJumpDown;
	public GameObject introSlide;
	public GameObject introShoot;
	private void Awake () {
		Instance = this;
	}
	/// <summary>
	/// On the ground this gives the first jump and arms the double jump. In the air with
	/// canDoubleJump it gives the stronger second jump and spends it. In item 4 flight it moves the
	/// target lane up: p1 goes to p2, p2 goes to p3, and p3 stays put.
	/// </summary>
	public void JumbUp () {
		if (!isDeath && !isLock) {
			if (!lockItem4) {
				if (canJumb) {
					lockIsGround = false;
					isGrounded = false;
					canDoubleJump = true;
					// The vertical speed is replaced, not added to. A jump started while falling
					// therefore reaches the same upward speed, and the x speed is kept.
					rb.velocity = new Vector2 (rb.velocity.x, 0);
					rb.velocity = new Vector2 (rb.velocity.x, jumpVelocity);
					anim.SetTrigger ("Jump1");
				} else {
					if (canDoubleJump) {
						lockIsGround = false;
						isGrounded = false;
						canDoubleJump = false;
						rb.velocity = new Vector2 (rb.velocity.x, 0);
						rb.velocity = new Vector2 (rb.velocity.x, jumpVelocity + jumpVelocityPlus);
						anim.SetTrigger ("Jump1");
					}
				}
			} else {
				// In flight mode lockMove starts the LateUpdate glide toward the newly chosen
				// lane.
				if (lockItem4) {
					if (targetItem4 == p1Item4) {
						targetItem4 = p2Item4;
						lockMove = true;
					} else {
						if (targetItem4 == p2Item4) {
							targetItem4 = p3Item4;
							lockMove = true;
						}
					}
				}
			}
		}
	}
	public float speedForce1;
	public float speedForce2;
	public GameObject objPlayer;
	public ObjPlayer scriptObjPlayer;
	/// <summary>
	/// Drops through the current platform. It is refused at or below y = 1 and during the 0.5 s
	/// cooldown. In item 4 flight it moves the target lane down instead (p2 to p1, p3 to p2).
	/// </summary>
	public void JumbDown () {
		if (!isDeath && !isLock) {
			if (!lockItem4) {
				if (isCountJumpDown) {
					if (transform.position.y > 1) {
						if (isGrounded) {
							lockIsGround = false;
							isGrounded = false;
							isCountJumpDown = false;
							// Making the circle collider a trigger lets the body fall through the
							// floor. EnbCir2D makes it solid again 0.2 s later.
							Cir2D.isTrigger = true;
							Invoke ("EnbCir2D", 0.2f);
							rb.velocity = new Vector2 (rb.velocity.x, speedForce1);
							anim.SetTrigger ("Jump2");
						} else {
							rb.velocity = new Vector2 (rb.velocity.x, speedForce2);
						}
					}
				}
			} else {
				if (lockItem4) {
					if (targetItem4 == p2Item4) {
						targetItem4 = p1Item4;
						lockMove = true;
					} else {
						if (targetItem4 == p3Item4) {
							targetItem4 = p2Item4;
							lockMove = true;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Starts a slide, but not in item 4 flight. The box collider is switched off 0.15 s later, and
	/// Update turns it back on when the slide timer runs out.
	/// </summary>
	public void Slide () {
		if (!isDeath && !isLock && !isItem4) {
			isSlide = true;
			timerCountSlide = 0;
			Invoke ("SetBoxDis", 0.15f);
			anim.SetBool ("slide", true);
		}
	}
	/// <summary>
	/// Called only through Invoke by its string name, so renaming it breaks Slide.
	/// </summary>
	public void SetBoxDis () {
		Box2D.enabled = false;
	}
	/// <summary>
	/// Fires from pool 1, or from pool 2 while item 5 is active, then starts the 0.4 s cooldown.
	/// </summary>
	public void GunBullet () {
		if (!isDeath && !isLock && !isItem4) {
			if (isCountBullet) {
				if (!isItem5) {
					ShootBullet (1);
					MusicManager.Instance.PlayerGun ();
				} else {
					ShootBullet (2);
					MusicManager.Instance.It5Gun ();
				}
				isCountBullet = false;
				anim.SetTrigger ("gun");
			}
		}
	}
	/// <summary>
	/// Timer for the death slow motion. Time.deltaTime is scaled, so at timeScale 0.2 the 0.2 s
	/// delay takes about one real second before Update sets the scale back to 1.
	/// </summary>
	private bool isTimerScale;
	private float timerCountScale;
	private float timerDelayScale = 0.2f;
	/// <summary>
	/// Advances every countdown once per frame in a fixed order. All of them use scaled time, so
	/// the speed tiers shorten cooldowns and item durations in real seconds.
	/// </summary>
	private void Update () {
		if (isTimerScale) {
			timerCountScale += Time.deltaTime;
			if (timerCountScale > timerDelayScale) {
				timerCountScale = 0;
				isTimerScale = false;
				Time.timeScale = 1;
			}
		}
		// The 3 s wait after item 4 ends, before the ground helpers are re-enabled.
		if (!isGrItem4) {
			timerCountGrItem4 += Time.deltaTime;
			if (timerCountGrItem4 > timerDelayGrItem4) {
				isGrItem4 = true;
				timerCountGrItem4 = 0;
				triggerGroundItem4.SetActive (true);
				objBoxItem4.SetActive (true);
			}
		}
		if (!lockBoxJump) {
			timerCountBoxJump += Time.deltaTime;
			if (timerCountBoxJump > timerDelayBoxJump) {
				timerCountBoxJump = 0;
				lockBoxJump = true;
			}
		}
		if (!lockIsGround) {
			timerCountLockGround += Time.deltaTime;
			if (timerCountLockGround > timerDelayLockGround) {
				timerCountLockGround = 0;
				lockIsGround = true;
			}
		}
		if (!isCountBullet) {
			timerCountBullet += Time.deltaTime;
			if (timerCountBullet > timerDelayBullet) {
				timerCountBullet = 0;
				isCountBullet = true;
			}
		}
		if (!isCountJumpDown) {
			timerCountJumpDown += Time.deltaTime;
			if (timerCountJumpDown > timerDelayJumpDown) {
				timerCountJumpDown = 0;
				isCountJumpDown = true;
			}
		}
		canJumb = isGrounded;

		// The slide countdown pauses while dead, so a slide in progress when the player dies is
		// not ended here.
		if (isSlide && !isDeath) {
			timerCountSlide += Time.deltaTime;
			if (timerCountSlide > timerDelaySlide) {
				timerCountSlide = 0;
				isSlide = false;
				anim.SetBool ("slide", false);
				anim.SetTrigger ("slideup");
				Box2D.enabled = true;
			}
		}
		// The TimeItem display gets the elapsed time each frame. At expiry the item's queued
		// object is dropped and its coin-fly trigger and particles are stopped.
		if (isItem1) {
			timerCountItem1 += Time.deltaTime;
			timeItem1.HeathChanger1 (timerCountItem1);
			if (timerCountItem1 > timerDelayItem1) {
				MusicManager.Instance.ItemStop ();
				timerCountItem1 = 0;
				isItem1 = false;
				if (CurrentItemList.Contains (objItem1)) {
					CurrentItemList.Remove (objItem1);
				}
				objTriggerCoinFly.SetActive (false);
				item1Partical.GetComponent<ParticleSystem> ().Stop ();
			}
		}
		if (isItem2) {
			timerCountItem2 += Time.deltaTime;
			timeItem2.HeathChanger2 (timerCountItem2);
			if (timerCountItem2 > timerDelayItem2) {
				MusicManager.Instance.ItemStop ();
				timerCountItem2 = 0;
				isItem2 = false;
				if (CurrentItemList.Contains (objItem2)) {
					CurrentItemList.Remove (objItem2);
				}
				objTriggerItem2.SetActive (false);
				objRain.SetActive (false);
			}
		}
		// If item 4 is still running when the shield ends, the blur stays and item 4's own expiry
		// starts the material timer instead.
		if (isItem3) {
			timerCountItem3 += Time.deltaTime;
			timeItem3.HeathChanger3 (timerCountItem3);
			if (timerCountItem3 > timerDelayItem3) {
				MusicManager.Instance.ItemStop ();
				MusicManager.Instance.It3LoopStop ();
				timerCountItem3 = 0;
				isItem3 = false;
				if (CurrentItemList.Contains (objItem3)) {
					CurrentItemList.Remove (objItem3);
				}
				parItem3.SetActive (false);
				if (!isItem4) {
					lockMaterial = true;
				}
			}
		}
		// Ending item 4 leaves flight mode. It drops a ground piece under the player's x and
		// places the player on the lane nearest parItem4. Physics, colliders, the weapon and
		// gravity come back, with gravity at 8 to match GravityDe and revival.
		if (isItem4) {
			timerCountItem4 += Time.deltaTime;
			timeItem4.HeathChanger4 (timerCountItem4);
			if (timerCountItem4 > timerDelayItem4) {
				MusicManager.Instance.ItemStop ();
				MusicManager.Instance.It4LoopStop ();
				speedPlayerMin = 13;
				groundItem4.transform.position = new Vector3 (transform.position.x, 0, -3);
				groundItem4.SetActive (true);
				triggerGroundItem4.SetActive (true);
				objBoxItem4.SetActive (true);
				isGrItem4 = false;
				wind.SetActive (false);
				timerCountItem4 = 0;
				isItem4 = false;
				isItem4ed = false;
				if (CurrentItemList.Contains (objItem4)) {
					CurrentItemList.Remove (objItem4);
				}
				lockItem4 = false;
				parItem4.SetActive (false);
				// parItem4's world height is read before its local position is zeroed, and that
				// height picks the lane. Below 4.5 gives p1, below 9 gives p2, anything else gives
				// p3. For example, y = 6.2 lands the player on p2.
				if (parItem4.transform.position.y < 4.5f) {
					parItem4.transform.localPosition = new Vector3 (0, 0, 0);
					transform.position = p1Item4.position;

				} else {
					if (parItem4.transform.position.y < 9) {
						parItem4.transform.localPosition = new Vector3 (0, 0, 0);
						transform.position = p2Item4.position;
					} else {
						parItem4.transform.localPosition = new Vector3 (0, 0, 0);
						transform.position = p3Item4.position;
					}
				}
				HitItem (transform.position);
				// The velocity is cleared before the body turns dynamic again, so no leftover
				// flight motion carries over.
				rb.velocity = new Vector2 (0, 0);
				rb.isKinematic = false;
				akObj.SetActive (true);
				runForword.SetActive (true);
				// If the player is still inside a speed-up zone, the zone's 1.6 time scale and
				// speed 15 are put back.
				if (isBlackHoling) {
					Time.timeScale = 1.6f;
					speedPlayerMin = 15;
				}
				// Gives akItemMove the player as its target again. The item 4 pickup had pointed
				// it at parItem4.
				akItemMove.targetHand = transform;
				Cir2D.enabled = true;
				Box2D.enabled = true;
				rb.gravityScale = 8;
				// If the shield item is still running, its expiry starts the blur timer later.
				if (!isItem3) {
					lockMaterial = true;
				}
			}
		}
		// At expiry the item 5 weapon object is swapped back for the normal one.
		if (isItem5) {
			timerCountItem5 += Time.deltaTime;
			timeItem5.HeathChanger5 (timerCountItem5);

			if (timerCountItem5 > timerDelayItem5) {
				MusicManager.Instance.ItemStop ();
				timerCountItem5 = 0;
				isItem5 = false;
				if (CurrentItemList.Contains (objItem5)) {
					CurrentItemList.Remove (objItem5);
				}
				akBullet1.SetActive (false);
				akBullet.SetActive (true);
			}
		}
		// Re-arms the spawn trigger 5 s after SpwanItem left items queued, so queued pickups
		// appear one at a time.
		if (isSpawnContinue) {
			timeSpawnItemCount += Time.deltaTime;
			if (timeSpawnItemCount > timeSpawnItemDelay) {
				isSpawnContinue = false;
				timeSpawnItemCount = 0;
				TriggerEnble.Instance.isSpawnItem = true;
			}
		}
		// When the 5 s blur ends, the black material comes back. Invulnerability ends only if
		// neither shield item (3 or 4) is still running.
		if (lockMaterial) {
			timeMaterialCount += Time.deltaTime;
			if (timeMaterialCount > timeMaterialDelay) {
				timeMaterialCount = 0;
				lockMaterial = false;
				_rend.sharedMaterial = _black;
				if (!isItem3 && !isItem4) {
					isNotDie = false;
				}
			}
		}
	}
	/// <summary>
	/// Called through Invoke 0.2 s after a drop. It makes the circle collider solid again.
	/// </summary>
	private void EnbCir2D () {
		if (Cir2D.isTrigger) {
			Cir2D.isTrigger = false;
		}
	}
	/// <summary>
	/// While flying, moves parItem4 toward the target lane at speedItem4 units per scaled second.
	/// The glide stops once it is within 0.1 units.
	/// </summary>
	private void LateUpdate () {
		if (lockItem4 && lockMove) {
			parItem4.transform.position = Vector3.MoveTowards (parItem4.transform.position, targetItem4.position, speedItem4 * Time.deltaTime);
			if (Vector3.Distance (parItem4.transform.position, targetItem4.position) < 0.1f) {
				lockMove = false;
			}
		}
	}
	/// <summary>
	/// Move runs before the ground sample. The animator's "ground" bool is left alone while dead or
	/// after an item 4 pickup.
	/// </summary>
	private void FixedUpdate () {

		Move ();
		isGrounded = Physics2D.OverlapCircle (grounder1.transform.position, radius, ground);

		if (!isDeath && !isItem4ed) {
			anim.SetBool ("ground", isGrounded);
		}
	}
	/// <summary>
	/// Keeps the run speed fixed by overwriting x each physics step and keeping y, which gravity
	/// and the jumps control.
	/// </summary>
	private void Move () {
		if (!isMove) {
			rb.velocity = new Vector2 (speedPlayerMin, rb.velocity.y);
		}
	}
	private void OnDrawGizmos () {
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (grounder1.transform.position, radius);
	}
	/// <summary>
	/// Turns gravity off for 0.2 s, after which GravityDe sets it back to 8.
	/// </summary>
	private void GravitySet () {
		rb.gravityScale = 0;
		Invoke ("GravityDe", 0.2f);
	}
	private void GravityDe () {
		rb.gravityScale = 8;
	}
	/// <summary>
	/// Clears pending jump and run triggers so that a trigger set earlier and not yet consumed
	/// cannot fire after the dying trigger.
	/// </summary>
	public void SetAgainTrigger () {
		anim.ResetTrigger ("Jump1");
		anim.ResetTrigger ("Jump2");
		anim.ResetTrigger ("run");
	}
	/// <summary>
	/// Index 1 is a heart-costing hit and index 2 is instant death. Any other index does nothing,
	/// and nothing happens while dead or while isNotDie is set. With 4 hearts, successive index-1
	/// hits call Heart(4,1), Heart(3,1) and Heart(2,1), and the fourth hit, at heart 1, kills with
	/// Heart(1,1).
	/// </summary>
	public void DiePlayer (int index) {
		if (!isDeath && !isNotDie) {
			if (index == 1) {
				if (heart <= 1) {
					Manager.Instance.CheckVideoCoinDimond ();
					Manager.Instance.CheckVideoRevival ();
					// Slow motion starts 0.2 s after death. Update returns the time scale to 1
					// once isTimerScale has run its course.
					Invoke ("SetTimeScale", 0.2f);
					isDeath = true;
					isGrounded = false;
					canJumb = false;
					canDoubleJump = false;
					bg1.isStop = true;
					bg2.isStop = true;
					bg3.isStop = true;
					Manager.Instance.isStopScore = true;
					anim.SetBool ("ground", true);
					// isMove stops Move from forcing the run speed, so zeroing the velocity here
					// actually halts the body.
					isMove = true;

					rb.velocity = new Vector2 (0, 0);

					// Animator layers 1 and 2 are silenced so only the base layer's dying state
					// shows. SpawnPlayer and RunAgainPlayer set their weights back to 1.
					anim.SetLayerWeight (1, 0);
					anim.SetLayerWeight (2, 0);

					SetAgainTrigger ();
					anim.SetTrigger ("dying");
					// These delays are in scaled time and begin while the 0.2 slow motion is about
					// to start.
					Invoke ("ShowAdsmob", 3);
					Invoke ("DelayInstantReview", 4);
					Manager.Instance.Heart (1, 1);
					// Toggling the object off and then on restarts it, even when it is still
					// active from an earlier hit.
					bloodPlayer.SetActive (false);
					bloodPlayer.SetActive (true);
					MusicManager.Instance.PlayerDeath ();
					// objPlayer is detached from this transform. RivivalPlayer and RunAgainPlayer
					// parent it back and zero its local position.
					objPlayer.transform.SetParent (null);

				} else {
					// The UI index passed to Heart is the heart count before the hit, so the
					// remaining count 3 maps to 4, 2 to 3 and 1 to 2.
					heart--;
					switch (heart) {
					case 3:
						Manager.Instance.Heart (4, 1);
						break;
					case 2:
						Manager.Instance.Heart (3, 1);
						break;
					case 1:
						Manager.Instance.Heart (2, 1);
						break;
					default:
						break;
					}

					bloodPlayer.SetActive (false);
					bloodPlayer.SetActive (true);
					MusicManager.Instance.PlayerDeath ();
				}

			} else {
				if (index == 2) {
					Manager.Instance.CheckVideoCoinDimond ();
					Manager.Instance.CheckVideoRevival ();
					Invoke ("SetTimeScale", 0.2f);
					isDeath = true;
					isGrounded = false;
					canJumb = false;
					canDoubleJump = false;
					bg1.isStop = true;
					bg2.isStop = true;
					bg3.isStop = true;
					Manager.Instance.isStopScore = true;
					anim.SetBool ("ground", true);
					isMove = true;

					rb.velocity = new Vector2 (0, 0);

					anim.SetLayerWeight (1, 0);
					anim.SetLayerWeight (2, 0);

					SetAgainTrigger ();
					anim.SetTrigger ("dying");
					Invoke ("ShowAdsmob", 3);
					Invoke ("DelayInstantReview", 4);
					Manager.Instance.Heart (1, 2);
					bloodPlayer.SetActive (false);
					bloodPlayer.SetActive (true);
					MusicManager.Instance.PlayerDeath ();
					objPlayer.transform.SetParent (null);
				}
			}
		}
	}

	/// <summary>
	/// Instant death that ignores hearts and isNotDie, guarded only by isDeath. Unlike DiePlayer it
	/// also turns gravity off so the body stays where it died.
	/// </summary>
	public void DiePlayer1 () {
		if (!isDeath) {
			Manager.Instance.CheckVideoCoinDimond ();
			Manager.Instance.CheckVideoRevival ();
			Invoke ("SetTimeScale", 0.2f);
			isDeath = true;
			isGrounded = false;
			canJumb = false;
			canDoubleJump = false;
			bg1.isStop = true;
			bg2.isStop = true;
			bg3.isStop = true;
			Manager.Instance.isStopScore = true;
			anim.SetBool ("ground", true);
			isMove = true;

			rb.gravityScale = 0;
			rb.velocity = new Vector2 (0, 0);

			anim.SetLayerWeight (1, 0);
			anim.SetLayerWeight (2, 0);

			SetAgainTrigger ();
			anim.SetTrigger ("dying");
			Invoke ("ShowAdsmob", 3);
			Invoke ("DelayInstantReview", 4);
			Manager.Instance.Heart (1, 2);
			bloodPlayer.SetActive (false);
			bloodPlayer.SetActive (true);
			MusicManager.Instance.PlayerDeath ();
			objPlayer.transform.SetParent (null);
		}
	}
	/// <summary>
	/// Invoked 0.2 s after death. Update restores the time scale 0.2 scaled seconds later.
	/// </summary>
	public void SetTimeScale () {
		Time.timeScale = 0.2f;
		isTimerScale = true;
	}
	/// <summary>
	/// Freezes the run and closes all three bH animators without slow motion or the delayed calls.
	/// The dying animation plays only if runForword is active, which it is not during item 4
	/// flight.
	/// </summary>
	public void StopPlayer () {
		Manager.Instance.CheckVideoRevival ();
		Manager.Instance.CheckVideoCoinDimond ();
		isDeath = true;
		isGrounded = false;
		canJumb = false;
		canDoubleJump = false;
		bg1.isStop = true;
		bg2.isStop = true;
		bg3.isStop = true;
		Manager.Instance.isStopScore = true;
		isMove = true;
		rb.gravityScale = 0;
		rb.velocity = new Vector2 (0, 0);
		bH1.SetBool ("start", false);
		bH1.SetBool ("end", true);
		bH2.SetBool ("start", false);
		bH2.SetBool ("end", true);
		bH3.SetBool ("start", false);
		bH3.SetBool ("end", true);
		if (runForword.activeInHierarchy) {
			anim.SetLayerWeight (1, 0);
			anim.SetLayerWeight (2, 0);
			anim.SetTrigger ("dying");
		}

	}
	/// <summary>
	/// Invoked by name 3 s after death.
	/// </summary>
	private void ShowAdsmob () {
		AdmodADS.instance.ShowFullBaner ();
	}
	/// <summary>
	/// Invoked by name 4 s after death.
	/// </summary>
	private void DelayInstantReview () {
		Manager.Instance.InstantReview ();
	}
	/// <summary>
	/// A rockfall object starts moving when the player leaves its trigger, not when the player
	/// enters it.
	/// </summary>
	private void OnTriggerExit2D (Collider2D other) {
		if (other.gameObject.tag == "rockfall") {
			other.GetComponent<RockFallObj> ().isMove = true;
		}
	}
	/// <summary>
	/// Every tag test is a separate if, so each entry is checked against all tags in order. Hazards
	/// use OneTrigger.isOne and Set so that a single object can damage the player only once.
	/// </summary>
	private void OnTriggerEnter2D (Collider2D collision) {

		// The velocity and gravity are zeroed here as well as inside DiePlayer1, so the body stops
		// even when DiePlayer1 returns early because the player is already dead.
		if (collision.gameObject.tag == "mustdie") {
			rb.gravityScale = 0;
			rb.velocity = new Vector2 (0, 0);
			DiePlayer1 ();
		}
		if (collision.gameObject.tag == "heartdie") {
			if (!collision.gameObject.GetComponent<OneTrigger> ().isOne) {
				collision.gameObject.GetComponent<OneTrigger> ().Set ();
				DiePlayer (2);

			}
		}
		if (collision.gameObject.tag == "rockeggdie") {
			if (!collision.gameObject.GetComponent<OneTrigger> ().isOne) {
				collision.gameObject.GetComponent<OneTrigger> ().Set ();
				DiePlayer (2);
				collision.transform.parent.GetComponent<RockEgg> ().RockEggExplosion ();
			}
		}
		if (collision.gameObject.tag == "emnemyrockmove") {
			if (!collision.gameObject.GetComponent<OneTrigger> ().isOne) {
				collision.gameObject.GetComponent<OneTrigger> ().Set ();
				DiePlayer (2);
			}
		}

		// Traps and enemies deal damage only while this object's own tag is "player". An enemy is
		// also told to die through MoveRock.DieEmnemy(2).
		if (collision.gameObject.tag == "trap" || collision.gameObject.tag == "emnemy") {
			if (gameObject.tag == "player") {
				if (!collision.gameObject.GetComponent<OneTrigger> ().isOne) {
					collision.gameObject.GetComponent<OneTrigger> ().Set ();
					DiePlayer (1);
					if (collision.gameObject.tag == "emnemy") {
						collision.transform.GetComponent<MoveRock> ().DieEmnemy (2);
					}
				}
			}
		}

		// A forced drop through the floor, like JumbDown, but with a fixed -3 vertical speed. It
		// skips the height check and the cooldown, and does nothing in item 4 flight or when
		// airborne.
		if (collision.gameObject.tag == "boxfail") {
			if (!lockItem4) {
				if (isGrounded) {
					lockIsGround = false;
					isGrounded = false;
					Cir2D.isTrigger = true;
					Invoke ("EnbCir2D", 0.2f);
					rb.velocity = new Vector2 (rb.velocity.x, -3);
					anim.SetTrigger ("Jump2");
				}
			}
		}
		if (collision.gameObject.tag == "e" || collision.gameObject.tag == "e5") {
			collision.gameObject.GetComponent<E> ().Attack ();
		}
		if (collision.gameObject.tag == "magic") {
			if (!collision.gameObject.GetComponent<OneTrigger> ().isOne) {
				collision.gameObject.GetComponent<OneTrigger> ().Set ();
				collision.transform.parent.GetComponent<Magic> ().SetTrigerPlayer ();
				DiePlayer (1);
			}
		}

		if (collision.gameObject.tag == "magice6") {
			if (!collision.gameObject.GetComponent<OneTrigger> ().isOne) {
				collision.gameObject.GetComponent<OneTrigger> ().Set ();
				collision.transform.GetComponent<MagicE6> ().TriggerPlayer ();
				DiePlayer (1);
			}
		}
		if (collision.gameObject.tag == "rockegg") {
			collision.GetComponent<RockEgg> ().isFall = true;
		}

		if (collision.gameObject.tag == "boosrock") {
			collision.transform.GetChild (0).GetComponent<MoveRock> ().isMove = true;
		}

		if (collision.gameObject.tag == "continuebox") {
			moveTarget.isStopMoveBox = false;
		}

		// Child 0 active means the coin has not been collected. Hiding child 0 and showing child 1
		// keeps a second entry from counting the same coin again.
		if (collision.gameObject.tag == "coin" || collision.gameObject.tag == "coinfly") {
			if (collision.transform.GetChild (0).gameObject.activeInHierarchy) {
				MusicManager.Instance.Coin ();
				Manager.Instance.coinCount++;
				collision.transform.GetChild (0).gameObject.SetActive (false);
				collision.transform.GetChild (1).gameObject.SetActive (true);
			}

		}
		// Each map trigger passes its first child's position to MapManager as the anchor for the
		// next segment.
		if (collision.gameObject.tag == "boxendmap") {
			MapManager.Instance.SetMap (collision.transform.GetChild (0).position);
		}

		if (collision.gameObject.tag == "boxendhole") {
			MapManager.Instance.BlackHole ();
			MapManager.Instance.SetMap (collision.transform.GetChild (0).position);

		}
		if (collision.gameObject.tag == "boxstarthole") {
			MapManager.Instance.SetEndMap (collision.transform.GetChild (0).position);

		}

		// The intro triggers call SetMapIntro with 2, 3 and 1 respectively, so intro1 leads to 2,
		// intro2 to 3 and intro3 back to 1.
		if (collision.gameObject.tag == "intro1") {
			MapManager.Instance.SetMapIntro (collision.transform.GetChild (0).position, 2);
		}
		if (collision.gameObject.tag == "intro2") {
			MapManager.Instance.SetMapIntro (collision.transform.GetChild (0).position, 3);
		}
		if (collision.gameObject.tag == "intro3") {
			MapManager.Instance.SetMapIntro (collision.transform.GetChild (0).position, 1);
		}
		// Each intro trigger shows its hint object and performs the matching input on the player's
		// behalf.
		if (collision.gameObject.tag == "introjump") {
			introJumpUp.SetActive (true);
			JumbUp ();
		}
		if (collision.gameObject.tag == "introjumpdown") {
			introJumpDown.SetActive (true);
			JumbDown ();
		}
		if (collision.gameObject.tag == "introslide") {
			introSlide.SetActive (true);
			Slide ();
		}

		if (collision.gameObject.tag == "introshoot") {
			introShoot.SetActive (true);
			GunBullet ();
		}
		// Locking and unlocking both send the item 4 glide to the middle lane p2.
		if (collision.gameObject.tag == "boxlock") {
			isLock = true;
			SetItem4BlachHole ();
		}
		if (collision.gameObject.tag == "boxunlock") {
			isLock = false;
			SetItem4BlachHole ();
		}

		// Launches with the same vertical speed as a first jump whether grounded or not, and does
		// not arm the double jump. The next launch is blocked for 1 s.
		if (collision.gameObject.tag == "boxjump") {
			if (lockBoxJump) {
				lockBoxJump = false;
				rb.velocity = new Vector2 (rb.velocity.x, 0);
				rb.velocity = new Vector2 (rb.velocity.x, jumpVelocity);
				anim.SetTrigger ("Jump1");
			}
		}

		// The else chains mean at most one BH and one BHEnd call per entry. The two groups are
		// still tested separately.
		if (collision.gameObject.tag == "boxbh") {
			BH (1);
		} else {
			if (collision.gameObject.tag == "boxbh1") {
				BH (2);
			} else {
				if (collision.gameObject.tag == "boxbh2") {
					BH (3);
				}
			}
		}
		if (collision.gameObject.tag == "boxbhend") {
			BHEnd (1);
		} else {
			if (collision.gameObject.tag == "boxbhend1") {
				BHEnd (2);
			} else {
				if (collision.gameObject.tag == "boxbhend2") {
					BHEnd (3);
				}
			}
		}

		// The zone flag is set after SpeedUp runs, so it is recorded even when item 4 kept SpeedUp
		// from changing the speed.
		if (collision.gameObject.tag == "speedup") {
			SpeedUp ();
			isBlackHoling = true;
		}
		if (collision.gameObject.tag == "speeddown") {
			SpeedDown ();
			isBlackHoling = false;
		}

		// Duration comes from the saved level: levels 1 to 5 give 20, 24, 28, 32 and 36 seconds.
		// Any other value, including the 0 GetInt returns for a missing key, gives 16. The second
		// SetHeathBegine argument is always half the duration.
		if (collision.gameObject.tag == "item1") {
			MusicManager.Instance.ItemStart ();

			if (PlayerPrefs.GetInt ("EarmLevel") == 1) {
				timerDelayItem1 = 20;
				timerCountItem1 = 0;
				timeItem1.SetHeathBegine (20, 10);

			} else {
				if (PlayerPrefs.GetInt ("EarmLevel") == 2) {
					timerDelayItem1 = 24;
					timerCountItem1 = 0;
					timeItem1.SetHeathBegine (24, 12);

				} else {
					if (PlayerPrefs.GetInt ("EarmLevel") == 3) {
						timerDelayItem1 = 28;
						timerCountItem1 = 0;
						timeItem1.SetHeathBegine (28, 14);

					} else {
						if (PlayerPrefs.GetInt ("EarmLevel") == 4) {
							timerDelayItem1 = 32;
							timerCountItem1 = 0;
							timeItem1.SetHeathBegine (32, 16);

						} else {
							if (PlayerPrefs.GetInt ("EarmLevel") == 5) {
								timerDelayItem1 = 36;
								timerCountItem1 = 0;
								timeItem1.SetHeathBegine (36, 18);

							} else {
								timerDelayItem1 = 16;
								timerCountItem1 = 0;
								timeItem1.SetHeathBegine (16, 8);

							}
						}
					}
				}
			}

			// The Update countdown for this item, and the cleanup it does at expiry, run only when
			// isBuy is true. SetIndexBuyItem sets the flag directly.
			if (isBuy) {
				isItem1 = true;
			}
			objTriggerCoinFly.SetActive (true);
			collision.gameObject.SetActive (false);
			HitItem (transform.position);

			objitem1Partical.SetActive (false);
			objitem1Partical.SetActive (true);
			Manager.Instance.EnbItem1 ();
		}

		if (collision.gameObject.tag == "item2") {
			MusicManager.Instance.ItemStart ();
			if (PlayerPrefs.GetInt ("LightLevel") == 1) {
				timerDelayItem2 = 20;
				timerCountItem2 = 0;
				timeItem2.SetHeathBegine (20, 10);

			} else {
				if (PlayerPrefs.GetInt ("LightLevel") == 2) {
					timerDelayItem2 = 24;
					timerCountItem2 = 0;
					timeItem2.SetHeathBegine (24, 12);

				} else {
					if (PlayerPrefs.GetInt ("LightLevel") == 3) {
						timerDelayItem2 = 28;
						timerCountItem2 = 0;
						timeItem2.SetHeathBegine (28, 14);

					} else {
						if (PlayerPrefs.GetInt ("LightLevel") == 4) {
							timerDelayItem2 = 32;
							timerCountItem2 = 0;
							timeItem2.SetHeathBegine (32, 16);

						} else {
							if (PlayerPrefs.GetInt ("LightLevel") == 5) {
								timerDelayItem2 = 36;
								timerCountItem2 = 0;
								timeItem2.SetHeathBegine (36, 18);

							} else {
								timerDelayItem2 = 16;
								timerCountItem2 = 0;
								timeItem2.SetHeathBegine (16, 8);

							}
						}
					}
				}
			}

			if (isBuy) {
				isItem2 = true;
			}
			objTriggerItem2.SetActive (true);
			objRain.SetActive (true);
			collision.gameObject.SetActive (false);
			HitItem (transform.position);
			Manager.Instance.EnbItem2 ();

		}

		// Invulnerability and the blur material start whether or not isBuy starts the countdown.
		if (collision.gameObject.tag == "item3") {
			MusicManager.Instance.ItemStart ();
			MusicManager.Instance.It3LoopStart ();
			if (PlayerPrefs.GetInt ("ProtectLevel") == 1) {
				timerDelayItem3 = 20;
				timerCountItem3 = 0;
				timeItem3.SetHeathBegine (20, 10);

			} else {
				if (PlayerPrefs.GetInt ("ProtectLevel") == 2) {
					timerDelayItem3 = 24;
					timerCountItem3 = 0;
					timeItem3.SetHeathBegine (24, 12);

				} else {
					if (PlayerPrefs.GetInt ("ProtectLevel") == 3) {
						timerDelayItem3 = 28;
						timerCountItem3 = 0;
						timeItem3.SetHeathBegine (28, 14);

					} else {
						if (PlayerPrefs.GetInt ("ProtectLevel") == 4) {
							timerDelayItem3 = 32;
							timerCountItem3 = 0;
							timeItem3.SetHeathBegine (32, 16);

						} else {
							if (PlayerPrefs.GetInt ("ProtectLevel") == 5) {
								timerDelayItem3 = 36;
								timerCountItem3 = 0;
								timeItem3.SetHeathBegine (36, 18);

							} else {
								timerDelayItem3 = 16;
								timerCountItem3 = 0;
								timeItem3.SetHeathBegine (16, 8);

							}
						}
					}
				}
			}
			isNotDie = true;
			if (isBuy) {
				isItem3 = true;
			}
			_rend.sharedMaterial = _blur;
			parItem3.SetActive (true);
			collision.gameObject.SetActive (false);
			HitItem (transform.position);
			Manager.Instance.EnbItem3 ();
		}

		// Enters flight mode. Colliders are off, the body is kinematic with no gravity, the weapon
		// and run objects are hidden, and parItem4 carries the player between lanes.
		if (collision.gameObject.tag == "item4") {

			MusicManager.Instance.ItemStart ();
			MusicManager.Instance.It4LoopStart ();
			if (PlayerPrefs.GetInt ("SpeedLevel") == 1) {
				timerDelayItem4 = 20;
				timerCountItem4 = 0;
				timeItem4.SetHeathBegine (20, 10);

			} else {
				if (PlayerPrefs.GetInt ("SpeedLevel") == 2) {
					timerDelayItem4 = 24;
					timerCountItem4 = 0;
					timeItem4.SetHeathBegine (24, 12);

				} else {
					if (PlayerPrefs.GetInt ("SpeedLevel") == 3) {
						timerDelayItem4 = 28;
						timerCountItem4 = 0;
						timeItem4.SetHeathBegine (28, 14);

					} else {
						if (PlayerPrefs.GetInt ("SpeedLevel") == 4) {
							timerDelayItem4 = 32;
							timerCountItem4 = 0;
							timeItem4.SetHeathBegine (32, 16);

						} else {
							if (PlayerPrefs.GetInt ("SpeedLevel") == 5) {
								timerDelayItem4 = 36;
								timerCountItem4 = 0;
								timeItem4.SetHeathBegine (36, 18);

							} else {
								timerDelayItem4 = 16;
								timerCountItem4 = 0;
								timeItem4.SetHeathBegine (16, 8);

							}
						}
					}
				}
			}
			if (isBuy) {
				isItem4 = true;
			}
			isItem4ed = true;
			isNotDie = true;
			speedPlayerMin = 15;
			wind.SetActive (true);
			Cir2D.enabled = false;
			Box2D.enabled = false;
			Manager.Instance.EnbItem4 ();
			collision.gameObject.SetActive (false);
			HitItem (transform.position);

			akObj.SetActive (false);
			runForword.SetActive (false);
			_rend.sharedMaterial = _blur;
			parItem4.SetActive (true);
			akItemMove.targetHand = parItem4.transform;

			// The starting lane uses the same thresholds as at expiry, applied to the pickup's
			// height. For example, a pickup at y = 10 targets p3.
			if (collision.transform.position.y < 4.5f) {
				targetItem4 = p1Item4;
			} else {
				if (collision.transform.position.y < 9) {
					targetItem4 = p2Item4;
				} else {
					targetItem4 = p3Item4;
				}
			}
			// Zeroing the velocity before switching to kinematic leaves the body still until the
			// LateUpdate glide moves parItem4.
			rb.velocity = new Vector2 (0, 0);
			rb.isKinematic = true;
			rb.gravityScale = 0;
			lockItem4 = true;

		}

		if (collision.gameObject.tag == "item5") {
			MusicManager.Instance.ItemStart ();
			if (PlayerPrefs.GetInt ("GunLevel") == 1) {
				timerDelayItem5 = 20;
				timerCountItem5 = 0;
				timeItem5.SetHeathBegine (20, 10);

			} else {
				if (PlayerPrefs.GetInt ("GunLevel") == 2) {
					timerDelayItem5 = 24;
					timerCountItem5 = 0;
					timeItem5.SetHeathBegine (24, 12);

				} else {
					if (PlayerPrefs.GetInt ("GunLevel") == 3) {
						timerDelayItem5 = 28;
						timerCountItem5 = 0;
						timeItem5.SetHeathBegine (28, 14);

					} else {
						if (PlayerPrefs.GetInt ("GunLevel") == 4) {
							timerDelayItem5 = 32;
							timerCountItem5 = 0;
							timeItem5.SetHeathBegine (32, 16);

						} else {
							if (PlayerPrefs.GetInt ("GunLevel") == 5) {
								timerDelayItem5 = 36;
								timerCountItem5 = 0;
								timeItem5.SetHeathBegine (36, 18);

							} else {
								timerDelayItem5 = 16;
								timerCountItem5 = 0;
								timeItem5.SetHeathBegine (16, 8);

							}
						}
					}
				}
			}
			if (isBuy) {
				isItem5 = true;
			}

			Manager.Instance.EnbItem5 ();
			collision.gameObject.SetActive (false);
			HitItem (transform.position);

			// Item 5 swaps the weapon object, and GunBullet switches to the second bullet pool
			// while isItem5 is set.
			akBullet.SetActive (false);
			akBullet1.SetActive (true);

		}

		if (collision.gameObject.tag == "diamond") {
			Manager.Instance.diamondCount++;
			diamond.SetActive (false);
		}

	}
	/// <summary>
	/// Starts themed zone 1, 2 or 3. Each case turns off the previous zone's begin blur in cycle
	/// order (1 turns off wolf, 2 skeleton, 3 witch). It restarts its particle by toggling and sets
	/// its bH animator to start.
	/// </summary>
	public void BH (int index) {
		switch (index) {
		case 1:
			MusicManager.Instance.ItemStart ();
			blurWolfBegine.SetActive (false);
			particalSkeletonBegine.SetActive (false);
			blurSkeletonBegine.SetActive (true);
			bH1.SetBool ("end", false);
			bH1.SetBool ("start", true);
			particalSkeletonBegine.SetActive (true);

			break;
		case 2:
			MusicManager.Instance.ItemStart ();

			blurSkeletonBegine.SetActive (false);
			particalWitchBegine.SetActive (false);
			blurWitchBegine.SetActive (true);

			bH2.SetBool ("end", false);
			bH2.SetBool ("start", true);
			particalWitchBegine.SetActive (true);
			break;
		case 3:
			MusicManager.Instance.ItemStart ();

			blurWitchBegine.SetActive (false);
			particalWolfBegine.SetActive (false);
			blurWolfBegine.SetActive (true);

			bH3.SetBool ("end", false);
			bH3.SetBool ("start", true);
			particalWolfBegine.SetActive (true);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Ends zone 1, 2 or 3 with the same cyclic hand-off. The matching bgMove object is the only
	/// one left active.
	/// </summary>
	public void BHEnd (int index) {
		switch (index) {
		case 1:
			MusicManager.Instance.ItemStop ();
			blurWolfEnd.SetActive (false);
			particalSkeletonEnd.SetActive (false);
			bgMove1.SetActive (true);
			bgMove2.SetActive (false);
			bgMove3.SetActive (false);
			blurSkeletonEnd.SetActive (true);

			bH1.SetBool ("start", false);
			bH1.SetBool ("end", true);
			particalSkeletonEnd.SetActive (true);

			break;
		case 2:
			MusicManager.Instance.ItemStop ();
			blurSkeletonEnd.SetActive (false);
			particalWitchEnd.SetActive (false);
			bgMove1.SetActive (false);
			bgMove2.SetActive (true);
			bgMove3.SetActive (false);
			blurWitchEnd.SetActive (true);

			bH2.SetBool ("start", false);
			bH2.SetBool ("end", true);
			particalWitchEnd.SetActive (true);
			break;
		case 3:
			MusicManager.Instance.ItemStop ();
			blurWitchEnd.SetActive (false);
			particalWolfEnd.SetActive (false);
			bgMove1.SetActive (false);
			bgMove2.SetActive (false);
			bgMove3.SetActive (true);
			blurWolfEnd.SetActive (true);

			bH3.SetBool ("start", false);
			bH3.SetBool ("end", true);
			particalWolfEnd.SetActive (true);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// During item 4 the zone speed-up is skipped. isBlackHoling is still set by the caller, so
	/// item 4's expiry applies 1.6 and 15 later.
	/// </summary>
	private void SpeedUp () {
		if (!isItem4) {
			Time.timeScale = 1.6f;
			speedPlayerMin = 15;
		}
	}

	/// <summary>
	/// Restores the time scale from IndexSpeeded. Values outside 0 to 8 leave it unchanged. An
	/// active speed-up zone then overrides it with 1.6 and speed 15.
	/// </summary>
	public void SetSpeedContinue () {
		if (IndexSpeeded == 0) {
			Time.timeScale = 1.1f;
		} else {
			if (IndexSpeeded == 1) {
				Time.timeScale = 1.2f;
			} else {
				if (IndexSpeeded == 2) {
					Time.timeScale = 1.3f;
				} else {
					if (IndexSpeeded == 3) {
						Time.timeScale = 1.4f;
					} else {
						if (IndexSpeeded == 4) {
							Time.timeScale = 1.5f;
						} else {
							if (IndexSpeeded == 5) {
								Time.timeScale = 1.6f;

							} else {
								if (IndexSpeeded == 6) {
									Time.timeScale = 1.61f;

								} else {
									if (IndexSpeeded == 7) {
										Time.timeScale = 1.62f;

									} else {
										if (IndexSpeeded == 8) {
											Time.timeScale = 1.63f;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		if (isBlackHoling) {
			Time.timeScale = 1.6f;
			speedPlayerMin = 15;
		}

	}

	/// <summary>
	/// Leaving a speed-up zone resets the run speed to 13 and returns the time scale to the current
	/// tier. The animator "speedup" float is skipped during item 4.
	/// </summary>
	private void SpeedDown () {
		speedPlayerMin = 13;
		if (!isItem4) {
			anim.SetFloat ("speedup", 1);
		}

		if (IndexSpeeded == 0) {
			Time.timeScale = 1.1f;
		} else {
			if (IndexSpeeded == 1) {
				Time.timeScale = 1.2f;
			} else {
				if (IndexSpeeded == 2) {
					Time.timeScale = 1.3f;
				} else {
					if (IndexSpeeded == 3) {
						Time.timeScale = 1.4f;
					} else {
						if (IndexSpeeded == 4) {
							Time.timeScale = 1.5f;
						} else {
							if (IndexSpeeded == 5) {
								Time.timeScale = 1.6f;

							} else {
								if (IndexSpeeded == 6) {
									Time.timeScale = 1.61f;

								} else {
									if (IndexSpeeded == 7) {
										Time.timeScale = 1.62f;

									} else {
										if (IndexSpeeded == 8) {
											Time.timeScale = 1.63f;
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Only indices 1 to 8 change anything, setting the time scale and recording the tier. Tier 0
	/// (1.1) is reached only through RunAgainPlayer resetting IndexSpeeded.
	/// </summary>
	public void SetSpeedPlayer (int index) {
		if (index == 1) {
			Time.timeScale = 1.2f;

			IndexSpeeded = 1;

		} else {
			if (index == 2) {
				Time.timeScale = 1.3f;
				IndexSpeeded = 2;

			} else {
				if (index == 3) {
					Time.timeScale = 1.4f;
					IndexSpeeded = 3;

				} else {
					if (index == 4) {
						Time.timeScale = 1.5f;
						IndexSpeeded = 4;

					} else {
						if (index == 5) {
							Time.timeScale = 1.6f;
							IndexSpeeded = 5;

						} else {
							if (index == 6) {
								Time.timeScale = 1.61f;
								IndexSpeeded = 6;

							} else {
								if (index == 7) {
									Time.timeScale = 1.62f;
									IndexSpeeded = 7;

								} else {
									if (index == 8) {
										Time.timeScale = 1.63f;
										IndexSpeeded = 8;

									}
								}
							}
						}
					}
				}
			}
		}
	}
	public void EndBirdItem4 () {
		animBird.SetTrigger ("end");
	}
	/// <summary>
	/// Also called by the boxlock and boxunlock triggers. It aims the flight glide at the middle
	/// lane.
	/// </summary>
	public void SetItem4BlachHole () {
		targetItem4 = p2Item4;
		lockMove = true;
	}
	/// <summary>
	/// Random.Range with int bounds excludes the maximum, so the roll is 1 to 15 and the default
	/// case is never taken. Each case queues a fixed set of items, skipping any already active or
	/// queued. For example, a roll of 10 with item 2 active queues items 1 and 4.
	/// </summary>
	public void SpawnItemList () {

		switch (Random.Range (1, 16)) {
		case 1:
			if (!isItem1) {
				if (!CurrentItemList.Contains (objItem1)) {
					CurrentItemList.Add (objItem1);
				}
			}
			break;
		case 2:
			if (!isItem2) {
				if (!CurrentItemList.Contains (objItem2)) {
					CurrentItemList.Add (objItem2);
				}
			}
			break;
		case 3:
			if (!isItem3) {
				if (!CurrentItemList.Contains (objItem3)) {
					CurrentItemList.Add (objItem3);
				}
			}
			break;
		case 4:
			if (!isItem4) {
				if (!CurrentItemList.Contains (objItem4)) {
					CurrentItemList.Add (objItem4);
				}
			}
			break;
		case 5:
			if (!isItem1) {
				if (!CurrentItemList.Contains (objItem1)) {
					CurrentItemList.Add (objItem1);
				}
			}

			if (!isItem2) {
				if (!CurrentItemList.Contains (objItem2)) {
					CurrentItemList.Add (objItem2);
				}
			}
			break;
		case 6:
			if (!isItem1) {
				if (!CurrentItemList.Contains (objItem1)) {
					CurrentItemList.Add (objItem1);
				}
			}

			if (!isItem3) {
				if (!CurrentItemList.Contains (objItem3)) {
					CurrentItemList.Add (objItem3);
				}
			}
			break;
		case 7:
			if (!isItem1) {
				if (!CurrentItemList.Contains (objItem1)) {
					CurrentItemList.Add (objItem1);
				}
			}

			if (!isItem4) {
				if (!CurrentItemList.Contains (objItem4)) {
					CurrentItemList.Add (objItem4);
				}
			}
			break;
		case 8:
			if (!isItem2) {
				if (!CurrentItemList.Contains (objItem2)) {
					CurrentItemList.Add (objItem2);
				}
			}

			if (!isItem3) {
				if (!CurrentItemList.Contains (objItem3)) {
					CurrentItemList.Add (objItem3);
				}
			}
			break;
		case 9:
			if (!isItem2) {
				if (!CurrentItemList.Contains (objItem2)) {
					CurrentItemList.Add (objItem2);
				}
			}

			if (!isItem4) {
				if (!CurrentItemList.Contains (objItem4)) {
					CurrentItemList.Add (objItem4);
				}
			}
			break;
		case 10:
			if (!isItem1) {
				if (!CurrentItemList.Contains (objItem1)) {
					CurrentItemList.Add (objItem1);
				}
			}

			if (!isItem2) {
				if (!CurrentItemList.Contains (objItem2)) {
					CurrentItemList.Add (objItem2);
				}
			}

			if (!isItem4) {
				if (!CurrentItemList.Contains (objItem4)) {
					CurrentItemList.Add (objItem4);
				}
			}
			break;
		case 11:
			if (!isItem1) {
				if (!CurrentItemList.Contains (objItem1)) {
					CurrentItemList.Add (objItem1);
				}
			}
			if (!isItem2) {
				if (!CurrentItemList.Contains (objItem2)) {
					CurrentItemList.Add (objItem2);
				}
			}
			if (!isItem3) {
				if (!CurrentItemList.Contains (objItem3)) {
					CurrentItemList.Add (objItem3);
				}
			}
			break;
		case 12:
			if (!isItem5) {
				if (!CurrentItemList.Contains (objItem5)) {
					CurrentItemList.Add (objItem5);
				}
			}
			break;
		case 13:
			if (!isItem5) {
				if (!CurrentItemList.Contains (objItem5)) {
					CurrentItemList.Add (objItem5);
				}
			}
			if (!isItem1) {
				if (!CurrentItemList.Contains (objItem1)) {
					CurrentItemList.Add (objItem1);
				}
			}
			break;
		case 14:
			if (!isItem5) {
				if (!CurrentItemList.Contains (objItem5)) {
					CurrentItemList.Add (objItem5);
				}
			}
			if (!isItem2) {
				if (!CurrentItemList.Contains (objItem2)) {
					CurrentItemList.Add (objItem2);
				}
			}
			break;
		case 15:
			if (!isItem5) {
				if (!CurrentItemList.Contains (objItem5)) {
					CurrentItemList.Add (objItem5);
				}
			}
			if (!isItem3) {
				if (!CurrentItemList.Contains (objItem3)) {
					CurrentItemList.Add (objItem3);
				}
			}
			break;
		default:
			break;
		}
		// The spawn trigger is armed even when the roll added nothing, in which case SpwanItem
		// places nothing.
		TriggerEnble.Instance.isSpawnItem = true;
	}
	/// <summary>
	/// Places and removes the front queued item at point, then disarms the trigger. If items
	/// remain, Update re-arms it 5 s later.
	/// </summary>
	public void SpwanItem (Vector3 point) {
		if (CurrentItemList.Count > 0) {
			CurrentItemList [0].transform.position = point;

			CurrentItemList [0].SetActive (true);

			CurrentItemList.Remove (CurrentItemList [0]);
		}
		TriggerEnble.Instance.isSpawnItem = false;
		if (CurrentItemList.Count > 0) {
			isSpawnContinue = true;
		}
	}
	/// <summary>
	/// Reuses the single diamond object, so a new spawn moves any diamond still on screen.
	/// </summary>
	public void SpawnDiamond (Vector3 point) {
		diamond.transform.position = point;
		diamond.gameObject.SetActive (true);
		TriggerEnble.Instance.isSpawnDiamod = false;
	}
	/// <summary>
	/// Revival runs as a chain: immediate reset, RevivalLight after 0.5 s, SpawnPlayer 0.1 s later,
	/// and SetRevivalMove 2 s after that. The player is invulnerable from this call until the 5 s
	/// material timer started in SpawnPlayer ends.
	/// </summary>
	public void RivivalPlayer () {
		objPlayer.transform.SetParent (transform);
		isNotDie = true;
		groundItem4.transform.position = new Vector3 (transform.position.x, 0, -3);
		groundItem4.SetActive (true);
		triggerGroundItem4.SetActive (true);
		objBoxItem4.SetActive (true);
		akObj.SetActive (false);
		objPlayer.SetActive (false);
		objPlayer.transform.localPosition = new Vector3 (0, 0, 0);
		// The player is set to the fixed height 0.34, keeping x and z, and the tunnel effect is
		// moved to the same x.
		transform.position = new Vector3 (transform.position.x, 0.34f, transform.position.z);
		turnelTime.transform.position = new Vector3 (transform.position.x, turnelTime.transform.position.y, turnelTime.transform.position.z);
		turnelTime.SetActive (true);
		Invoke ("RevivalLight", 0.5f);

	}
	/// <summary>
	/// Restarts the light effect at the player's position by toggling it, then schedules
	/// SpawnPlayer.
	/// </summary>
	private void RevivalLight () {
		MusicManager.Instance.InstantRevival ();
		lightRevival.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		lightRevival.SetActive (false);
		lightRevival.SetActive (true);
		Invoke ("SpawnPlayer", 0.1f);
	}
	/// <summary>
	/// Shows the model again and starts the blur timer that later ends revival invulnerability.
	/// </summary>
	private void SpawnPlayer () {
		lockMaterial = true;
		akObj.SetActive (true);
		objPlayer.gameObject.SetActive (true);
		_rend.sharedMaterial = _blur;
		anim.SetLayerWeight (1, 1);
		anim.SetLayerWeight (2, 1);
		Invoke ("SetRevivalMove", 2f);
	}
	/// <summary>
	/// Resumes running, restores the hearts and returns the time scale to the current tier.
	/// isBlackHoling is not consulted here.
	/// </summary>
	private void SetRevivalMove () {
		heart = 4;
		bg1.isStop = false;
		bg2.isStop = false;
		bg3.isStop = false;
		isDeath = false;
		isMove = false;
		cameraFllow.isMove = false;
		speedPlayerMin = 13;
		rb.gravityScale = 8;
		Manager.Instance.isStopScore = false;
		if (IndexSpeeded == 0) {
			Time.timeScale = 1.1f;
		} else {
			if (IndexSpeeded == 1) {
				Time.timeScale = 1.2f;
			} else {
				if (IndexSpeeded == 2) {
					Time.timeScale = 1.3f;
				} else {
					if (IndexSpeeded == 3) {
						Time.timeScale = 1.4f;
					} else {
						if (IndexSpeeded == 4) {
							Time.timeScale = 1.5f;
						} else {
							if (IndexSpeeded == 5) {
								Time.timeScale = 1.6f;

							} else {
								if (IndexSpeeded == 6) {
									Time.timeScale = 1.61f;

								} else {
									if (IndexSpeeded == 7) {
										Time.timeScale = 1.62f;

									} else {
										if (IndexSpeeded == 8) {
											Time.timeScale = 1.63f;
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Shows the intro backdrop and moves the player to the fixed start point that RunAgainPlayer
	/// also uses.
	/// </summary>
	public void RunIntro () {
		bgBegine.SetActive (true);
		objPlayer.transform.localPosition = new Vector3 (0, 0, 0);
		transform.position = new Vector3 (-75.5f, 0.36f, -4);
	}
	/// <summary>
	/// Resets the run completely. All item flags and flight mode are cleared, zone effects and item
	/// visuals are hidden, the black material returns and the tier goes back to 0 (time scale 1.1).
	/// The player ends at the fixed start point and MapManager rebuilds the map.
	/// </summary>
	public void RunAgainPlayer () {
		Manager.Instance.CheckVideoRevival ();
		if (objPlayer.activeInHierarchy) {
			scriptObjPlayer.YesRestartGame ();
		}
		objPlayer.transform.SetParent (transform);
		isItem1 = false;
		isItem2 = false;
		isItem3 = false;
		isItem4 = false;
		isItem5 = false;
		isDeath = false;
		isLock = false;
		IndexSpeeded = 0;
		transform.position = p1Item4.position;
		rb.isKinematic = false;
		akObj.SetActive (true);
		runForword.SetActive (true);
		Cir2D.enabled = true;
		Box2D.enabled = true;
		lockItem4 = false;
		isItem4ed = false;
		blurWolfBegine.SetActive (false);
		particalSkeletonBegine.SetActive (false);
		blurWitchBegine.SetActive (false);
		particalWolfBegine.SetActive (false);
		blurSkeletonBegine.SetActive (false);
		particalWitchBegine.SetActive (false);
		blurWolfEnd.SetActive (false);
		particalSkeletonEnd.SetActive (false);
		blurSkeletonEnd.SetActive (false);
		particalWitchEnd.SetActive (false);
		blurWitchEnd.SetActive (false);
		particalWolfEnd.SetActive (false);

		objitem1Partical.SetActive (false);
		objTriggerCoinFly.SetActive (false);
		objRain.SetActive (false);
		objTriggerItem2.SetActive (false);
		parItem3.SetActive (false);
		_rend.sharedMaterial = _black;
		isNotDie = false;
		wind.SetActive (false);
		parItem4.SetActive (false);
		akBullet1.SetActive (false);
		akBullet.SetActive (true);
		speedPlayerMin = 13;
		Time.timeScale = 1.1f;
		// The model is hidden while the player is moved and shown again afterwards.
		meshPlayer.SetActive (false);
		anim.SetTrigger ("run");
		bgBegine.SetActive (true);
		lightRevival.SetActive (false);
		turnelTime.SetActive (false);
		groundItem4.SetActive (false);
		objBoxItem4.SetActive (false);
		objPlayer.transform.localPosition = new Vector3 (0, 0, 0);
		transform.position = new Vector3 (-75.5f, 0.36f, -4);
		anim.SetLayerWeight (1, 1);
		anim.SetLayerWeight (2, 1);
		meshPlayer.SetActive (true);
		MapManager.Instance.RunAgainMapManager ();
		bgMove1.SetActive (true);
		bgMove2.SetActive (false);
		bgMove3.SetActive (false);

		bg1.isStop = false;
		bg2.isStop = false;
		bg3.isStop = false;
		isDeath = false;
		isMove = false;

		rb.gravityScale = 8;
		Manager.Instance.isStopScore = false;
		heart = 4;

	}
	/// <summary>
	/// Places the chosen item's object 3 units ahead of the player, at the object's own y and z.
	/// Collecting it then runs the normal OnTriggerEnter2D pickup.
	/// </summary>
	public void SetBuyItem (int index) {
		if (index == 1) {
			objItem1.transform.position = new Vector3 (transform.position.x + 3, objItem1.transform.position.y, objItem1.transform.position.z);
			objItem1.SetActive (true);
		} else {
			if (index == 2) {
				objItem2.transform.position = new Vector3 (transform.position.x + 3, objItem2.transform.position.y, objItem2.transform.position.z);
				objItem2.SetActive (true);

			} else {
				if (index == 3) {
					objItem3.transform.position = new Vector3 (transform.position.x + 3, objItem3.transform.position.y, objItem3.transform.position.z);
					objItem3.SetActive (true);

				} else {
					if (index == 4) {
						objItem4.transform.position = new Vector3 (transform.position.x + 3, objItem4.transform.position.y, objItem4.transform.position.z);
						objItem4.SetActive (true);

					} else {
						if (index == 5) {
							objItem5.transform.position = new Vector3 (transform.position.x + 3, objItem5.transform.position.y, objItem5.transform.position.z);
							objItem5.SetActive (true);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Sets a longer duration for the chosen item and starts its countdown directly: 44, 62, 62, 44
	/// and 52 seconds for items 1 to 5. Any other index does nothing.
	/// </summary>
	public void SetIndexBuyItem (int index) {
		switch (index) {
		case 1:
			timerDelayItem1 = 44;
			timerCountItem1 = 0;
			timeItem1.SetHeathBegine (44, 22);
			isItem1 = true;
			break;
		case 2:
			timerDelayItem2 = 62;
			timerCountItem2 = 0;
			timeItem2.SetHeathBegine (62, 31);
			isItem2 = true;
			break;
		case 3:
			isItem3 = true;
			timerDelayItem3 = 62;
			timerCountItem3 = 0;
			timeItem3.SetHeathBegine (62, 31);
			break;
		case 4:
			timerDelayItem4 = 44;
			timerCountItem4 = 0;
			timeItem4.SetHeathBegine (44, 22);
			isItem4 = true;
			break;
		case 5:
			timerDelayItem5 = 52;
			timerCountItem5 = 0;
			timeItem5.SetHeathBegine (52, 26);
			isItem5 = true;
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Both pools are used round-robin: 5 muzzle effects and 8 bullets each. The ninth shot reuses
	/// bullet 0. A bullet still in flight is disabled first so re-enabling restarts it at
	/// pointBullet with zero rotation.
	/// </summary>
	public void ShootBullet (int index) {
		if (index == 1) {
			ex1Bullet [indexEx1].SetActive (true);
			indexEx1++;
			if (indexEx1 >= 5) {
				indexEx1 = 0;
			}

			if (objbullet1 [indexBullet1].activeInHierarchy) {
				objbullet1 [indexBullet1].SetActive (false);
			}
			objbullet1 [indexBullet1].transform.eulerAngles = new Vector3 (0, 0, 0);
			objbullet1 [indexBullet1].transform.position = pointBullet.position;
			objbullet1 [indexBullet1].SetActive (true);
			indexBullet1++;
			if (indexBullet1 >= 8) {
				indexBullet1 = 0;
			}
		} else {
			ex2Bullet [indexEx2].SetActive (true);
			indexEx2++;
			if (indexEx2 >= 5) {
				indexEx2 = 0;
			}
			if (objbullet2 [indexBullet2].activeInHierarchy) {
				objbullet2 [indexBullet2].SetActive (false);
			}
			objbullet2 [indexBullet2].transform.eulerAngles = new Vector3 (0, 0, 0);
			objbullet2 [indexBullet2].transform.position = pointBullet.position;
			objbullet2 [indexBullet2].SetActive (true);
			indexBullet2++;
			if (indexBullet2 >= 8) {
				indexBullet2 = 0;
			}
		}
	}
	/// <summary>
	/// Reuses hit1, hit2 and hit3 in turn at point's x and y. All three take their z from hit1's
	/// current position. An active effect is disabled first so re-enabling restarts it.
	/// </summary>
	public void HitItem (Vector3 point) {
		if (indexHitItem == 0) {
			if (hit1.activeInHierarchy) {
				hit1.SetActive (false);
			}
			hit1.transform.position = new Vector3 (point.x, point.y, hit1.transform.position.z);
			hit1.SetActive (true);
		} else {
			if (indexHitItem == 1) {
				if (hit2.activeInHierarchy) {
					hit2.SetActive (false);
				}
				hit2.transform.position = new Vector3 (point.x, point.y, hit1.transform.position.z);
				hit2.SetActive (true);
			} else {
				if (indexHitItem == 2) {
					if (hit3.activeInHierarchy) {
						hit3.SetActive (false);
					}
					hit3.transform.position = new Vector3 (point.x, point.y, hit1.transform.position.z);
					hit3.SetActive (true);
				}
			}
		}
		indexHitItem++;
		if (indexHitItem >= 3) {
			indexHitItem = 0;
		}
	}
}
