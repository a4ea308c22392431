/*
 * Drives one huntable animal in Unity. Awake builds a state machine with eleven behaviour states,
 * indexed 0 to 10. Each frame Update shows the hit display, then lets the current state run, then
 * steers and grounds the animal along a Navigation plus up to three Adjustor offsets. A shot
 * arrives in two phases: NotifyHit records a ShotInfo, subtracts damage and may start the
 * last-shot camera, then ProcessingHit raises Messager events and moves the state machine to death
 * or a hit reaction. SetAnimalData must run before Start or Recycle, because both read AnimalData.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Animal : ListedUnity<Animal> {
	/// <summary>
	/// Tested in DoMoreDetect only when none of the skinned-mesh helpers report a region.
	/// </summary>
	public Collider[] antlerColliderArray;
	/// <summary>
	/// Every recorded shot in arrival order, oldest first; Recycle clears it, GetLastShotInfo walks
	/// it newest first and IsLegHit scans all of it.
	/// </summary>
	private List<ShotInfo> shotInfoList = new List<ShotInfo>();
	public Renderer BodyRender;
	private LevelManager levelManager;
	public Transform HeadTransform;
	/// <summary>
	/// Clip names indexed by the numeric value of AnimationType; Enum.GetNames returns names
	/// ordered by value, so the lookup by (int)animType is right only while the enum values run
	/// from zero without gaps.
	/// </summary>
	private string[] animNames = Enum.GetNames(typeof(AnimationType));
	/// <summary>
	/// Gathered once in Awake from this object and its children; DoMoreDetect ray-tests each one in
	/// this order.
	/// </summary>
	private SkinnedCollisionHelper[] skinnedCollisionHelpers;
	/// <summary>
	/// States are registered under the numeric ids 0 to 10 in Awake; the mCurrentId comparisons in
	/// the properties below refer to those ids.
	/// </summary>
	private StateMachine<Animal> stateMachine;
	private bool isStarted;
	private Animation animationComponent;
	/// <summary>
	/// Set together with currentAnimName and currentAnimType only when PlayAnim finds the clip;
	/// stays null until the first successful PlayAnim.
	/// </summary>
	private AnimationState currentAnimState;
	private AnimationType currentAnimType;
	private string currentAnimName;
	private Navigation navigation;
	public Adjustor[] adjustors;
	private bool moveFlag;
	/// <summary>
	/// While true, UpdateAnimPositon moves nothing; SettingMovePar clears it and Recycle sets it.
	/// </summary>
	private bool isMoveStopped;
	public bool isStartLastShow;
	private Collider extraCollider;
	private Collider boundCollider;
	#region NodePathType
	private VectorXZ lastDirection;
	#endregion
	/// <summary>
	/// float.MaxValue means no pitch has been taken yet, so the next grounding snaps straight to
	/// the slope instead of smoothing from an old tilt.
	/// </summary>
	private float groundPitch;
	private float moveTimer;
	private float moveInterval;
	/// <summary>
	/// Exposed as Boolean_8 and reset to false by Recycle.
	/// </summary>
	[SerializeField]
	private bool bool_3;
	/// <summary>
	/// The node whose Animals list holds this animal; change it only through SetNode so the list
	/// and this field stay in step.
	/// </summary>
	[SerializeField]
	private Node currentNode;
	/// <summary>
	/// Exposed as BodyRadius; SetAnimalData multiplies it by the model scale and SetPlace passes it
	/// to Node.GetRandomEmptyPosition.
	/// </summary>
	[SerializeField]
	private float float_3;
	/// <summary>
	/// Exposed as ChestHeight; ChestPosition adds it above the pivot and the floating display sits
	/// at twice this height.
	/// </summary>
	[SerializeField]
	private float float_4;
	/// <summary>
	/// Exposed as Single_6 and multiplied by the model scale in SetAnimalData.
	/// </summary>
	[SerializeField]
	private float float_5;
	/// <summary>
	/// Horizontal velocity from the last frame's displacement; written only by the parameterless
	/// UpdateSpeed and by Recycle, so while movement is stopped it keeps its last moving value.
	/// </summary>
	private Vector3 velocity;
	/// <summary>
	/// Vector3.zero stands for "no previous sample", so the first velocity after a reset comes out
	/// as zero instead of a jump from the origin.
	/// </summary>
	public Vector3 prePosition;
	public bool isShowCaseAnimal;
	private bool isAlive;
	private Transform displayTransform;
	private GameObject healthObject;
	private Transform healthTransform;
	private GameObject textObject;
	private Transform textTransform;
	private UISlider healthSlider;
	private UISlider healthTrailSlider;
	private UILabel bodyNameLabel;
	private UILabel valueLabel;
	/// <summary>
	/// Fraction shown by the trailing health slider; it drains toward the real fraction at 0.25 per
	/// second.
	/// </summary>
	private float displayedHealth;
	private AnimalData animalData;
	private float spawnTime;
	private float deathTime;
	private float health;
	private float maxHealth;
	public Renderer BodyRenderer
	{
		get
		{
			return this.BodyRender;
		}
	}
	public StateMachine<Animal> StateMachine
	{
		get
		{
			return this.stateMachine;
		}
	}
	private int counter;
	public int Counter
	{
		get
		{
			return this.counter;
		}
		set
		{
			this.counter = value;
		}
	}
	public Vector3 Velocity
	{
		get
		{
			return this.velocity;
		}
	}
	public bool AttackPlayer;
	private bool isGameEnd;
	public GameObject DisplayGameObject;
	/// <summary>
	/// -1 marks that no clip was playing when StartLastShow ran, so EndLastShow restores nothing.
	/// </summary>
	private float savedAnimSpeed;
	/// <summary>
	/// Running rate kept between frames by Mathf.SmoothDamp while groundPitch eases toward the
	/// slope.
	/// </summary>
	private float pitchVelocity;
	/// <summary>
	/// Fetched lazily on the first SetAnimalInfraredMode call and reused afterwards.
	/// </summary>
	private InfraredManager infraredManager;
	/// <summary>
	/// True when any recorded shot, killing or not, reported the part named exactly "Leg";
	/// StartAttack refuses to begin an attack run while this holds.
	/// </summary>
	public bool IsLegHit
	{
		get
		{
			for (int i = 0; i < this.shotInfoList.Count; i++)
			{
				if ((this.shotInfoList[i].bodyData.BodyName.CompareTo ("Leg") == 0)) {
					return true;
				}
			}
			return false;
		}
	}
	private bool syncAnimSpeed;
	/// <summary>
	/// When true, UpdateAnimSpeed rescales the current clip each moving frame by CurrentSpeed /
	/// AnimBaseSpeed.
	/// </summary>
	public bool SyncAnimSpeed
	{
		get
		{
			return this.syncAnimSpeed;
		}
		set
		{
			this.syncAnimSpeed = value;
		}
	}
	private AnimalAudioData animalAudioData;
	public AnimalAudioData AnimalAudioData
	{
		get
		{
			return this.animalAudioData;
		}
		set
		{
			this.animalAudioData = value;
		}
	}
	/// <summary>
	/// Null whenever no Navigation has been handed in through SettingMovePar.
	/// </summary>
	public Node NavigationNode
	{
		get
		{
			if (this.Navigation != null)
			{
				return this.Navigation.CurrentNode;
			}
			return null;
		}
	}
	public AnimalData AnimalData
	{
		get
		{
			return this.animalData;
		}
	}
	public FSMState<Animal> CurrentState
	{
		get
		{
			return this.stateMachine.CurrentState;
		}
	}
	public AnimationType CurrentAnimType
	{
		get
		{
			return this.currentAnimType;
		}
	}
	public float SpawnTime
	{
		get
		{
			return this.spawnTime;
		}
	}
	public float DeathTime
	{
		get
		{
			return this.deathTime;
		}
	}
	public float Health
	{
		get
		{
			return this.health;
		}
	}
	public float MaxHealth
	{
		get
		{
			return this.maxHealth;
		}
		set
		{
			this.maxHealth = value;
		}
	}
	/// <summary>
	/// Example: health 30 and maxHealth 120 give 0.25; after an overkill the clamp keeps a negative
	/// ratio at 0.
	/// </summary>
	public float HealthFraction
	{
		get
		{
			return Mathf.Clamp01 (this.health / this.maxHealth);
		}
	}
	/// <summary>
	/// Reads Boolean_0 of the player's current weapon; without a GameManger instance it returns
	/// false rather than touching the player.
	/// </summary>
	public bool Boolean_2
	{
		get
		{
			if (SingletonDontDestoryUnity<GameManger>.HasInstance) {
				Weapon weapon = SingletonDontDestoryUnity<GameManger>.Instance.Player.Weapon;
				return weapon.Boolean_0;
			}
			return false;
		}
	}
	/// <summary>
	/// Id 6 is the AttackRun state registered in Awake; this adds it to the Attack state and the
	/// game-end flag checked by IsStrikingOrGameOver.
	/// </summary>
	public bool IsAttackingOrGameOver
	{
		get
		{
			return this.IsStrikingOrGameOver || this.stateMachine.mCurrentId == 6;
		}
	}
	/// <summary>
	/// Id 3 is the Flee state registered in Awake.
	/// </summary>
	public bool IsFleeing
	{
		get
		{
			return this.stateMachine.mCurrentId == 3;
		}
	}
	/// <summary>
	/// Id 7 is the Attack state; isGameEnd is set only through SetGameEnd.
	/// </summary>
	public bool IsStrikingOrGameOver
	{
		get
		{
			return this.stateMachine.mCurrentId == 7 || this.isGameEnd;
		}
	}
	public Collider BoundCollider
	{
		get
		{
			return this.boundCollider;
		}
	}
	/// <summary>
	/// Reads currentAnimState without a null check, so some clip must have been started by PlayAnim
	/// first; the length ignores playback speed, unlike GetAnimLength().
	/// </summary>
	public float CurrentAnimLength
	{
		get
		{
			return this.currentAnimState.length;
		}
	}
	public AnimationState CurrentAnimState
	{
		get
		{
			return this.currentAnimState;
		}
	}
	private bool extraFlag;
	public bool IsAlive
	{
		get
		{
			return this.isAlive;
		}
		set
		{
			this.isAlive = value;
		}
	}
	public float Single_6
	{
		get
		{
			return this.float_5;
		}
		set
		{
			this.float_5 = value;
		}
	}
	public float ChestHeight
	{
		get
		{
			return this.float_4;
		}
		set
		{
			this.float_4 = value;
		}
	}
	public bool IsMoveStopped
	{
		get
		{
			return this.isMoveStopped;
		}
		set
		{
			this.isMoveStopped = value;
		}
	}
	public bool Boolean_8
	{
		get
		{
			return this.bool_3;
		}
		set
		{
			this.bool_3 = value;
		}
	}
	public Node CurrentNode
	{
		get
		{
			return this.currentNode;
		}
	}
	public float BodyRadius
	{
		get
		{
			return this.float_3;
		}
		set
		{
			this.float_3 = value;
		}
	}
	private bool isBraking;
	public bool ExtraFlag
	{
		get
		{
			return this.extraFlag;
		}
		set
		{
			this.extraFlag = value;
		}
	}
	public bool IsBraking
	{
		get
		{
			return isBraking;
		}
		set
		{
			isBraking = value;
		}
	}
	private float currentSpeed;
	public float CurrentSpeed
	{
		get
		{
			return this.currentSpeed;
		}
		set
		{
			this.currentSpeed = value;
		}
	}
	private float animBaseSpeed;
	public float AnimBaseSpeed
	{
		get
		{
			return this.animBaseSpeed;
		}
		set
		{
			this.animBaseSpeed = value;
		}
	}
	private float acceleration;
	public float Acceleration
	{
		get
		{
			return this.acceleration;
		}
		set
		{
			this.acceleration = value;
		}
	}
	private float deceleration;
	public float Deceleration
	{
		get
		{
			return this.deceleration;
		}
		set
		{
			this.deceleration = value;
		}
	}
	private float maxSpeed;
	public float MaxSpeed
	{
		get
		{
			return this.maxSpeed;
		}
		set
		{
			this.maxSpeed = value;
		}
	}
	private float minSpeed;
	public float MinSpeed
	{
		get
		{
			return this.minSpeed;
		}
		set
		{
			this.minSpeed = value;
		}
	}
	private float turnSpeed;
	public float TurnSpeed
	{
		get
		{
			return this.turnSpeed;
		}
		set
		{
			this.turnSpeed = value;
		}
	}
	/// <summary>
	/// The getter wraps the yaw through MathUtil.WrapDegrees; the setter replaces only the y angle,
	/// so the pitch set by grounding survives turning.
	/// </summary>
	public float Heading
	{
		get
		{
			return MathUtil.WrapDegrees (base.transform.eulerAngles.y);
		}
		set
		{
			Vector3 euler = base.transform.eulerAngles;
			euler.y = value;
			base.transform.eulerAngles = euler;
		}
	}
	private float turnAcceleration;
	public float TurnAcceleration
	{
		get
		{
			return this.turnAcceleration;
		}
		set
		{
			this.turnAcceleration = value;
		}
	}
	/// <summary>
	/// The getter converts transform.forward to VectorXZ; the setter rebuilds a Vector3 through
	/// toVector3 with height 0.
	/// </summary>
	public VectorXZ ForwardXZ
	{
		#region NodePathType
		get
		{
			return base.transform.forward;
		}
		set
		{
			base.transform.forward = value.toVector3(0f);
		}
		#endregion
	}
	public Navigation Navigation
	{
		get
		{
			return this.navigation;
		}
	}
	public Vector3 Position
	{
		get
		{
			return base.transform.position;
		}
		set
		{
			base.transform.position = value;
		}
	}
	/// <summary>
	/// Pivot raised by the scaled chest height (float_4).
	/// </summary>
	public Vector3 ChestPosition
	{
		get
		{
			return base.transform.position + Vector3.up * this.float_4;
		}
	}
	public int GetHitInfo ()
	{
		return 0;
	}
	public Animation AnimationComponent
	{
		get
		{
			return this.animationComponent;
		}
	}
	/// <summary>
	/// Resets an instance taken back for reuse, which is why almost every per-spawn field is listed
	/// here. StopAllCoroutines also ends a pending WaitRecyleNearKillAnimal or Stop1. The bound
	/// collider goes back to a disabled trigger until SettingBoundEnable turns it on. Only deer are
	/// re-grounded and put back into the Idle state here; other types keep whatever state the
	/// machine holds.
	/// </summary>
	public void Recycle ()
	{
		base.StopAllCoroutines ();
		this.moveFlag = false;
		this.isMoveStopped = true;
		this.boundCollider.isTrigger = true;
		this.boundCollider.enabled = false;
		#region NodePathType
		this.lastDirection = VectorXZ.zero;
		#endregion
		// Sentinel so the next grounding takes the new slope pitch directly instead of smoothing
		// from the previous spawn's tilt.
		this.groundPitch = float.MaxValue;
		this.moveTimer = 0f;
		this.moveInterval = 5f;
		this.bool_3 = false;
		this.velocity = Vector3.zero;
		this.prePosition = Vector3.zero;
		this.isShowCaseAnimal = false;
		this.isAlive = true;
		this.Counter = 0;
		// Starts the trailing slider full, so the first hit drains it from 1.
		this.displayedHealth = 1f;
		this.spawnTime = Time.time;
		this.deathTime = 0f;
		this.AttackPlayer = false;
		this.IsBraking = false;
		this.isGameEnd = false;
		this.isStartLastShow = false;
		this.SyncAnimSpeed = false;
		// Clearing the history also clears IsLegHit and the hit label shown by UpdateAnimInfo.
		this.shotInfoList.Clear ();
		base.gameObject.active = true;
		// Requires animalData, so SetAnimalData must have run before Recycle.
		this.InitView ();
		if (this.AnimalData.animalType == AnimalData.AnimalType.Deer) {
			this.InitGround ();
			this.stateMachine.SetState (0);
		}
		if (this.DisplayGameObject != null) {
			this.DisplayGameObject.active = true;
		}
		this.prePosition = Vector3.zero;
		// A reused animal picks up the infrared view if it is already active; the component is
		// optional and skipped when absent.
		if (SingletonUnity<ViewManager>.HasInstance && SingletonUnity<ViewManager>.Instance.ViewMode == InfraredManager.ViewMode.Infrared) {
			InfraredManager component = base.GetComponent<InfraredManager>();
			if (component != null) {
				component.SetInfrared(true);
			}
		}
	}
	/// <summary>
	/// Loads the audio data named by the animal data and sets health and maxHealth to the same
	/// value, picked by the level's organName, so every call restarts at full health. A scale other
	/// than 1 resizes the model uniformly and multiplies the three size fields in place; for
	/// example scale 1.5 turns a BodyRadius of 0.8 into 1.2.
	/// </summary>
	public void SetAnimalData(AnimalData data)
	{
		this.animalData = data;
		this.AnimalAudioData = DataManager.GetAnimalAudioData (data.AnimalAudioName);
		LevelData levelData = SingletonDontDestoryUnity<GameManger>.Instance.LevelManager.LevelData;
		this.health = (this.maxHealth = this.animalData.GetAnimalHealth (levelData.organName));
		this.Counter = 0;
		float scale = this.animalData.scale;
		if (scale != 1f) {
			base.transform.localScale = new Vector3 (scale, scale, scale);
			this.float_3 *= scale;
			this.float_4 *= scale;
			this.float_5 *= scale;
		}
	}
	/// <summary>
	/// Chooses once per spawn whether this animal may attack the player. A value of -1 in either
	/// the level setting or the animal's chance disables attacking. A level value of exactly 100
	/// makes it certain; otherwise the chance is value × attackChance out of 10000. For example, 20
	/// × 50 = 1000 gives a 10% chance, since Random.Range(0, 10000) returns 0 to 9999.
	/// </summary>
	public void InitAttackPlayer ()
	{
		int unusedRoll = UnityEngine.Random.Range (0, 100);
		this.AttackPlayer = false;
		if (this.levelManager.LevelData.attackPlayerValue > -1 && this.AnimalData.attackChance > -1) {
			if (this.levelManager.LevelData.attackPlayerValue == 100 || UnityEngine.Random.Range (0, 10000) < this.levelManager.LevelData.attackPlayerValue * this.AnimalData.attackChance) {
				this.AttackPlayer = true;
			}
		}
	}
	/// <summary>
	/// Caches the display's named children: AnimHealth with the current slider (AnimHealthFgOne)
	/// and the trailing slider (AnimHealthFgTwo), and AnimText with the part-name and value labels.
	/// The display needs all of them, because each Find result is dereferenced at once. Both groups
	/// start hidden until UpdateAnimInfo shows them after a shot.
	/// </summary>
	public void SetAnimaPlay (GameObject displayObject)
	{
		if (displayObject != null) {
			this.displayTransform = displayObject.transform;
			this.healthTransform = displayObject.transform.Find ("AnimHealth");
			this.healthObject = this.healthTransform.gameObject;
			this.textTransform = displayObject.transform.Find ("AnimText");
			this.textObject = this.textTransform.gameObject;
			this.healthSlider = this.healthTransform.FindChild ("AnimHealthFgOne").GetComponent<UISlider> ();
			this.healthTrailSlider = this.healthTransform.FindChild ("AnimHealthFgTwo").GetComponent<UISlider> ();
			this.bodyNameLabel = this.textTransform.FindChild ("AnimBodyText").GetComponent<UILabel> ();
			this.valueLabel = this.textTransform.FindChild ("AnimValue").GetComponent<UILabel> ();
			this.healthObject.SetActiveRecursively (false);
			this.textObject.SetActiveRecursively (false);
			this.displayedHealth = 1f;
		}
	}
	/// <summary>
	/// Shows the health bar and the part label for 3 seconds after the newest shot; a shot at t =
	/// 10 stays visible until t = 13. While the animal lives, killing shots are skipped; after
	/// death any shot counts, including the kill, but only the label stays, because the health bar
	/// is hidden for dead animals.
	/// </summary>
	public void UpdateAnimInfo ()
	{
		ShotInfo lastShotInfo = this.GetLastShotInfo (this.IsAlive);
		if (lastShotInfo != null && lastShotInfo.shotTime + 3f > Time.time) {
			if (this.IsAlive) {
				if (!this.healthObject.active) {
					this.healthObject.SetActiveRecursively (true);
				}
			} else if (this.healthObject.active) {
				this.healthObject.SetActiveRecursively (false);
			}
			// The bar is updated only once damage has been taken. The trailing slider falls 0.25
			// per second and is clamped to the real fraction; a drop from 1.0 to 0.5 takes 2
			// seconds to catch up.
			if (this.health != this.maxHealth && this.IsAlive) {
				float healthFraction = Mathf.Clamp01 (this.health / this.maxHealth);
				this.healthSlider.value = healthFraction;
				if (healthFraction < this.displayedHealth) {
					this.displayedHealth -= Time.deltaTime * 0.25f;
					if (this.displayedHealth < healthFraction) {
						this.displayedHealth = healthFraction;
					}
					this.healthTrailSlider.value = this.displayedHealth;
				}
			}
			if (!this.textObject.active) {
				this.textObject.SetActiveRecursively (true);
			}
			// Shows the part chosen as bodyData when the shot was recorded, not every part the ray
			// crossed.
			this.bodyNameLabel.text = lastShotInfo.bodyData.BodyName;
			this.UpdateDisplayPosition ();
		} else {
			if (this.textObject.active) {
				this.textObject.SetActiveRecursively (false);
			}
			if (this.healthObject.active) {
				this.healthObject.SetActiveRecursively (false);
			}
		}
	}
	/// <summary>
	/// Anchors the display above the animal at twice chest height. The camera's screen point is
	/// mapped to -1..1 on each axis, then scaled by the UI camera's orthographic size, with the
	/// aspect applied on x. For example, x = 960 on a 1920-pixel screen maps to 0, the UI centre.
	/// The bar scale is 6 / depth clamped to 0..1: full size at 6 units or closer, 0.5 at 12 units,
	/// and 0 behind the camera, where the depth is negative.
	/// </summary>
	public void UpdateDisplayPosition ()
	{
		Vector3 position = this.Position;
		position.y += this.float_4 * 2f;
		Camera camera = SingletonUnity<PlayerCamera>.Instance.camera;
		Vector3 screenPoint = camera.WorldToScreenPoint (position);
		float barScale = Mathf.Clamp01 (6f / screenPoint.z);
		float halfWidth = camera.pixelWidth / 2f;
		float halfHeight = camera.pixelHeight / 2f;
		Vector2 normalizedPoint = new Vector2 (screenPoint.x / halfWidth - 1f, screenPoint.y / halfHeight - 1f);
		Vector2 uiPoint = new Vector2 (normalizedPoint.x * UICamera.mainCamera.orthographicSize * UICamera.mainCamera.aspect, normalizedPoint.y * UICamera.mainCamera.orthographicSize);
		this.displayTransform.position = new Vector3 (uiPoint.x, uiPoint.y, -4f);
		this.healthTransform.localScale = Vector3.one * barScale;
	}
	/// <summary>
	/// Requires a SphereCollider on this object and an existing GameManger instance, since both are
	/// dereferenced here. The adjustors array is sized 3, the most that SetAdjustor can fill. State
	/// ids must match the numeric checks elsewhere: 3 Flee, 5 Die, 6 AttackRun, 7 Attack, 8
	/// BirdFly.
	/// </summary>
	public override void Awake ()
	{
		base.Awake ();
		this.boundCollider = base.GetComponent<SphereCollider> ();
		this.boundCollider.isTrigger = true;
		this.boundCollider.enabled = false;
		this.adjustors = new Adjustor[3];
		this.animationComponent = base.animation;
		this.stateMachine = new StateMachine<Animal> (this, 11);
		this.stateMachine.AddState (new Idle (this), 0);
		this.stateMachine.AddState (new Walk (this), 1);
		this.stateMachine.AddState (new Vigilance (this), 2);
		this.stateMachine.AddState (new Flee (this), 3);
		this.stateMachine.AddState (new global::Hit (this), 4);
		this.stateMachine.AddState (new global::Die (this), 5);
		this.stateMachine.AddState (new global::AttackRun (this), 6);
		this.stateMachine.AddState (new global::Attack (this), 7);
		this.stateMachine.AddState (new global::BirdFly (this), 8);
		this.stateMachine.AddState (new global::BirdDie (this), 9);
		this.stateMachine.AddState (new global::Stun (this), 10);
		this.spawnTime = Time.time;
		this.levelManager = SingletonDontDestoryUnity<GameManger>.Instance.LevelManager;
		this.skinnedCollisionHelpers = base.GetComponentsInChildren<SkinnedCollisionHelper> ();
	}
	public void InitBodyRender ()
	{
	}
	/// <summary>
	/// Does nothing at the low performance level. For non-deer it registers a shadow and loops
	/// Breathe_Heartbeat on animation layer 12; a higher layer takes weight before lower ones, so
	/// the breathing plays over the base-layer clips.
	/// </summary>
	public void InitView ()
	{
		if (Singleton<PerformanceManager>.Instance.GetCurrentPerFormanceLevel () == PerformanceManager.LevelType.LowLevel) {
			return;
		}
		if (SingletonUnity<ViewManager>.HasInstance && this.animalData.animalType != AnimalData.AnimalType.Deer) {
			SingletonUnity<ViewManager>.Instance.RegisterAnimalShadow (this);
		}
		if (this.animalData.animalType != AnimalData.AnimalType.Deer) {
			AnimationState animationState = base.animation ["Breathe_Heartbeat"];
			if (animationState != null) {
				animationState.wrapMode = WrapMode.Loop;
				animationState.layer = 12;
				base.animation.Play ("Breathe_Heartbeat");
			}
		}
	}
    /// <summary>
    /// Runs once after Awake. It grounds the animal and enters Idle only when no state was set yet
    /// (mCurrentId -1), so a state chosen before Start, such as by Recycle for deer, is kept.
    /// </summary>
    private void Start()
    {
        this.InitView();
        this.InitDisplay();
        this.prePosition = Vector3.zero;
        if (this.stateMachine.mCurrentId == -1)
        {
            this.InitGround();
            this.stateMachine.SetState(0);
        }
        this.isStarted = true;
    }
	/// <summary>
	/// Hides the floating display with the animal, so a pooled or disabled animal leaves no bar on
	/// screen.
	/// </summary>
	private void OnDisable ()
	{
		if (this.DisplayGameObject != null) {
			this.DisplayGameObject.SetActiveRecursively (false);
		}
	}
	/// <summary>
	/// Instantiates the AnimDisplay prefab from Resources under the first UIRoot at unit scale,
	/// then caches its parts; a UIRoot must exist when Start runs.
	/// </summary>
	public void InitDisplay ()
	{
		this.DisplayGameObject = (UnityEngine.Object.Instantiate (Resources.Load ("AnimDisplay")) as GameObject);
		GameObject uiRootObject = UIRoot.list [0].gameObject;
		this.DisplayGameObject.transform.parent = uiRootObject.transform;
		this.DisplayGameObject.transform.localScale = Vector3.one;
		if (this.DisplayGameObject != null) {
			this.SetAnimaPlay (this.DisplayGameObject);
		}
	}
	/// <summary>
	/// Enters AttackRun (id 6) only for a live animal with no recorded leg hit, before the game has
	/// ended.
	/// </summary>
	public void StartAttack ()
	{
		if (this.IsLegHit || !this.IsAlive || this.isGameEnd)
        {
			return;
		}
		this.stateMachine.SetState (6, new object[0]);
    }
	/// <summary>
	/// Dead animals are left unflagged, so IsStrikingOrGameOver stays false for them.
	/// </summary>
	public void SetGameEnd ()
	{
		if (!this.IsAlive)
        {
			return;
		}
		this.isGameEnd = true;
	}
	/// <summary>
	/// moveMode and direction are handed to the Flee state as its entry arguments, in that order.
	/// </summary>
	public void Flee (int moveMode, VectorXZ direction)
	{
		this.stateMachine.SetState (3, new object[]
		{
			moveMode,
			direction
		});
	}
	/// <summary>
	/// Enters the BirdFly state (id 8) with no arguments.
	/// </summary>
	public void Fly ()
	{
		this.stateMachine.SetState (8, new object[0]);
	}
    /// <summary>
    /// Events 0 and 2 switch hunt-mode music once per level, since MusicState is set to 1 afterwards.
    /// Music is skipped during the last-shot camera.
    /// </summary>
    public void Notify(int eventId, params object[] args)
    {
        if (eventId == 0 || eventId == 2)
        {
            if (this.levelManager.MusicState != 1f && this.levelManager.LevelData.gameMode == LevelData.GameMode.Hunt_Mode)
            {
                if (!SingletonUnity<PlayerCamera>.Instance.IsDoingLastShow())
                {
                    SingletonDontDestoryUnity<AudioManager>.Instance.PlayMusic(AudioManager.string_15, true, 1f, 0f, 0f);
                }
                this.levelManager.MusicState = 1f;
            }
        }
        // Runs for every event id, whether or not the music changed.
        this.stateMachine.Notify(eventId, args);
    }
    /// <summary>
    /// Returns true only when the enum index has a name and the Animation component holds a clip of
    /// that name.
    /// </summary>
    public bool HasAnim(AnimationType animType)
    {
        int index = (int)animType;
        if (index < this.animNames.Length)
        {
            return this.animationComponent[this.animNames[index]] != null;
        }
        return false;
    }
	/// <summary>
	/// ClampForever holds the last frame, so IsAnimDone detects the end through normalizedTime
	/// rather than the state turning off; -1 for the fade means an immediate Play.
	/// </summary>
	public AnimationState PlayAnim (AnimationType animType)
	{
        return this.PlayAnim(animType, WrapMode.ClampForever, -1f);
    }
    public AnimationState PlayAnim(AnimationType animType, WrapMode wrapMode)
    {
        return this.PlayAnim(animType, wrapMode, -1f);
    }
    public AnimationState PlayAnim(AnimationType animType, float fadeTime)
    {
        return this.PlayAnim(animType, WrapMode.ClampForever, fadeTime);
    }
	/// <summary>
	/// Finished when nothing was played, the state is disabled, or it has run one full length; a
	/// looping clip's normalizedTime keeps growing, so it counts as done after its first cycle.
	/// </summary>
	public bool IsAnimDone ()
	{
		return this.currentAnimState == null || !this.currentAnimState.enabled || this.currentAnimState.normalizedTime >= 1f;
	}
	/// <summary>
	/// Returns 0 when there is no Animation component, no name at that index, or no clip of that
	/// name; the speed is ignored.
	/// </summary>
	public float GetAnimLength (AnimationType animType)
	{
		string clipName = this.animNames [(int)animType];
		if (!(this.animationComponent == null) && !string.IsNullOrEmpty (clipName)) {
			AnimationState animationState = this.animationComponent [clipName];
			if (animationState == null) {
				return 0f;
			}
			return animationState.length;
		} else {
			return 0f;
		}
	}
	/// <summary>
	/// Real-time length at the current speed: a 2-second clip at speed 0.5 lasts 4 seconds, and at
	/// the 0.0001 speed set by StartLastShow it lasts 20000 seconds.
	/// </summary>
	public float GetAnimLength ()
	{
		if (this.currentAnimState == null) {
			return 0f;
		}
		float length = this.currentAnimState.length;
		return length / Mathf.Abs (this.currentAnimState.speed);
	}
	public void SetPlayAnimSpeed (float speed)
	{
		if (this.currentAnimState != null) {
			this.currentAnimState.speed = speed;
		}
	}
    /// <summary>
    /// fadeTime above 0 cross-fades and anything else switches at once. Speed and time are reset,
    /// so replaying the same clip starts from frame 0 and drops any synced or frozen speed. A
    /// missing clip is logged and returns null, leaving the current clip fields untouched. animType
    /// must lie inside the enum, or the name lookup throws.
    /// </summary>
    public AnimationState PlayAnim(AnimationType animType, WrapMode wrapMode, float fadeTime)
    {
        int index = (int)animType;
        string clipName = this.animNames[index];
        if (this.animationComponent == null)
        {
            return null;
        }
        AnimationState animationState = this.animationComponent[clipName];
        if (animationState != null)
        {
            if (fadeTime > 0f)
            {
                this.animationComponent.CrossFade(clipName, fadeTime);
            }
            else
            {
                this.animationComponent.Play(clipName);
            }
            animationState.wrapMode = wrapMode;
            animationState.speed = 1f;
            animationState.time = 0f;
            this.currentAnimState = animationState;
            this.currentAnimName = clipName;
            this.currentAnimType = animType;
        }
        else
        {
            Debug.LogError("no Animal animation " + this.animNames[index]);
        }
        return animationState;
    }
	/// <summary>
	/// The step-count overloads ask NavPath for a path of that many steps from currentNode and head
	/// for its last node. On failure they return false and keep the old navigation and speeds.
	/// </summary>
	public bool AnimGo (int moveMode, int steps)
	{
		VectorXZ direction = VectorXZ.zero;
		return this.AnimGo (moveMode, steps, direction);
	}
	public bool AnimGo (int region, int moveMode, int steps)
	{
		VectorXZ direction = VectorXZ.zero;
		return this.AnimGo (region, moveMode, steps, direction);
	}
	/// <summary>
	/// Passes the region through to NavPath; unlike the overload below, it fails silently.
	/// </summary>
	public bool AnimGo (int region, int moveMode, int steps, VectorXZ direction)
	{
		Node[] path = NavPath.GetPath (region, this.currentNode, steps);
		if (path == null) {
			return false;
		}
		this.SettingMovePar (moveMode, new NodeNavigation (this, path, path [path.Length - 1], direction));
		return true;
	}
	public bool AnimGo (int moveMode, int steps, VectorXZ direction)
	{
		Node[] path = NavPath.GetPath (this.currentNode, steps);
		if (path == null) {
			Debug.LogError ("No Path!!!!!!!");
			return false;
		}
		this.SettingMovePar (moveMode, new NodeNavigation (this, path, path [path.Length - 1], direction));
		return true;
	}
	/// <summary>
	/// The target-node overloads plan a path to the given node and keep that node as the navigation
	/// target; a missing path only logs a warning.
	/// </summary>
	public bool AnimGo (int moveMode, Node target)
	{
		VectorXZ direction = VectorXZ.zero;
		return this.AnimGo (moveMode, target, direction);
	}
	public bool AnimGo (int region, int moveMode, Node target)
	{
		VectorXZ direction = VectorXZ.zero;
		return this.AnimGo (region, moveMode, target, direction);
	}
	public bool AnimGo (int region, int moveMode, Node target, VectorXZ direction)
	{
		Node[] path = NavPath.GetPath (region, this.currentNode, target);
		if (path == null) {
			Debug.LogWarning (" Set Node No Path!!!!!!!");
			return false;
		}
		this.SettingMovePar (moveMode, new NodeNavigation (this, path, target, direction));
		return true;
	}
	public bool AnimGo (int moveMode, Node target, VectorXZ direction)
	{
		Node[] path = NavPath.GetPath (this.currentNode, target);
		if (path == null) {
			Debug.LogWarning (" level Node No Path!!!!!!!");
			return false;
		}
		this.SettingMovePar (moveMode, new NodeNavigation (this, path, target, direction));
		return true;
	}
	/// <summary>
	/// Clears all three slots, so CalcuDirection then follows the navigation alone.
	/// </summary>
	public void SetAdjustorNull ()
	{
		for (int i = 0; i < this.adjustors.Length; i++) {
			this.adjustors [i] = null;
		}
	}
	/// <summary>
	/// Copies entries by index: newAdjustors may hold at most three entries, the size set in Awake,
	/// and slots past its length keep their old values.
	/// </summary>
	public void SetAdjustor (Adjustor[] newAdjustors)
	{
		for (int i = 0; i < newAdjustors.Length; i++) {
			this.adjustors [i] = newAdjustors [i];
		}
	}
	/// <summary>
	/// Installs the navigation and loads the speed profile for moveMode. Mode 0 is a run with the
	/// top speed jittered ±10%: a maxSpeedRun of 10 gives 9 to 11. Mode 1 is a walk without jitter.
	/// Any other value is a slowed run at 0.6 of the run values with ±5% jitter (5.7 to 6.3 for the
	/// same 10), starting at 0.36 × minSpeedRun because the 0.6 factor is applied twice.
	/// AnimBaseSpeed equals MaxSpeed, so a synced clip plays at rate 1 at top speed.
	/// </summary>
	public void SettingMovePar (int moveMode, Navigation newNavigation)
	{
		this.navigation = newNavigation;
		if (moveMode == 0) {
			this.MaxSpeed = this.animalData.maxSpeedRun * UnityEngine.Random.Range (0.9f, 1.1f);
			this.MinSpeed = this.animalData.minSpeedRun;
			this.CurrentSpeed = this.MinSpeed;
			this.Acceleration = this.animalData.accSpeedRun;
			this.Deceleration = this.animalData.deccSpeedRun;
			this.TurnAcceleration = this.animalData.turnAccRun;
			this.AnimBaseSpeed = this.MaxSpeed;
		} else if (moveMode == 1) {
			this.MaxSpeed = this.animalData.maxSpeedWalk;
			this.MinSpeed = this.animalData.minSpeedWalk;
			this.CurrentSpeed = this.MinSpeed;
			this.Acceleration = this.animalData.accSpeedWalk;
			this.Deceleration = this.animalData.deccSpeedWalk;
			this.TurnAcceleration = this.animalData.turnAccWalk;
			this.AnimBaseSpeed = this.MaxSpeed;
		} else {
			this.MaxSpeed = this.animalData.maxSpeedRun * UnityEngine.Random.Range (0.95f, 1.05f) * 0.6f;
			this.MinSpeed = this.animalData.minSpeedRun * 0.6f;
			this.CurrentSpeed = this.MinSpeed * 0.6f;
			this.Acceleration = this.animalData.accSpeedRun * 0.6f;
			this.Deceleration = this.animalData.deccSpeedRun * 0.6f;
			this.TurnAcceleration = this.animalData.turnAccRun * 0.6f;
			this.AnimBaseSpeed = this.MaxSpeed;
		}
		this.isMoveStopped = false;
	}
	/// <summary>
	/// Same speed profiles as the overload above, but the current navigation is kept.
	/// </summary>
	public void SettingMovePar (int moveMode)
	{
		if (moveMode == 0) {
			this.MaxSpeed = this.animalData.maxSpeedRun * UnityEngine.Random.Range (0.9f, 1.1f);
			this.MinSpeed = this.animalData.minSpeedRun;
			this.CurrentSpeed = this.MinSpeed;
			this.Acceleration = this.animalData.accSpeedRun;
			this.Deceleration = this.animalData.deccSpeedRun;
			this.TurnAcceleration = this.animalData.turnAccRun;
			this.AnimBaseSpeed = this.MaxSpeed;
		} else if (moveMode == 1) {
			this.MaxSpeed = this.animalData.maxSpeedWalk;
			this.MinSpeed = this.animalData.minSpeedWalk;
			this.CurrentSpeed = this.MinSpeed;
			this.Acceleration = this.animalData.accSpeedWalk;
			this.Deceleration = this.animalData.deccSpeedWalk;
			this.TurnAcceleration = this.animalData.turnAccWalk;
			this.AnimBaseSpeed = this.MaxSpeed;
		} else {
			this.MaxSpeed = this.animalData.maxSpeedRun * UnityEngine.Random.Range (0.95f, 1.05f) * 0.6f;
			this.MinSpeed = this.animalData.minSpeedRun * 0.6f;
			this.CurrentSpeed = this.MinSpeed * 0.6f;
			this.Acceleration = this.animalData.accSpeedRun * 0.6f;
			this.Deceleration = this.animalData.deccSpeedRun * 0.6f;
			this.TurnAcceleration = this.animalData.turnAccRun * 0.6f;
			this.AnimBaseSpeed = this.MaxSpeed;
		}
		this.isMoveStopped = false;
	}
	/// <summary>
	/// Adds each non-null adjustor's offset to the navigation's direction and shortens the sum only
	/// when it is longer than 1. For example, (1,0) + (0,1) has length 1.41 and becomes about
	/// (0.71, 0.71), while (0.5, 0) is kept as is. navigation must be set before movement resumes.
	/// </summary>
	private VectorXZ CalcuDirection ()
	{
		VectorXZ direction = this.navigation.CalculateDirection (this);
		for (int i = 0; i < this.adjustors.Length; i++)
        {
            if (this.adjustors[i] != null)
            {
				direction += this.adjustors [i].CalculateDirection (this);
			}
		}
		if (direction.magnitude > 1f)
        {
			direction.Normalize ();
		}
		return direction;
	}
	/// <summary>
	/// Moves current speed toward the target, accelerating with Acceleration and decelerating with the
	/// given rate, without overshooting.
	/// </summary>
	private void UpdateSpeed (float targetSpeed, float decelerationRate)
	{
		// Example: Acceleration 4 at a frame time of 0.02 adds 0.08 per frame until the target is
		// reached exactly.
		if (targetSpeed > this.CurrentSpeed) {
			this.CurrentSpeed += this.Acceleration * Time.deltaTime;
			if (this.CurrentSpeed > targetSpeed) {
				this.CurrentSpeed = targetSpeed;
			}
		} else {
			this.CurrentSpeed -= decelerationRate * Time.deltaTime;
			if (this.CurrentSpeed < targetSpeed) {
				this.CurrentSpeed = targetSpeed;
			}
		}
	}
	/// <summary>
	/// Returns true when the turn should brake. If the turn speed points toward the remaining
	/// angle, the stopping angle ω²/(2α) is compared with what is left: at α = 90 °/s² and 10°
	/// left, 50 °/s gives 2500 &gt; 1800, so it brakes. forceBrake has an effect only in that case.
	/// Turning away from the target returns false, and a remaining angle of exactly 0 returns true.
	/// </summary>
	private bool IsNeedChangeTurnAcc (float remainingAngle, float angularSpeed, float angularAcceleration, bool forceBrake)
	{
		if (remainingAngle > 0f) {
			if (angularSpeed > 0f) {
				if (angularSpeed * angularSpeed > 2f * angularAcceleration * remainingAngle || forceBrake) {
					return true;
				}
				return false;
			}
		} else if (remainingAngle < 0f) {
			if (angularSpeed < 0f) {
				if (angularSpeed * angularSpeed > 2f * angularAcceleration * -remainingAngle || forceBrake) {
					return true;
				}
				return false;
			}
		} else {
			return true;
		}
		return false;
	}
	public void StopAnimalDebugAuto ()
	{
	}
	/// <summary>
	/// Freezes movement and the current clip for duration seconds, then restores the previous stop
	/// flag and the saved clip speed.
	/// </summary>
	private IEnumerator Stop1 (float duration)
	{
		bool wasStopped = this.IsMoveStopped;
		this.IsMoveStopped = true;
		float savedSpeed = 0f;
		if (this.CurrentAnimState != null) {
			savedSpeed = this.CurrentAnimState.speed;
			this.CurrentAnimState.speed = 0f;
		}
		yield return new WaitForSeconds(duration);
		this.IsMoveStopped = wasStopped;
		if (this.CurrentAnimState != null) {
			this.CurrentAnimState.speed = savedSpeed;
		}
        yield break;
	}
	/// <summary>
	/// Accelerates the turn toward targetHeading and brakes at 0.9 of the rate once
	/// IsNeedChangeTurnAcc says the turn would overshoot; the negative branch mirrors the signs.
	/// After the step, if MathUtil.RotationDir no longer gives the same sign as before, the target
	/// was passed or reached, so the heading snaps to it and the turn speed stops.
	/// </summary>
	private void AnimTurn (float currentHeading, float targetHeading, bool forceBrake)
	{
		float angleToTarget = MathUtil.WrapDegrees (targetHeading - currentHeading);
		// The constant is the smallest positive float, so only an exactly zero angle stops the
		// turn here.
		if (Mathf.Abs (angleToTarget) < 1.401298E-45f) {
			this.TurnSpeed = 0f;
		} else if (angleToTarget > 0f) {
			if (this.IsNeedChangeTurnAcc (angleToTarget, this.TurnSpeed, this.TurnAcceleration, forceBrake)) {
				this.TurnSpeed -= this.TurnAcceleration * Time.deltaTime * 0.9f;
			} else {
				this.TurnSpeed += this.TurnAcceleration * Time.deltaTime;
			}
		} else if (!this.IsNeedChangeTurnAcc (angleToTarget, this.TurnSpeed, this.TurnAcceleration, forceBrake)) {
			this.TurnSpeed -= this.TurnAcceleration * Time.deltaTime;
		} else {
			this.TurnSpeed += this.TurnAcceleration * Time.deltaTime * 0.9f;
		}
		float initialRotationDir = MathUtil.RotationDir (currentHeading, targetHeading);
		currentHeading += this.TurnSpeed * Time.deltaTime;
		if (MathUtil.RotationDir (currentHeading, targetHeading) * initialRotationDir <= 0f) {
			currentHeading = targetHeading;
			this.TurnSpeed = 0f;
		}
		this.Heading = currentHeading;
	}
	/// <summary>
	/// Fills hitResults with the body regions the ray crosses, with at most one entry per region name.
	/// Deer skip mesh testing and always report "Body", added to whatever hitResults already holds
	/// rather than replacing it.
	/// </summary>
	public bool DoMoreDetect (Ray ray, ref List<HitResult> hitResults)
	{
		int helperCount = this.skinnedCollisionHelpers.Length;
		List<SkinnedCollisionHelper.HitInfo> meshHits = new List<SkinnedCollisionHelper.HitInfo> ();
		if (this.AnimalData.animalType == AnimalData.AnimalType.Deer) {
			Animal.HitResult hitResult = new Animal.HitResult ();
			hitResult.partName = "Body";
			this.AddUniqList (hitResults, hitResult);
			return true;
		}
		// Non-deer animals clear the caller's list before filling it.
		hitResults.Clear ();
		for (int i = 0; i < helperCount; i++) {
			SkinnedCollisionHelper skinnedCollisionHelper = this.skinnedCollisionHelpers [i];
			meshHits.Clear ();
			// Each mesh hit is named by the region at its texture coordinate; when regions repeat,
			// the first helper and first hit in order keep the entry.
			if (skinnedCollisionHelper.RayCast (ray, ref meshHits)) {
				int count = meshHits.Count;
				for (int j = 0; j < count; j++) {
					Animal.HitResult regionResult = new Animal.HitResult ();
					string regionName = skinnedCollisionHelper.FindRegionByTextureCoordinate (meshHits [j].textureCoord);
					regionResult.hitInfo = meshHits [j];
					regionResult.partName = regionName;
					this.AddUniqList (hitResults, regionResult);
				}
			}
		}
		// The antler colliders are a fallback used only when no mesh region was hit; the first
		// collider the ray meets supplies a single entry's distance and point.
		if (hitResults.Count == 0 && this.antlerColliderArray != null) {
			RaycastHit raycastHit = default(RaycastHit);
			bool hitAntler = false;
			for (int k = 0; k < this.antlerColliderArray.Length; k++) {
				if (this.antlerColliderArray [k].Raycast (ray, out raycastHit, float.MaxValue)) {
					hitAntler = true;
					break;
				}
			}
			if (hitAntler) {
				Animal.HitResult antlerResult = new Animal.HitResult ();
				antlerResult.partName = "Anlter";
				SkinnedCollisionHelper.HitInfo hitInfo = new SkinnedCollisionHelper.HitInfo ();
				hitInfo.distance = raycastHit.distance;
				hitInfo.point = raycastHit.point;
				antlerResult.hitInfo = hitInfo;
				this.AddUniqList (hitResults, antlerResult);
			}
		}
		return hitResults.Count != 0;
	}
	/// <summary>
	/// Compares part names linearly and keeps the first entry for a name; a later duplicate is
	/// dropped.
	/// </summary>
	private void AddUniqList (List<HitResult> hitResults, HitResult hitResult)
	{
		int i = 0;
		int count = hitResults.Count;
		for (i = 0; i < count; i++) {
			if (hitResults [i].partName.Equals (hitResult.partName)) {
				break;
			}
		}
		if (i == count) {
			hitResults.Add (hitResult);
		}
	}
	/// <summary>
	/// Example: CurrentSpeed 3 with AnimBaseSpeed 6 plays the clip at half speed.
	/// </summary>
	private void UpdateAnimSpeed ()
	{
		if (this.SyncAnimSpeed) {
			float speedRatio = this.CurrentSpeed / this.AnimBaseSpeed;
			this.SetPlayAnimSpeed (speedRatio);
		}
	}
	/// <summary>
	/// Nearly freezes the current clip and, through isStartLastShow, stops UpdateAnimPositon from
	/// moving the animal until EndLastShow.
	/// </summary>
	public void StartLastShow ()
	{
		this.savedAnimSpeed = -1f;
		if (this.CurrentAnimState != null) {
			this.savedAnimSpeed = this.CurrentAnimState.speed;
		}
		this.isStartLastShow = true;
		this.SetPlayAnimSpeed (0.0001f);
	}
	/// <summary>
	/// Restores the saved speed only when a clip was playing at StartLastShow, which is marked by a
	/// non-negative saved value.
	/// </summary>
	public void EndLastShow ()
	{
		this.isStartLastShow = false;
		if (this.CurrentAnimState != null && this.savedAnimSpeed >= 0f) {
			this.CurrentAnimState.speed = this.savedAnimSpeed;
		}
	}
	/// <summary>
	/// Per-frame movement: steer toward the combined direction, move the speed toward MaxSpeed (or
	/// 0 while braking), step along the current facing, then sync the clip speed, snap to the
	/// ground and sample velocity. Grounding follows the flat XZ step, because the step leaves the
	/// height unchanged.
	/// </summary>
	private void UpdateAnimPositon ()
	{
		if (this.IsMoveStopped || this.isStartLastShow) {
			return;
		}
		VectorXZ direction = this.CalcuDirection ();
		float targetHeading = MathUtil.Heading (direction);
		this.AnimTurn (this.Heading, targetHeading, this.IsBraking);
		float targetSpeed;
		if (this.IsBraking) {
			targetSpeed = 0f;
		} else {
			targetSpeed = this.MaxSpeed;
		}
		this.UpdateSpeed (targetSpeed, this.Deceleration);
		// The step follows the facing after this frame's turn, not the desired direction, so the
		// path curves while the animal turns.
		VectorXZ step = this.ForwardXZ * this.CurrentSpeed * Time.deltaTime;
		this.Position += step.toVector3 (0f);
		this.UpdateAnimSpeed ();
		this.UpdateGround ();
		this.UpdateSpeed ();
	}
    /// <summary>
    /// Velocity is the horizontal displacement over the frame time: 0.1 units in 0.02 s gives 5
    /// units per second. With no previous sample it measures from the current position, giving
    /// zero.
    /// </summary>
    void UpdateSpeed()
    {

        Vector3 previousPosition;
        if (this.prePosition == Vector3.zero)
        {

            previousPosition = this.Position;
        }
        else
        {
            previousPosition = this.prePosition;
        }

        Vector3 newVelocity = (this.Position - previousPosition) / Time.deltaTime;
        newVelocity.y = 0f;
        this.velocity = newVelocity;
        this.prePosition = this.Position;
    }
	/// <summary>
	/// Casts straight down from height 50 above the XZ point for 200 units, so only ground between
	/// y = 50 and y = -150 on the layers in layerMask is found.
	/// </summary>
	public static bool GetGroundPointInfo (VectorXZ position, int layerMask, out RaycastHit groundHit)
	{
		Ray ray = new Ray (position.toVector3 (50f), Vector3.down);
		return Physics.Raycast (ray, out groundHit, 200f, layerMask);
	}
	/// <summary>
	/// Snaps the animal onto the ground under its XZ position and tilts it to the slope; with no
	/// ground hit, position and tilt are left unchanged. Removing the normal's component along
	/// transform.right keeps only the slope in the forward and up plane. The branch on the dot
	/// product picks the sign of the pitch from whether that normal leans along or against the
	/// heading.
	/// </summary>
	public void InitGround ()
    {
		RaycastHit raycastHit;
		if (!Animal.GetGroundPointInfo (this.Position, 2048, out raycastHit))
        {
			return;
		}
		this.Position = raycastHit.point;
        float headingDegrees = MathUtil.WrapDegrees(base.transform.eulerAngles.y);
        Vector3 headingDir = MathUtil.HeadingToVector3(headingDegrees);
        Vector3 slopeNormal = (raycastHit.normal - Vector3.Project(raycastHit.normal, base.transform.right)).normalized;
        float normalPitch = MathUtil.Pitch(slopeNormal);
        float slopePitch;
        if (Vector3.Dot(headingDir, slopeNormal) > 0f)
        {
            slopePitch = 90f - normalPitch;
        }
        else
        {
            slopePitch = normalPitch - 90f;
        }
        // The first grounding after a reset takes the slope directly; later ones ease toward it
        // through SmoothDamp with a 0.1-second smoothing time.
        if (this.groundPitch == float.MaxValue)
        {
            this.groundPitch = slopePitch;
        }
        else
        {
            this.groundPitch = Mathf.SmoothDamp(this.groundPitch, slopePitch, ref this.pitchVelocity, 0.1f);
        }
        Vector3 localEulerAngles = base.transform.localEulerAngles;
        localEulerAngles.x = this.groundPitch;
        base.transform.localEulerAngles = localEulerAngles;
    }
    /// <summary>
    /// Same grounding as InitGround, run each moving frame from UpdateAnimPositon; once groundPitch
    /// is set, the tilt eases toward each new slope instead of jumping.
    /// </summary>
    public void UpdateGround()
    {
        RaycastHit raycastHit;
        if (!Animal.GetGroundPointInfo(this.Position, 2048, out raycastHit))
        {
            return;
        }
        this.Position = raycastHit.point;
        float headingDegrees = MathUtil.WrapDegrees(base.transform.eulerAngles.y);
        Vector3 headingDir = MathUtil.HeadingToVector3(headingDegrees);
        Vector3 slopeNormal = (raycastHit.normal - Vector3.Project(raycastHit.normal, base.transform.right)).normalized;
        float normalPitch = MathUtil.Pitch(slopeNormal);
        float slopePitch;
        if (Vector3.Dot(headingDir, slopeNormal) > 0f)
        {
            slopePitch = 90f - normalPitch;
        }
        else
        {
            slopePitch = normalPitch - 90f;
        }
        if (this.groundPitch == float.MaxValue)
        {
            this.groundPitch = slopePitch;
        }
        else
        {
            this.groundPitch = Mathf.SmoothDamp(this.groundPitch, slopePitch, ref this.pitchVelocity, 0.1f);
        }
        Vector3 localEulerAngles = base.transform.localEulerAngles;
        localEulerAngles.x = this.groundPitch;
        base.transform.localEulerAngles = localEulerAngles;
    }
	/// <summary>
	/// Allows one attacker at a time, and only the nearest willing one. It returns false if any
	/// other animal is already running at or attacking the player (or has the game-end flag), or if
	/// a closer, live animal is flagged AttackPlayer. For example, an attacker 20 units away is
	/// refused while a flagged live animal stands 10 units away. Squared distances keep the same
	/// ordering without square roots.
	/// </summary>
	public static bool isCanStartAttack (Animal attacker)
    {
		Vector3 position = SingletonUnity<PlayerCamera>.Instance.transform.position;
		float attackerSqrDistance = (position - attacker.Position).sqrMagnitude;
		List<Animal> animals = ListedUnity<Animal>.Instances;
		for (int i = 0; i < animals.Count; i++)
        {
			Animal animal = animals[i];
            if (attacker != animal)
            {
                if (animal.IsAttackingOrGameOver)
                {
                    return false;
                }
                float sqrMagnitude = (position - animal.Position).sqrMagnitude;
				if (attackerSqrDistance > sqrMagnitude && animal.AttackPlayer && animal.IsAlive)
                {
					return false;
				}
			}
		}
		return true;
	}
	/// <summary>
	/// The display refreshes first, then the state logic may change speeds, navigation or stop
	/// flags, and movement applies them in the same frame.
	/// </summary>
	private void Update ()
	{
		this.UpdateAnimInfo ();
		this.stateMachine.Update ();
		this.UpdateAnimPositon ();
	}
	/// <summary>
	/// Applies to every listed Animal, writing only to colliders whose enabled flag differs.
	/// </summary>
	public static void SettingBoundEnable (bool enable)
	{
		List<Animal> animals = ListedUnity<Animal>.Instances;
		int i = 0;
		int count = animals.Count;
		while (i < count) {
			if (animals [i].BoundCollider != null && animals [i].BoundCollider.enabled != enable) {
				animals [i].BoundCollider.enabled = enable;
			}
			i++;
		}
	}
	/// <summary>
	/// Searches newest first. When skipKillingShots is true, killing shots are skipped.
	/// </summary>
	public Animal.ShotInfo GetLastShotInfo (bool skipKillingShots)
	{
		// Returns null when the list is empty, or when every shot is a kill and kills are skipped.
		for (int i = this.shotInfoList.Count - 1; i > -1; i--) {
			if (!skipKillingShots || !this.shotInfoList [i].isKill) {
				return this.shotInfoList [i];
			}
		}
		return null;
	}
	/// <summary>
	/// Maps organ parts onto a visible body part for non-infrared views: empty becomes Body, names
	/// containing Brain become Head, and names containing Heart become Body. Any other name,
	/// including one containing Lung, is looked up as it is.
	/// </summary>
	public BodyData GetOrganBodyData (string partName)
	{
		string bodyName;
		if (string.IsNullOrEmpty (partName)) {
			bodyName = "Body";
		} else if (partName.Contains("Brain")) {
			bodyName = "Head";
		} else if (partName.Contains("Heart")) {
			bodyName = "Body";
		} else {
			bodyName = partName;
		}
		return DataManager.GetBodyData (bodyName);
	}
	/// <summary>
	/// organName is not read; the result is always the data for Body.
	/// </summary>
	public BodyData GetTargetBodyData (string organName)
	{
		string bodyName = "Body";
		return DataManager.GetBodyData (bodyName);
	}
	/// <summary>
	/// Returns true when part newPart should replace currentPart as the reported part. The order
	/// is brain over body parts, then heart and lung over each other's rivals, and body, neck and
	/// head over leg, tail and antler.
	/// </summary>
	public bool isContainsBodyData (BodyData currentPart, BodyData newPart)
	{
		if (newPart.BodyName.Contains ("Brain")) {
			return !currentPart.BodyName.Contains("Heart") && !currentPart.BodyName.Contains("Lung");
		}
		if (newPart.BodyName.Contains ("Heart")) {
			return !currentPart.BodyName.Contains("Head") && !currentPart.BodyName.Contains("Brain") && !currentPart.BodyName.Contains("Lung");
		}
		if (newPart.BodyName.Contains ("Lung")) {
			return !currentPart.BodyName.Contains("Head") && !currentPart.BodyName.Contains("Brain") && !currentPart.BodyName.Contains("Heart");
		}
		return (newPart.BodyName.Contains ("Body") || newPart.BodyName.Contains ("Neck") || newPart.BodyName.Contains ("Head")) && (currentPart.BodyName.Contains ("Leg") || currentPart.BodyName.Contains ("Tail") || currentPart.BodyName.Contains ("Antler"));
	}
	/// <summary>
	/// Picks the hit point nearest the camera among parts whose names contain Body, Neck or Head.
	/// If there are none, it picks among parts that are not Heart, Lung or Brain, and it returns
	/// Vector3.zero when nothing qualifies. For example, a Neck hit 5 units away wins over a Body
	/// hit 8 units away.
	/// </summary>
	public static Vector3 GetShowBloodHitPoint (List<Animal.HitResult> hitResults)
	{
		Vector3 result = Vector3.zero;
		float bestSqrDistance = float.MaxValue;
		Vector3 cameraPosition = SingletonUnity<PlayerCamera>.Instance.Position;
		int i = 0;
		List<Animal.HitResult> candidates = new List<Animal.HitResult> ();
		for (i = 0; i < hitResults.Count; i++) {
			if (Animal.isUseBodyPart (hitResults [i].partName)) {
				candidates.Add (hitResults [i]);
			}
		}
		if (candidates.Count == 0) {
			candidates = hitResults;
			for (i = 0; i < candidates.Count; i++) {
				if (Animal.isUseBodyPart1 (candidates [i].partName)) {
					float sqrDistance = Vector3.SqrMagnitude (cameraPosition - candidates [i].hitInfo.point);
					if (sqrDistance < bestSqrDistance) {
						bestSqrDistance = sqrDistance;
						result = candidates [i].hitInfo.point;
					}
				}
			}
		} else {
			for (i = 0; i < candidates.Count; i++) {
				float sqrDistance = Vector3.SqrMagnitude (cameraPosition - candidates [i].hitInfo.point);
				if (sqrDistance < bestSqrDistance) {
					bestSqrDistance = sqrDistance;
					result = candidates [i].hitInfo.point;
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Substring checks, so any part name that contains these words also matches.
	/// </summary>
	public static bool isUseBodyPart (string partName)
	{
		return partName.Contains ("Body") || partName.Contains ("Neck") || partName.Contains ("Head");
	}
	public static bool isUseBodyPart1 (string partName)
	{
		return !partName.Contains ("Heart") && !partName.Contains ("Lung") && !partName.Contains ("Brain");
	}
	/// <summary>
	/// Records a forced kill with no hit parts: hitResults stays null, so readers of the last shot must
	/// accept a null hit list.
	/// </summary>
	public void NotifyHit ()
	{
		// Does nothing for an animal already at zero health; it sets health to 0 but leaves
		// isAlive alone for SpecialProcessingHit. The score is KillValue with no part multiplier,
		// and ViewManager must exist.
		if (this.health <= 0f) {
			return;
		}
		Animal.ShotInfo shotInfo = new Animal.ShotInfo ();
		shotInfo.shotTime = Time.time;
		shotInfo.damage = 0f;
		shotInfo.isInfrared = (SingletonUnity<ViewManager>.Instance.ViewMode == InfraredManager.ViewMode.Infrared);
		shotInfo.hitResults = null;
		shotInfo.bodyData = DataManager.GetBodyData ("Body");
		this.health = 0f;
		shotInfo.score = this.AnimalData.KillValue;
		shotInfo.isKill = true;
		this.shotInfoList.Add (shotInfo);
	}
	/// <summary>
	/// Same forced kill as NotifyHit(), but the body data comes from GetTargetBodyData, which
	/// yields Body.
	/// </summary>
	public void NotifyNearKill ()
	{
		if (this.health <= 0f) {
			return;
		}
		Animal.ShotInfo shotInfo = new Animal.ShotInfo ();
		shotInfo.shotTime = Time.time;
		shotInfo.damage = 0f;
		shotInfo.isInfrared = (SingletonUnity<ViewManager>.Instance.ViewMode == InfraredManager.ViewMode.Infrared);
		shotInfo.hitResults = null;
		shotInfo.bodyData = this.GetTargetBodyData (this.levelManager.LevelData.organName);
		this.health = 0f;
		shotInfo.score = this.AnimalData.KillValue;
		shotInfo.isKill = true;
		this.shotInfoList.Add (shotInfo);
	}
	/// <summary>
	/// Second phase after a forced kill: the lastShot argument is not read and onAnimalHit always
	/// receives false. A shot must already be recorded, since the last ShotInfo is dereferenced.
	/// Deer get hit event 1 with argument 0, and other types switch to Die (id 5) before the killed
	/// event fires.
	/// </summary>
	public void SpecialProcessingHit (bool lastShot)
	{
		if (!this.isAlive) {
			return;
		}
		Messager.onAnimalHit (this, this.GetLastShotInfo (false).hitResults, false);
		if (this.isAlive) {
			this.isAlive = false;
			this.deathTime = Time.time;
			if (this.animalData.animalType == AnimalData.AnimalType.Deer) {
				this.stateMachine.Notify (1, new object[]
				{
					0
				});
			} else {
				this.stateMachine.SetState (5, new object[0]);
			}
			Messager.onAnimalKilled (this);
			this.SetAnimalInfraredMode ();
		}
	}
	/// <summary>
	/// The coroutine ends without destroying if Recycle calls StopAllCoroutines or the object is
	/// deactivated before the delay passes.
	/// </summary>
	public void RecyleNearKillAnimal (float delay)
	{
		base.StartCoroutine (WaitRecyleNearKillAnimal (delay));
	}
	IEnumerator WaitRecyleNearKillAnimal(float delay)
	{
		yield return new WaitForSeconds(delay);
		Singleton <AnimalFactroy>.Instance.DestroyAnimal (this, false);
		yield break;
    }
    /// <summary>
    /// Builds one ShotInfo from every part the shot crossed. At least one part must have body data,
    /// since the chosen part's multiplier is read afterwards.
    /// </summary>
    public void NotifyHit(Weapon.WeaponShotInfo weaponShot, List<Animal> hitAnimals, ref bool lastShot)
    {
        if (this.health <= 0f)
        {
            return;
        }
        Animal.ShotInfo shotInfo = new Animal.ShotInfo();
        shotInfo.shotTime = Time.time;
        shotInfo.damage = 0f;
        shotInfo.isInfrared = (SingletonUnity<ViewManager>.Instance.ViewMode == InfraredManager.ViewMode.Infrared);
        List<Animal.HitResult> hitResults = weaponShot.hitResults;
        string partName;
        BodyData bodyData = null;
        BodyData targetBodyData = null;
        bool goalPartFound = false;
        // The damage is the largest weapon damage × DamgeMultiple among the parts, not the sum: 50
        // damage over Body ×1 and Heart ×3 deals 150.
        for (int i = 0; i < hitResults.Count; i++)
        {
            partName = hitResults[i].partName;
            bodyData = DataManager.GetBodyData(partName);
            if (bodyData != null)
            {
                // Outside infrared view, parts usable only in infrared are remapped through
                // GetOrganBodyData, and the name is rewritten in weaponShot's own list.
                if (!shotInfo.isInfrared && bodyData.isUseInfrared == 1)
                {
                    bodyData = this.GetOrganBodyData(bodyData.BodyName);
                    hitResults[i].partName = bodyData.BodyName;
                }
                float partDamage = weaponShot.damage * bodyData.DamgeMultiple;
                if (partDamage > shotInfo.damage)
                {
                    shotInfo.damage = partDamage;
                }
                // Until a level goal part appears, the reported part is the latest one seen; the
                // first goal part then locks in, and later parts replace it only when
                // isContainsBodyData ranks them higher.
                if (this.levelManager.IsShotGoalPart(bodyData.BodyName) && !goalPartFound)
                {
                    targetBodyData = bodyData;
                    goalPartFound = true;
                }
                else if (!goalPartFound)
                {
                    targetBodyData = bodyData;
                }
                else if (this.isContainsBodyData(targetBodyData, bodyData))
                {
                    targetBodyData = bodyData;
                }
            }
        }
        // Keeps a reference to the weapon's list, including any rewritten names, rather than a
        // copy.
        shotInfo.hitResults = hitResults;
        shotInfo.bodyData = targetBodyData;
        this.health -= shotInfo.damage;
        // Example: KillValue 100 and a part multiplier of 2 score 200; a kill adds KillValue again
        // for 300.
        shotInfo.score = this.AnimalData.KillValue * targetBodyData.DamgeMultiple;
        // Deer count as killed by any hit, whatever the remaining health.
        if (this.health <= 0f || this.animalData.animalType == AnimalData.AnimalType.Deer)
        {
            shotInfo.isKill = true;
            // Only a killing shot may start the last-shot camera; lastShot reports whether it did.
            lastShot = this.isLastShot(hitAnimals, shotInfo);
            this.health = 0f;
            shotInfo.score += this.AnimalData.KillValue;
        }
        else
        {
            shotInfo.isKill = false;
            lastShot = false;
        }
        this.shotInfoList.Add(shotInfo);
    }
	/// <summary>
	/// Second phase after NotifyHit(weaponShot, …) has recorded the shot, which must exist. A deer
	/// dies outright and is told through event 1. Another animal at zero health fires the killed
	/// event before entering Die (id 5). A surviving animal gets hit event 1 with argument 0 only
	/// while neither the TRUCK nor the SHOT helper state is on. The sound plays for every animal
	/// still alive on entry.
	/// </summary>
	public void ProcessingHit (bool lastShot)
	{
		if (!this.isAlive) {
			return;
		}
		Messager.onAnimalHit (this, this.GetLastShotInfo (false).hitResults, lastShot);
		if (this.animalData.animalType == AnimalData.AnimalType.Deer) {
			if (this.isAlive) {
				this.health = 0f;
				this.isAlive = false;
				this.deathTime = Time.time;
				this.stateMachine.Notify (1, new object[]
				{
					0
				});
				Messager.onAnimalKilled (this);
			}
		} else if (this.health <= 0f && this.isAlive) {
			this.isAlive = false;
			this.deathTime = Time.time;
			Messager.onAnimalKilled (this);
			this.stateMachine.SetState (5, new object[0]);
			this.SetAnimalInfraredMode ();
		} else if (this.isAlive && this.health > 0f && !SingletonUnity<GameHelperManager>.Instance.GetHelperState (GameHelperManager.HelpState.TRUCK_STATE) && !SingletonUnity<GameHelperManager>.Instance.GetHelperState (GameHelperManager.HelpState.SHOT_STATE)) {
			this.stateMachine.Notify (1, new object[]
			{
				0
			});
		}
		SingletonDontDestoryUnity<AudioManager>.Instance.PlaySound (AudioManager.string_24);
	}
	/// <summary>
	/// Does nothing when this object has no InfraredManager.
	/// </summary>
	public void SetAnimalInfraredMode ()
	{
		if (this.infraredManager == null) {
			this.infraredManager = base.GetComponent<InfraredManager> ();
		}
		if (this.infraredManager != null) {
			this.infraredManager.SetAnimalDie ();
		}
	}
	/// <summary>
	/// Returns false when there is no player camera or a last-shot show is already running;
	/// otherwise it starts the show only if the level manager asks for it.
	/// </summary>
	private bool isLastShot (List<Animal> hitAnimals, Animal.ShotInfo shotInfo)
	{
		if (!SingletonUnity<PlayerCamera>.HasInstance || SingletonUnity<PlayerCamera>.Instance.IsDoingLastShow ()) {
			return false;
		}
		if (this.isNeedStartLastCamera (shotInfo)) {
			SingletonUnity<PlayerCamera>.Instance.StartLastShow (this, hitAnimals, shotInfo);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Wraps the shot as a kill for LevelManager, which decides.
	/// </summary>
	private bool isNeedStartLastCamera (Animal.ShotInfo shotInfo)
	{
		LevelManager.AllShotInfo allShotInfo = new LevelManager.AllShotInfo ();
		allShotInfo.animalData = this.AnimalData;
		allShotInfo.isKill = true;
		allShotInfo.shotInfo = shotInfo;
		return this.levelManager.isNeedStartLastCamera (allShotInfo);
	}
	private bool isGetGoal ()
	{
		return true;
	}
	/// <summary>
	/// Registers with the node, then places the animal at a free spot for its BodyRadius with
	/// height 0 and a random yaw, and grounds it from 50 units above. Reseeding changes the global
	/// UnityEngine.Random sequence for every later caller, including the jitter in SettingMovePar
	/// and InitAttackPlayer.
	/// </summary>
	public void SetPlace (Node node)
	{
		this.SetNode (node);
		VectorXZ randomEmptyPosition = node.GetRandomEmptyPosition (this.BodyRadius);
		this.Position = randomEmptyPosition.toVector3 (0f);
		UnityEngine.Random.seed = (int)DateTime.UtcNow.Ticks;
		base.transform.eulerAngles = new Vector3 (0f, UnityEngine.Random.Range (0f, 360f), 0f);
		this.InitGround ();
	}
	/// <summary>
	/// Moves this animal between the Animals lists of the old and new node; assigning the same node
	/// does nothing and null only unregisters it.
	/// </summary>
	public void SetNode (Node node)
	{
		if (!(node == this.currentNode)) {
			if (this.currentNode != null) {
				this.currentNode.Animals.Remove (this);
			}
			if (node != null) {
				node.Animals.Add (this);
			}
			this.currentNode = node;
		}
	}
	/// <summary>
	/// Sends hit event 1 with argument 0 without recording a shot or changing health.
	/// </summary>
	public void TestNotifyHit ()
	{
		this.stateMachine.Notify (1, new object[]
		{
			0
		});
	}
	/// <summary>
	/// Records a non-killing Leg shot first, so IsLegHit turns true and StartAttack is refused from
	/// then on.
	/// </summary>
	public void TestNotifyHitWalk ()
	{
		Animal.ShotInfo shotInfo = new Animal.ShotInfo ();
		shotInfo.shotTime = Time.time;
		shotInfo.damage = 0f;
		BodyData bodyData = DataManager.GetBodyData ("Leg");
		shotInfo.bodyData = bodyData;
		this.shotInfoList.Add (shotInfo);
		this.stateMachine.Notify (1, new object[]
		{
			0
		});
	}
	/// <summary>
	/// Destroys the instantiated display with the animal and unregisters it from its node.
	/// </summary>
	public override void OnDestroy ()
	{
		base.OnDestroy ();
		if (this.displayTransform != null) {
			UnityEngine.Object.Destroy (this.displayTransform.gameObject);
			this.displayTransform = null;
		}
		this.levelManager = null;
		this.SetNode (null);
	}
	/// <summary>
	/// One body region crossed by a shot ray; deer entries from DoMoreDetect leave hitInfo
	/// unassigned.
	/// </summary>
	public class HitResult
	{
		public string partName;
		public SkinnedCollisionHelper.HitInfo hitInfo;
	}
	/// <summary>
	/// One recorded shot; hitResults is null for the forced kills from NotifyHit() and
	/// NotifyNearKill.
	/// </summary>
	public class ShotInfo
	{
		public float damage;
		public BodyData bodyData;
		public float shotTime;
		public bool isInfrared;
		public float score;
		public bool isKill;
		public List<Animal.HitResult> hitResults;
	}
	/// <summary>
	/// Names follow the state ids 0 to 10 registered in Awake; Fish_Swim (11) has no state
	/// registered there.
	/// </summary>
	public enum AnimalState
	{
		Idle,
		Walk,
		Alert,
		Flee,
		Hit,
		Die,
		AttackRun,
		Attack,
		Bird_Fly,
		Bird_Die,
		Stun,
		Fish_Swim,
		Count
	}
}
