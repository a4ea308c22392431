using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Animal : ListedUnity<Animal> {
	public Collider[] antlerColliderArray;
	private List<ShotInfo> shotInfoList = new List<ShotInfo>();
	public Renderer BodyRender;
	private LevelManager levelManager;
	public Transform HeadTransform;
	private string[] animNames = Enum.GetNames(typeof(AnimationType));
	private SkinnedCollisionHelper[] skinnedCollisionHelpers;
	private StateMachine<Animal> stateMachine;
	private bool isStarted;
	private Animation animationComponent;
	private AnimationState currentAnimState;
	private AnimationType currentAnimType;
	private string currentAnimName;
	private Navigation navigation;
	public Adjustor[] adjustors;
	private bool moveFlag;
	private bool isMoveStopped;
	public bool isStartLastShow;
	private Collider extraCollider;
	private Collider boundCollider;
	#region NodePathType
	private VectorXZ lastDirection;
	#endregion
	private float groundPitch;
	private float moveTimer;
	private float moveInterval;
	[SerializeField]
	private bool bool_3;
	[SerializeField]
	private Node node_0;
	[SerializeField]
	private float float_3;
	[SerializeField]
	private float float_4;
	[SerializeField]
	private float float_5;
	private Vector3 velocity;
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
	private float displayedHealth;
	private AnimalData animalData;
	private float spawnTime;
	private float deathTime;
	private float health;
	private float maxHealth;
	public Renderer Renderer_0
	{
		get
		{
			return this.BodyRender;
		}
	}
	public StateMachine<Animal> StateMachine_0
	{
		get
		{
			return this.stateMachine;
		}
	}
	private int counter;
	public int Int32_0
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
	public Vector3 Vector3_0
	{
		get
		{
			return this.velocity;
		}
	}
	public bool AttackPlayer;
	private bool isGameEnd;
	public GameObject DisplayGameObject;
	private float savedAnimSpeed;
	private float pitchVelocity;
	private InfraredManager infraredManager;
	public bool Boolean_0
	{
		get
		{
			for (int i = 0; i < this.shotInfoList.Count; i++)
			{
				if ((this.shotInfoList[i].bodyData_0.BodyName.CompareTo ("Leg") == 0)) {
					return true;
				}
			}
			return false;
		}
	}
	private bool syncAnimSpeed;
	public bool Boolean_1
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
	public AnimalAudioData AnimalAudioData_0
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
	public Node Node_0
	{
		get
		{
			if (this.Navigation_0 != null)
			{
				return this.Navigation_0.Node_0;
			}
			return null;
		}
	}
	public AnimalData AnimalData_0
	{
		get
		{
			return this.animalData;
		}
	}
	public FSMState<Animal> FSMState_0
	{
		get
		{
			return this.stateMachine.FSMState_0;
		}
	}
	public AnimationType AnimationType_0
	{
		get
		{
			return this.currentAnimType;
		}
	}
	public float Single_0
	{
		get
		{
			return this.spawnTime;
		}
	}
	public float Single_1
	{
		get
		{
			return this.deathTime;
		}
	}
	public float Single_2
	{
		get
		{
			return this.health;
		}
	}
	public float Single_3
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
	/// Health fraction is clamped to 0..1. It is not finite when maxHealth is 0.
	/// </summary>
	public float Single_4
	{
		get
		{
			return Mathf.Clamp01 (this.health / this.maxHealth);
		}
	}
	public bool Boolean_2
	{
		get
		{
			if (SingletonDontDestoryUnity<GameManger>.Boolean_0) {
				Weapon weapon = SingletonDontDestoryUnity<GameManger>.Prop_0.Player_0.Weapon_0;
				return weapon.Boolean_0;
			}
			return false;
		}
	}
	public bool Boolean_3
	{
		get
		{
			return this.Boolean_5 || this.stateMachine.Int32_0 == 6;
		}
	}
	public bool Boolean_4
	{
		get
		{
			return this.stateMachine.Int32_0 == 3;
		}
	}
	public bool Boolean_5
	{
		get
		{
			return this.stateMachine.Int32_0 == 7 || this.isGameEnd;
		}
	}
	public Collider Collider_0
	{
		get
		{
			return this.boundCollider;
		}
	}
	public float Single_5
	{
		get
		{
			return this.currentAnimState.length;
		}
	}
	public AnimationState AnimationState_0
	{
		get
		{
			return this.currentAnimState;
		}
	}
	private bool extraFlag;
	public bool Boolean_6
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
	public float Single_7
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
	public bool Boolean_7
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
	public Node Node_1
	{
		get
		{
			return this.node_0;
		}
	}
	public float Single_8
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
	public bool Boolean_9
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
	public bool Boolean_10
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
	public float Single_9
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
	public float Single_10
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
	public float Single_11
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
	public float Single_12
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
	public float Single_13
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
	public float Single_14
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
	public float Single_15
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
	public float Single_16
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
	public float Single_17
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
	public VectorXZ VectorXZ_0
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
	public Navigation Navigation_0
	{
		get
		{
			return this.navigation;
		}
	}
	public Vector3 Vector3_1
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
	public Vector3 Vector3_2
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
	public Animation Animation_0
	{
		get
		{
			return this.animationComponent;
		}
	}
	/// <summary>
	/// Resets a pooled animal for reuse. Only deer re-ground and reset to state 0 here; other
	/// animals keep their state.
	/// </summary>
	public void Recycle ()
	{
		base.StopAllCoroutines ();
		this.moveFlag = false;
		this.isMoveStopped = true;
		this.boundCollider.isTrigger = true;
		this.boundCollider.enabled = false;
		#region NodePathType
		this.lastDirection = VectorXZ.VectorXZ_1;
		#endregion
		this.groundPitch = 3.40282347E+38f;
		this.moveTimer = 0f;
		this.moveInterval = 5f;
		this.bool_3 = false;
		this.velocity = Vector3.zero;
		this.prePosition = Vector3.zero;
		this.isShowCaseAnimal = false;
		this.isAlive = true;
		this.Int32_0 = 0;
		this.displayedHealth = 1f;
		this.spawnTime = Time.time;
		this.deathTime = 0f;
		this.AttackPlayer = false;
		this.Boolean_10 = false;
		this.isGameEnd = false;
		this.isStartLastShow = false;
		this.Boolean_1 = false;
		this.shotInfoList.Clear ();
		base.gameObject.active = true;
		this.InitView ();
		if (this.AnimalData_0.animalType == AnimalData.AnimalType.Deer) {
			this.InitGround ();
			this.stateMachine.SetState (0);
		}
		if (this.DisplayGameObject != null) {
			this.DisplayGameObject.active = true;
		}
		this.prePosition = Vector3.zero;
		if (SingletonUnity<ViewManager>.Boolean_0 && SingletonUnity<ViewManager>.Prop_0.ViewMode_0 == InfraredManager.ViewMode.Infrared) {
			InfraredManager component = base.GetComponent<InfraredManager>();
			if (component != null) {
				component.SetInfrared(true);
			}
		}
	}
	/// <summary>
	/// Health restarts at full for the level's organ. Scale also multiplies the three serialized
	/// sizes, so this must be called once per instance or they grow each time.
	/// </summary>
	public void SetAnimalData(AnimalData animalData_1)
	{
		this.animalData = animalData_1;
		this.AnimalAudioData_0 = DataManager.GetAnimalAudioData (animalData_1.AnimalAudioName);
		LevelData levelData = SingletonDontDestoryUnity<GameManger>.Prop_0.LevelManager_0.LevelData_0;
		this.health = (this.maxHealth = this.animalData.GetAnimalHealth (levelData.organName));
		this.Int32_0 = 0;
		float num = this.animalData.scale;
		if (num != 1f) {
			base.transform.localScale = new Vector3 (num, num, num);
			this.float_3 *= num;
			this.float_4 *= num;
			this.float_5 *= num;
		}
	}
	/// <summary>
	/// Attack chance is attackPlayerValue times attackChance out of 10000. Example: 50 and 40 give
	/// 2000, a 20% chance. A level value of 100 always attacks, and -1 on either side disables
	/// attacking.
	/// </summary>
	public void InitAttackPlayer ()
	{
		int num = UnityEngine.Random.Range (0, 100);
		this.AttackPlayer = false;
		if (this.levelManager.LevelData_0.attackPlayerValue > -1 && this.AnimalData_0.attackChance > -1) {
			if (this.levelManager.LevelData_0.attackPlayerValue == 100 || UnityEngine.Random.Range (0, 10000) < this.levelManager.LevelData_0.attackPlayerValue * this.AnimalData_0.attackChance) {
				this.AttackPlayer = true;
			}
		}
	}
	public void SetAnimaPlay (GameObject gameObject_2)
	{
		if (gameObject_2 != null) {
			this.displayTransform = gameObject_2.transform;
			this.healthTransform = gameObject_2.transform.Find ("AnimHealth");
			this.healthObject = this.healthTransform.gameObject;
			this.textTransform = gameObject_2.transform.Find ("AnimText");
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
	/// The health bar and label show for 3 seconds after the last shot. While alive, shots that
	/// killed are skipped. The trail bar drains at 0.25 of full health per second down to the real
	/// value.
	/// </summary>
	public void UpdateAnimInfo ()
	{
		ShotInfo lastShotInfo = this.GetLastShotInfo (this.Boolean_6);
		if (lastShotInfo != null && lastShotInfo.float_1 + 3f > Time.time) {
			if (this.Boolean_6) {
				if (!this.healthObject.active) {
					this.healthObject.SetActiveRecursively (true);
				}
			} else if (this.healthObject.active) {
				this.healthObject.SetActiveRecursively (false);
			}
			if (this.health != this.maxHealth && this.Boolean_6) {
				float num = Mathf.Clamp01 (this.health / this.maxHealth);
				this.healthSlider.Single_0 = num;
				if (num < this.displayedHealth) {
					this.displayedHealth -= Time.deltaTime * 0.25f;
					if (this.displayedHealth < num) {
						this.displayedHealth = num;
					}
					this.healthTrailSlider.Single_0 = this.displayedHealth;
				}
			}
			if (!this.textObject.active) {
				this.textObject.SetActiveRecursively (true);
			}
			this.bodyNameLabel.String_0 = lastShotInfo.bodyData_0.BodyName;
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
	/// Puts the display 2*float_4 above the root. The screen point is mapped to -1..1 and then to
	/// UI camera units, and the bar shrinks beyond 6 units of depth. Example: a depth of 12 gives
	/// scale 0.5.
	/// </summary>
	public void UpdateDisplayPosition ()
	{
		Vector3 position = this.Vector3_1;
		position.y += this.float_4 * 2f;
		Camera camera = SingletonUnity<PlayerCamera>.Prop_0.camera;
		Vector3 vector = camera.WorldToScreenPoint (position);
		float t = Mathf.Clamp01 (6f / vector.z);
		float num = camera.pixelWidth / 2f;
		float num2 = camera.pixelHeight / 2f;
		Vector2 vector2 = new Vector2 (vector.x / num - 1f, vector.y / num2 - 1f);
		Vector2 vector3 = new Vector2 (vector2.x * UICamera.Camera_1.orthographicSize * UICamera.Camera_1.aspect, vector2.y * UICamera.Camera_1.orthographicSize);
		this.displayTransform.position = new Vector3 (vector3.x, vector3.y, -4f);
		this.healthTransform.localScale = Vector3.one * t;
	}
	/// <summary>
	/// State ids added here must match the numbers used elsewhere, for example 3 for flee, 5 for
	/// die, 6 for attack run and 7 for attack, and the AnimalState enum order.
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
		this.levelManager = SingletonDontDestoryUnity<GameManger>.Prop_0.LevelManager_0;
		this.skinnedCollisionHelpers = base.GetComponentsInChildren<SkinnedCollisionHelper> ();
	}
	public void InitBodyRender ()
	{
	}
	public void InitView ()
	{
		if (Singleton<PerformanceManager>.Prop_0.GetCurrentPerFormanceLevel () == PerformanceManager.LevelType.LowLevel) {
			return;
		}
		if (SingletonUnity<ViewManager>.Boolean_0 && this.animalData.animalType != AnimalData.AnimalType.Deer) {
			SingletonUnity<ViewManager>.Prop_0.RegisterAnimalShadow (this);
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
    /// An animal that has no state yet starts idle on the ground. The display object is created
    /// here, so SetAnimaPlay fields are null before Start runs.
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
	private void OnDisable ()
	{
		if (this.DisplayGameObject != null) {
			this.DisplayGameObject.SetActiveRecursively (false);
		}
	}
	public void InitDisplay ()
	{
		this.DisplayGameObject = (UnityEngine.Object.Instantiate (Resources.Load ("AnimDisplay")) as GameObject);
		GameObject gameObject = UIRoot.list_0 [0].gameObject;
		this.DisplayGameObject.transform.parent = gameObject.transform;
		this.DisplayGameObject.transform.localScale = Vector3.one;
		if (this.DisplayGameObject != null) {
			this.SetAnimaPlay (this.DisplayGameObject);
		}
	}
	public void StartAttack ()
	{
		if (this.Boolean_0 || !this.Boolean_6 || this.isGameEnd)
        {
			return;
		}
		this.stateMachine.SetState (6, new object[0]);
    }
	public void SetGameEnd ()
	{
		if (!this.Boolean_6)
        {
			return;
		}
		this.isGameEnd = true;
	}
	public void Flee (int int_1, VectorXZ vectorXZ_1)
	{
		this.stateMachine.SetState (3, new object[]
		{
			int_1,
			vectorXZ_1
		});
	}
	public void Fly ()
	{
		this.stateMachine.SetState (8, new object[0]);
	}
    /// <summary>
    /// Events 0 and 2 switch hunt-mode music once per level, since Single_1 is set to 1 afterwards.
    /// Music is skipped during the last-shot camera.
    /// </summary>
    public void Notify(int int_1, params object[] object_0)
    {
        if (int_1 == 0 || int_1 == 2)
        {
            if (this.levelManager.Single_1 != 1f && this.levelManager.LevelData_0.gameMode == LevelData.GameMode.Hunt_Mode)
            {
                if (!SingletonUnity<PlayerCamera>.Prop_0.IsDoingLastShow())
                {
                    SingletonDontDestoryUnity<AudioManager>.Prop_0.PlayMusic(AudioManager.string_15, true, 1f, 0f, 0f);
                }
                this.levelManager.Single_1 = 1f;
            }
        }
        this.stateMachine.Notify(int_1, object_0);
    }
    /// <summary>
    /// Clip names are indexed by the animation type value; types past the table report no
    /// animation.
    /// </summary>
    public bool HasAnim(AnimationType animationType_1)
    {
        int num = (int)animationType_1;
        if (num < this.animNames.Length)
        {
            return this.animationComponent[this.animNames[num]] != null;
        }
        return false;
    }
	public AnimationState PlayAnim (AnimationType animationType_1)
	{
        return this.PlayAnim(animationType_1, WrapMode.ClampForever, -1f);
    }
    public AnimationState PlayAnim(AnimationType animationType_1, WrapMode wrapMode_0)
    {
        return this.PlayAnim(animationType_1, wrapMode_0, -1f);
    }
    public AnimationState PlayAnim(AnimationType animationType_1, float float_21)
    {
        return this.PlayAnim(animationType_1, WrapMode.ClampForever, float_21);
    }
	public bool IsAnimDone ()
	{
		return this.currentAnimState == null || !this.currentAnimState.enabled || this.currentAnimState.normalizedTime >= 1f;
	}
	/// <summary>
	/// This indexes the name table directly, so a type past its end throws instead of returning 0.
	/// </summary>
	public float GetAnimLength (AnimationType animationType_1)
	{
		string text = this.animNames [(int)animationType_1];
		if (!(this.animationComponent == null) && !string.IsNullOrEmpty (text)) {
			AnimationState animationState = this.animationComponent [text];
			if (animationState == null) {
				return 0f;
			}
			return animationState.length;
		} else {
			return 0f;
		}
	}
	/// <summary>
	/// Returns the real-time length at the current playback speed. Example: a 2 s clip at speed 0.5
	/// takes 4 s. A speed of 0 gives infinity.
	/// </summary>
	public float GetAnimLength ()
	{
		if (this.currentAnimState == null) {
			return 0f;
		}
		float length = this.currentAnimState.length;
		return length / Mathf.Abs (this.currentAnimState.speed);
	}
	public void SetPlayAnimSpeed (float float_21)
	{
		if (this.currentAnimState != null) {
			this.currentAnimState.speed = float_21;
		}
	}
    /// <summary>
    /// Always restarts the clip from time 0 at speed 1, even when it is already playing. A fade
    /// time of 0 or less means play at once.
    /// </summary>
    public AnimationState PlayAnim(AnimationType animationType_1, WrapMode wrapMode_0, float float_21)
    {
        int num = (int)animationType_1;
        string text = this.animNames[num];
        if (this.animationComponent == null)
        {
            return null;
        }
        AnimationState animationState = this.animationComponent[text];
        if (animationState != null)
        {
            if (float_21 > 0f)
            {
                this.animationComponent.CrossFade(text, float_21);
            }
            else
            {
                this.animationComponent.Play(text);
            }
            animationState.wrapMode = wrapMode_0;
            animationState.speed = 1f;
            animationState.time = 0f;
            this.currentAnimState = animationState;
            this.currentAnimName = text;
            this.currentAnimType = animationType_1;
        }
        else
        {
            Debug.LogError("no Animal animation " + this.animNames[num]);
        }
        return animationState;
    }
	public bool AnimGo (int int_1, int int_2)
	{
		VectorXZ direction = VectorXZ.VectorXZ_1;
		return this.AnimGo (int_1, int_2, direction);
	}
	public bool AnimGo (int int_1, int int_2, int int_3)
	{
		VectorXZ direction = VectorXZ.VectorXZ_1;
		return this.AnimGo (int_1, int_2, int_3, direction);
	}
	/// <summary>
	/// The move target is the last node of the found path. It returns false and leaves movement
	/// unchanged when no path exists.
	/// </summary>
	public bool AnimGo (int int_1, int int_2, int int_3, VectorXZ vectorXZ_1)
	{
		Node[] path = NavPath.GetPath (int_1, this.node_0, int_3);
		if (path == null) {
			return false;
		}
		this.SettingMovePar (int_2, new NodeNavigation (this, path, path [path.Length - 1], vectorXZ_1));
		return true;
	}
	public bool AnimGo (int int_1, int int_2, VectorXZ vectorXZ_1)
	{
		Node[] path = NavPath.GetPath (this.node_0, int_2);
		if (path == null) {
			Debug.LogError ("No Path!!!!!!!");
			return false;
		}
		this.SettingMovePar (int_1, new NodeNavigation (this, path, path [path.Length - 1], vectorXZ_1));
		return true;
	}
	public bool AnimGo (int int_1, Node node_1)
	{
		VectorXZ direction = VectorXZ.VectorXZ_1;
		return this.AnimGo (int_1, node_1, direction);
	}
	public bool AnimGo (int int_1, int int_2, Node node_1)
	{
		VectorXZ direction = VectorXZ.VectorXZ_1;
		return this.AnimGo (int_1, int_2, node_1, direction);
	}
	public bool AnimGo (int int_1, int int_2, Node node_1, VectorXZ vectorXZ_1)
	{
		Node[] path = NavPath.GetPath (int_1, this.node_0, node_1);
		if (path == null) {
			Debug.LogWarning (" Set Node No Path!!!!!!!");
			return false;
		}
		this.SettingMovePar (int_2, new NodeNavigation (this, path, node_1, vectorXZ_1));
		return true;
	}
	public bool AnimGo (int int_1, Node node_1, VectorXZ vectorXZ_1)
	{
		Node[] path = NavPath.GetPath (this.node_0, node_1);
		if (path == null) {
			Debug.LogWarning (" level Node No Path!!!!!!!");
			return false;
		}
		this.SettingMovePar (int_1, new NodeNavigation (this, path, node_1, vectorXZ_1));
		return true;
	}
	public void SetAdjustorNull ()
	{
		for (int i = 0; i < this.adjustors.Length; i++) {
			this.adjustors [i] = null;
		}
	}
	public void SetAdjustor (Adjustor[] adjustor_0)
	{
		for (int i = 0; i < adjustor_0.Length; i++) {
			this.adjustors [i] = adjustor_0 [i];
		}
	}
	/// <summary>
	/// Mode 0 is run with a ±10% random top speed, mode 1 is walk, and any other value is a slowed
	/// run at 0.6. In that last mode the start speed is scaled by 0.6 twice. Animation base speed
	/// equals the top speed, so the animation plays at 1 at top speed.
	/// </summary>
	public void SettingMovePar (int int_1, Navigation navigation_1)
	{
		this.navigation = navigation_1;
		if (int_1 == 0) {
			this.Single_13 = this.animalData.maxSpeedRun * UnityEngine.Random.Range (0.9f, 1.1f);
			this.Single_14 = this.animalData.minSpeedRun;
			this.Single_9 = this.Single_14;
			this.Single_11 = this.animalData.accSpeedRun;
			this.Single_12 = this.animalData.deccSpeedRun;
			this.Single_17 = this.animalData.turnAccRun;
			this.Single_10 = this.Single_13;
		} else if (int_1 == 1) {
			this.Single_13 = this.animalData.maxSpeedWalk;
			this.Single_14 = this.animalData.minSpeedWalk;
			this.Single_9 = this.Single_14;
			this.Single_11 = this.animalData.accSpeedWalk;
			this.Single_12 = this.animalData.deccSpeedWalk;
			this.Single_17 = this.animalData.turnAccWalk;
			this.Single_10 = this.Single_13;
		} else {
			this.Single_13 = this.animalData.maxSpeedRun * UnityEngine.Random.Range (0.95f, 1.05f) * 0.6f;
			this.Single_14 = this.animalData.minSpeedRun * 0.6f;
			this.Single_9 = this.Single_14 * 0.6f;
			this.Single_11 = this.animalData.accSpeedRun * 0.6f;
			this.Single_12 = this.animalData.deccSpeedRun * 0.6f;
			this.Single_17 = this.animalData.turnAccRun * 0.6f;
			this.Single_10 = this.Single_13;
		}
		this.isMoveStopped = false;
	}
	public void SettingMovePar (int int_1)
	{
		if (int_1 == 0) {
			this.Single_13 = this.animalData.maxSpeedRun * UnityEngine.Random.Range (0.9f, 1.1f);
			this.Single_14 = this.animalData.minSpeedRun;
			this.Single_9 = this.Single_14;
			this.Single_11 = this.animalData.accSpeedRun;
			this.Single_12 = this.animalData.deccSpeedRun;
			this.Single_17 = this.animalData.turnAccRun;
			this.Single_10 = this.Single_13;
		} else if (int_1 == 1) {
			this.Single_13 = this.animalData.maxSpeedWalk;
			this.Single_14 = this.animalData.minSpeedWalk;
			this.Single_9 = this.Single_14;
			this.Single_11 = this.animalData.accSpeedWalk;
			this.Single_12 = this.animalData.deccSpeedWalk;
			this.Single_17 = this.animalData.turnAccWalk;
			this.Single_10 = this.Single_13;
		} else {
			this.Single_13 = this.animalData.maxSpeedRun * UnityEngine.Random.Range (0.95f, 1.05f) * 0.6f;
			this.Single_14 = this.animalData.minSpeedRun * 0.6f;
			this.Single_9 = this.Single_14 * 0.6f;
			this.Single_11 = this.animalData.accSpeedRun * 0.6f;
			this.Single_12 = this.animalData.deccSpeedRun * 0.6f;
			this.Single_17 = this.animalData.turnAccRun * 0.6f;
			this.Single_10 = this.Single_13;
		}
		this.isMoveStopped = false;
	}
	/// <summary>
	/// Direction is the navigation direction plus any adjustor pushes. It is normalized only when
	/// longer than 1, so shorter vectors keep their length.
	/// </summary>
	private VectorXZ CalcuDirection ()
	{
		VectorXZ vectorXZ = this.navigation.CalculateDirection (this);
		for (int i = 0; i < this.adjustors.Length; i++)
        {
            if (this.adjustors[i] != null)
            {
				vectorXZ += this.adjustors [i].CalculateDirection (this);
			}
		}
		if (vectorXZ.Single_1 > 1f)
        {
			vectorXZ.Normalize ();
		}
		return vectorXZ;
	}
	/// <summary>
	/// Moves current speed toward the target, accelerating with Single_11 and decelerating with the
	/// given rate, without overshooting.
	/// </summary>
	private void UpdateSpeed (float float_21, float float_22)
	{
		if (float_21 > this.Single_9) {
			this.Single_9 += this.Single_11 * Time.deltaTime;
			if (this.Single_9 > float_21) {
				this.Single_9 = float_21;
			}
		} else {
			this.Single_9 -= float_22 * Time.deltaTime;
			if (this.Single_9 < float_21) {
				this.Single_9 = float_21;
			}
		}
	}
	/// <summary>
	/// Decides when to start braking the turn. With turn speed w toward the remaining angle d and
	/// turn acceleration a, stopping takes w*w/(2a) degrees, so once w*w &gt; 2*a*d it brakes.
	/// Example: w 90, a 180 gives 22.5 degrees. A zero angle always asks for braking.
	/// </summary>
	private bool IsNeedChangeTurnAcc (float float_21, float float_22, float float_23, bool bool_9)
	{
		if (float_21 > 0f) {
			if (float_22 > 0f) {
				if (float_22 * float_22 > 2f * float_23 * float_21 || bool_9) {
					return true;
				}
				return false;
			}
		} else if (float_21 < 0f) {
			if (float_22 < 0f) {
				if (float_22 * float_22 > 2f * float_23 * -float_21 || bool_9) {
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
	/// Freezes movement and animation for the given seconds, then restores the earlier stopped flag
	/// and animation speed.
	/// </summary>
	private IEnumerator Stop1 (float float_21)
	{
		bool wasStopped = this.Boolean_7;
		this.Boolean_7 = true;
		float f = 0f;
		if (this.AnimationState_0 != null) {
			f = this.AnimationState_0.speed;
			this.AnimationState_0.speed = 0f;
		}
		yield return new WaitForSeconds(float_21);
		this.Boolean_7 = wasStopped;
		if (this.AnimationState_0 != null) {
			this.AnimationState_0.speed = f;
		}
        yield break;
	}
	/// <summary>
	/// Turns the heading by an accelerating turn speed, braking near the target at 0.9 of the
	/// acceleration. When a step passes the target, the rotation direction flips sign, so the
	/// heading snaps to the target and the turn speed resets.
	/// </summary>
	private void AnimTurn (float float_21, float float_22, bool bool_9)
	{
		float num = MathUtil.WrapDegrees (float_22 - float_21);
		// This threshold is the smallest positive float, so only an exact match counts as aligned.
		if (Mathf.Abs (num) < 1.401298E-45f) {
			this.Single_15 = 0f;
		} else if (num > 0f) {
			if (this.IsNeedChangeTurnAcc (num, this.Single_15, this.Single_17, bool_9)) {
				this.Single_15 -= this.Single_17 * Time.deltaTime * 0.9f;
			} else {
				this.Single_15 += this.Single_17 * Time.deltaTime;
			}
		} else if (!this.IsNeedChangeTurnAcc (num, this.Single_15, this.Single_17, bool_9)) {
			this.Single_15 -= this.Single_17 * Time.deltaTime;
		} else {
			this.Single_15 += this.Single_17 * Time.deltaTime * 0.9f;
		}
		float num2 = MathUtil.RotationDir (float_21, float_22);
		float_21 += this.Single_15 * Time.deltaTime;
		if (MathUtil.RotationDir (float_21, float_22) * num2 <= 0f) {
			float_21 = float_22;
			this.Single_15 = 0f;
		}
		this.Single_16 = float_21;
	}
	/// <summary>
	/// Fills list_1 with the body regions the ray crosses, with at most one entry per region name.
	/// Deer skip mesh testing and always report "Body", added to whatever list_1 already holds
	/// rather than replacing it.
	/// </summary>
	public bool DoMoreDetect (Ray ray_0, ref List<HitResult> list_1)
	{
		int num = this.skinnedCollisionHelpers.Length;
		List<SkinnedCollisionHelper.HitInfo> list = new List<SkinnedCollisionHelper.HitInfo> ();
		if (this.AnimalData_0.animalType == AnimalData.AnimalType.Deer) {
			Animal.HitResult hitResult = new Animal.HitResult ();
			hitResult.string_0 = "Body";
			this.AddUniqList (list_1, hitResult);
			return true;
		}
		list_1.Clear ();
		for (int i = 0; i < num; i++) {
			SkinnedCollisionHelper skinnedCollisionHelper = this.skinnedCollisionHelpers [i];
			list.Clear ();
			if (skinnedCollisionHelper.RayCast (ray_0, ref list)) {
				int count = list.Count;
				for (int j = 0; j < count; j++) {
					Animal.HitResult hitResult2 = new Animal.HitResult ();
					string text = skinnedCollisionHelper.FindRegionByTextureCoordinate (list [j].vector2_0);
					hitResult2.hitInfo_0 = list [j];
					hitResult2.string_0 = text;
					this.AddUniqList (list_1, hitResult2);
				}
			}
		}
		// Antlers are tested only when no skinned region was hit. A single antler hit is reported,
		// with the point and distance from the first collider that reports a hit.
		if (list_1.Count == 0 && this.antlerColliderArray != null) {
			RaycastHit raycastHit = default(RaycastHit);
			bool hitAntler = false;
			for (int k = 0; k < this.antlerColliderArray.Length; k++) {
				if (this.antlerColliderArray [k].Raycast (ray_0, out raycastHit, 3.40282347E+38f)) {
					hitAntler = true;
					break;
				}
			}
			if (hitAntler) {
				Animal.HitResult hitResult3 = new Animal.HitResult ();
				hitResult3.string_0 = "Anlter";
				SkinnedCollisionHelper.HitInfo hitInfo = new SkinnedCollisionHelper.HitInfo ();
				hitInfo.float_0 = raycastHit.distance;
				hitInfo.vector3_0 = raycastHit.point;
				hitResult3.hitInfo_0 = hitInfo;
				this.AddUniqList (list_1, hitResult3);
			}
		}
		return list_1.Count != 0;
	}
	/// <summary>
	/// Keeps the first result for each region name; later duplicates are dropped.
	/// </summary>
	private void AddUniqList (List<HitResult> list_1, HitResult hitResult_0)
	{
		int i = 0;
		int count = list_1.Count;
		for (i = 0; i < count; i++) {
			if (list_1 [i].string_0.Equals (hitResult_0.string_0)) {
				break;
			}
		}
		if (i == count) {
			list_1.Add (hitResult_0);
		}
	}
	/// <summary>
	/// Animation speed follows current speed divided by base speed, so a zero base speed must be
	/// avoided while this is on.
	/// </summary>
	private void UpdateAnimSpeed ()
	{
		if (this.Boolean_1) {
			float num = this.Single_9 / this.Single_10;
			this.SetPlayAnimSpeed (num);
		}
	}
	/// <summary>
	/// Nearly freezes the animation during the last-shot camera. A saved speed of -1 means there
	/// was no clip to restore.
	/// </summary>
	public void StartLastShow ()
	{
		this.savedAnimSpeed = -1f;
		if (this.AnimationState_0 != null) {
			this.savedAnimSpeed = this.AnimationState_0.speed;
		}
		this.isStartLastShow = true;
		this.SetPlayAnimSpeed (0.0001f);
	}
	public void EndLastShow ()
	{
		this.isStartLastShow = false;
		if (this.AnimationState_0 != null && this.savedAnimSpeed >= 0f) {
			this.AnimationState_0.speed = this.savedAnimSpeed;
		}
	}
	/// <summary>
	/// Order matters: turning comes first, then speed, then moving along the new forward, then
	/// snapping to the ground, and velocity is measured last from the final position.
	/// </summary>
	private void UpdateAnimPositon ()
	{
		if (this.Boolean_7 || this.isStartLastShow) {
			return;
		}
		VectorXZ vectorXZ = this.CalcuDirection ();
		float num = MathUtil.Heading (vectorXZ);
		this.AnimTurn (this.Single_16, num, this.Boolean_10);
		float targetSpeed;
		if (this.Boolean_10) {
			targetSpeed = 0f;
		} else {
			targetSpeed = this.Single_13;
		}
		this.UpdateSpeed (targetSpeed, this.Single_12);
		VectorXZ vectorXZ2 = this.VectorXZ_0 * this.Single_9 * Time.deltaTime;
		this.Vector3_1 += vectorXZ2.toVector3 (0f);
		this.UpdateAnimSpeed ();
		this.UpdateGround ();
		this.UpdateSpeed ();
	}
    /// <summary>
    /// Velocity in the XZ plane comes from the position change since the last frame. A prePosition
    /// of zero is treated as unset, which gives zero velocity on the first frame.
    /// </summary>
    void UpdateSpeed()
    {

        Vector3 empty;
        if (this.prePosition == Vector3.zero)
        {

            empty = this.Vector3_1;
        }
        else
        {
            empty = this.prePosition;
        }

        Vector3 vector = empty;
        Vector3 vector2 = (this.Vector3_1 - vector) / Time.deltaTime;
        vector2.y = 0f;
        this.velocity = vector2;
        this.prePosition = this.Vector3_1;
    }
	/// <summary>
	/// Casts straight down from height 50 over the XZ point, for up to 200 units, against the given
	/// layer mask.
	/// </summary>
	public static bool GetGroundPointInfo (VectorXZ vectorXZ_1, int int_1, out RaycastHit raycastHit_0)
	{
		Ray ray = new Ray (vectorXZ_1.toVector3 (50f), Vector3.down);
		return Physics.Raycast (ray, out raycastHit_0, 200f, int_1);
	}
	/// <summary>
	/// Places the animal on the ground and pitches it to the slope along its heading. The roll part
	/// of the normal, along transform.right, is removed first. A groundPitch of float.MaxValue
	/// means unset, so the first sample is used directly and later ones are smoothed.
	/// </summary>
	public void InitGround ()
    {
		RaycastHit raycastHit;
		if (!Animal.GetGroundPointInfo (this.Vector3_1, 2048, out raycastHit))
        {
			return;
		}
		this.Vector3_1 = raycastHit.point;
        float y = MathUtil.WrapDegrees(base.transform.eulerAngles.y);
        Vector3 vector3 = MathUtil.HeadingToVector3(y);
        Vector3 normalized = (raycastHit.normal - Vector3.Project(raycastHit.normal, base.transform.right)).normalized;
        float num = MathUtil.Pitch(normalized);
        float num2;
        if (Vector3.Dot(vector3, normalized) > 0f)
        {
            num2 = 90f - num;
        }
        else
        {
            num2 = num - 90f;
        }
        float num3 = num2;
        // Recycle resets groundPitch to this value so a reused animal does not blend from its old
        // pitch.
        if (this.groundPitch == 3.40282347E+38f)
        {
            this.groundPitch = num3;
        }
        else
        {
            this.groundPitch = Mathf.SmoothDamp(this.groundPitch, num3, ref this.pitchVelocity, 0.1f);
        }
        Vector3 localEulerAngles = base.transform.localEulerAngles;
        localEulerAngles.x = this.groundPitch;
        base.transform.localEulerAngles = localEulerAngles;
    }
    public void UpdateGround()
    {
        RaycastHit raycastHit;
        if (!Animal.GetGroundPointInfo(this.Vector3_1, 2048, out raycastHit))
        {
            return;
        }
        Vector3 vector = raycastHit.point;
        this.Vector3_1 = vector;
        float y = MathUtil.WrapDegrees(base.transform.eulerAngles.y);
        Vector3 vector2 = MathUtil.HeadingToVector3(y);
        Vector3 normalized = (raycastHit.normal - Vector3.Project(raycastHit.normal, base.transform.right)).normalized;
        float num = MathUtil.Pitch(normalized);
        float num2;
        if (Vector3.Dot(vector2, normalized) > 0f)
        {
            num2 = 90f - num;
        }
        else
        {
            num2 = num - 90f;
        }
        float num3 = num2;
        if (this.groundPitch == 3.40282347E+38f)
        {
            this.groundPitch = num3;
        }
        else
        {
            this.groundPitch = Mathf.SmoothDamp(this.groundPitch, num3, ref this.pitchVelocity, 0.1f);
        }
        Vector3 localEulerAngles = base.transform.localEulerAngles;
        localEulerAngles.x = this.groundPitch;
        base.transform.localEulerAngles = localEulerAngles;
    }
	/// <summary>
	/// An animal may start attacking only when no other animal is already attacking or in attack
	/// run, and no closer living animal is flagged to attack the player.
	/// </summary>
	public static bool isCanStartAttack (Animal animal_0)
    {
		Vector3 position = SingletonUnity<PlayerCamera>.Prop_0.transform.position;
		float num = (position - animal_0.Vector3_1).sqrMagnitude;
		List<Animal> animals = ListedUnity<Animal>.List_0;
		for (int i = 0; i < animals.Count; i++)
        {
			Animal animal = animals[i];
            if (animal_0 != animal)
            {
                if (animal.Boolean_3)
                {
                    return false;
                }
                float sqrMagnitude = (position - animal.Vector3_1).sqrMagnitude;
				if (num > sqrMagnitude && animal.AttackPlayer && animal.Boolean_6)
                {
					return false;
				}
			}
		}
		return true;
	}
	private void Update ()
	{
		this.UpdateAnimInfo ();
		this.stateMachine.Update ();
		this.UpdateAnimPositon ();
	}
	public static void SettingBoundEnable (bool bool_9)
	{
		List<Animal> animals = ListedUnity<Animal>.List_0;
		int i = 0;
		int count = animals.Count;
		while (i < count) {
			if (animals [i].Collider_0 != null && animals [i].Collider_0.enabled != bool_9) {
				animals [i].Collider_0.enabled = bool_9;
			}
			i++;
		}
	}
	/// <summary>
	/// Searches newest first. When bool_9 is true, killing shots are skipped.
	/// </summary>
	public Animal.ShotInfo GetLastShotInfo (bool bool_9)
	{
		for (int i = this.shotInfoList.Count - 1; i > -1; i--) {
			if (!bool_9 || !this.shotInfoList [i].bool_1) {
				return this.shotInfoList [i];
			}
		}
		return null;
	}
	/// <summary>
	/// Maps organ names to the visible part that holds them: brain to head, heart to body, and an
	/// empty name to body.
	/// </summary>
	public BodyData GetOrganBodyData (string string_2)
	{
		string bodyName;
		if (string.IsNullOrEmpty (string_2)) {
			bodyName = "Body";
		} else if (string_2.Contains("Brain")) {
			bodyName = "Head";
		} else if (string_2.Contains("Heart")) {
			bodyName = "Body";
		} else {
			bodyName = string_2;
		}
		return DataManager.GetBodyData (bodyName);
	}
	public BodyData GetTargetBodyData (string string_2)
	{
		string bodyName = "Body";
		return DataManager.GetBodyData (bodyName);
	}
	/// <summary>
	/// Returns true when part bodyData_1 should replace bodyData_0 as the reported part. The order
	/// is brain over body parts, then heart and lung over each other's rivals, and body, neck and
	/// head over leg, tail and antler.
	/// </summary>
	public bool isContainsBodyData (BodyData bodyData_0, BodyData bodyData_1)
	{
		if (bodyData_1.BodyName.Contains ("Brain")) {
			return !bodyData_0.BodyName.Contains("Heart") && !bodyData_0.BodyName.Contains("Lung");
		}
		if (bodyData_1.BodyName.Contains ("Heart")) {
			return !bodyData_0.BodyName.Contains("Head") && !bodyData_0.BodyName.Contains("Brain") && !bodyData_0.BodyName.Contains("Lung");
		}
		if (bodyData_1.BodyName.Contains ("Lung")) {
			return !bodyData_0.BodyName.Contains("Head") && !bodyData_0.BodyName.Contains("Brain") && !bodyData_0.BodyName.Contains("Heart");
		}
		return (bodyData_1.BodyName.Contains ("Body") || bodyData_1.BodyName.Contains ("Neck") || bodyData_1.BodyName.Contains ("Head")) && (bodyData_0.BodyName.Contains ("Leg") || bodyData_0.BodyName.Contains ("Tail") || bodyData_0.BodyName.Contains ("Antler"));
	}
	/// <summary>
	/// Chooses the blood point nearest the camera, preferring body, neck or head hits. When none of
	/// those was hit, any non-organ hit is used instead. It returns Vector3.zero when nothing
	/// qualifies.
	/// </summary>
	public static Vector3 GetShowBloodHitPoint (List<Animal.HitResult> list_1)
	{
		Vector3 result = Vector3.zero;
		float num = 3.40282347E+38f;
		Vector3 cameraPosition = SingletonUnity<PlayerCamera>.Prop_0.Vector3_1;
		int i = 0;
		List<Animal.HitResult> list = new List<Animal.HitResult> ();
		for (i = 0; i < list_1.Count; i++) {
			if (Animal.isUseBodyPart (list_1 [i].string_0)) {
				list.Add (list_1 [i]);
			}
		}
		if (list.Count == 0) {
			list = list_1;
			for (i = 0; i < list.Count; i++) {
				if (Animal.isUseBodyPart1 (list [i].string_0)) {
					float num2 = Vector3.SqrMagnitude (cameraPosition - list [i].hitInfo_0.vector3_0);
					if (num2 < num) {
						num = num2;
						result = list [i].hitInfo_0.vector3_0;
					}
				}
			}
		} else {
			for (i = 0; i < list.Count; i++) {
				float num2 = Vector3.SqrMagnitude (cameraPosition - list [i].hitInfo_0.vector3_0);
				if (num2 < num) {
					num = num2;
					result = list [i].hitInfo_0.vector3_0;
				}
			}
		}
		return result;
	}
	public static bool isUseBodyPart (string string_2)
	{
		return string_2.Contains ("Body") || string_2.Contains ("Neck") || string_2.Contains ("Head");
	}
	public static bool isUseBodyPart1 (string string_2)
	{
		return !string_2.Contains ("Heart") && !string_2.Contains ("Lung") && !string_2.Contains ("Brain");
	}
	/// <summary>
	/// Records a forced kill with no hit parts: list_0 stays null, so readers of the last shot must
	/// accept a null hit list.
	/// </summary>
	public void NotifyHit ()
	{
		if (this.health <= 0f) {
			return;
		}
		Animal.ShotInfo shotInfo = new Animal.ShotInfo ();
		shotInfo.float_1 = Time.time;
		shotInfo.float_0 = 0f;
		shotInfo.bool_0 = (SingletonUnity<ViewManager>.Prop_0.ViewMode_0 == InfraredManager.ViewMode.Infrared);
		shotInfo.list_0 = null;
		shotInfo.bodyData_0 = DataManager.GetBodyData ("Body");
		this.health = 0f;
		shotInfo.float_2 = this.AnimalData_0.KillValue;
		shotInfo.bool_1 = true;
		this.shotInfoList.Add (shotInfo);
	}
	public void NotifyNearKill ()
	{
		if (this.health <= 0f) {
			return;
		}
		Animal.ShotInfo shotInfo = new Animal.ShotInfo ();
		shotInfo.float_1 = Time.time;
		shotInfo.float_0 = 0f;
		shotInfo.bool_0 = (SingletonUnity<ViewManager>.Prop_0.ViewMode_0 == InfraredManager.ViewMode.Infrared);
		shotInfo.list_0 = null;
		shotInfo.bodyData_0 = this.GetTargetBodyData (this.levelManager.LevelData_0.OrgameName);
		this.health = 0f;
		shotInfo.float_2 = this.AnimalData_0.KillValue;
		shotInfo.bool_1 = true;
		this.shotInfoList.Add (shotInfo);
	}
	/// <summary>
	/// Kills the animal unconditionally after NotifyHit or NotifyNearKill has recorded a shot; deer
	/// are sent a notify while other animals go straight to state 5.
	/// </summary>
	public void SpecialProcessingHit (bool bool_9)
	{
		if (!this.isAlive) {
			return;
		}
		Messager.onAnimalHit (this, this.GetLastShotInfo (false).list_0, false);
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
	public void RecyleNearKillAnimal (float float_21)
	{
		base.StartCoroutine (WaitRecyleNearKillAnimal (float_21));
	}
	IEnumerator WaitRecyleNearKillAnimal(float float_21)
	{
		yield return new WaitForSeconds(float_21);
		Singleton <AnimalFactroy>.Prop_0.DestroyAnimal (this, false);
		yield break;
    }
    /// <summary>
    /// Records one shot and applies its damage; death messages and state changes happen later in
    /// ProcessingHit. Damage is the highest weapon damage times body multiplier among the hit
    /// parts, not their sum. Example: weapon damage 40 hitting parts with multipliers 1 and 2.5
    /// deals 100.
    /// </summary>
    public void NotifyHit(Weapon.WeaponShotInfo weaponShotInfo_0, List<Animal> list_1, ref bool bool_9)
    {
        if (this.health <= 0f)
        {
            return;
        }
        Animal.ShotInfo shotInfo = new Animal.ShotInfo();
        shotInfo.float_1 = Time.time;
        shotInfo.float_0 = 0f;
        shotInfo.bool_0 = (SingletonUnity<ViewManager>.Prop_0.ViewMode_0 == InfraredManager.ViewMode.Infrared);
        List<Animal.HitResult> hitResults = weaponShotInfo_0.list_0;
        string str;
        BodyData bodyData = null;
        BodyData targetBodyData = null;
        bool flag = false;
        // Picks the reported body part: the first part that is a level goal part wins and is kept;
        // before that, the last part seen is kept; after that, a later part replaces it only when
        // isContainsBodyData ranks it above the current one.
        for (int i = 0; i < hitResults.Count; i++)
        {
            str = hitResults[i].string_0;
            bodyData = DataManager.GetBodyData(str);
            if (bodyData != null)
            {
                // Outside infrared view, parts marked isUseInfrared are mapped to the visible part
                // that holds them, and the hit result name is rewritten so later readers see the
                // mapped name.
                if (!shotInfo.bool_0 && bodyData.isUseInfrared == 1)
                {
                    bodyData = this.GetOrganBodyData(bodyData.BodyName);
                    hitResults[i].string_0 = bodyData.BodyName;
                }
                float num = weaponShotInfo_0.float_0 * bodyData.DamgeMultiple;
                if (num > shotInfo.float_0)
                {
                    shotInfo.float_0 = num;
                }
                if (this.levelManager.IsShotGoalPart(bodyData.BodyName) && !flag)
                {
                    targetBodyData = bodyData;
                    flag = true;
                }
                else if (!flag)
                {
                    targetBodyData = bodyData;
                }
                else if (this.isContainsBodyData(targetBodyData, bodyData))
                {
                    targetBodyData = bodyData;
                }
            }
        }
        shotInfo.list_0 = hitResults;
        shotInfo.bodyData_0 = targetBodyData;
        this.health -= shotInfo.float_0;
        // Score is kill value times the chosen part's multiplier, plus one more kill value on a
        // kill. Example: kill value 100 and multiplier 2 gives 200 on a wound and 300 on a kill.
        // This line needs targetBodyData to be set, so at least one hit name must resolve to body
        // data.
        shotInfo.float_2 = this.AnimalData_0.KillValue * targetBodyData.DamgeMultiple;
        // Deer always count as killed by any hit, whatever their health.
        if (this.health <= 0f || this.animalData.animalType == AnimalData.AnimalType.Deer)
        {
            shotInfo.bool_1 = true;
            // Only a killing shot may start the last-shot camera; bool_9 reports whether it did.
            bool_9 = this.isLastShot(list_1, shotInfo);
            this.health = 0f;
            shotInfo.float_2 += this.AnimalData_0.KillValue;
        }
        else
        {
            shotInfo.bool_1 = false;
            bool_9 = false;
        }
        this.shotInfoList.Add(shotInfo);
    }
	/// <summary>
	/// Runs the reactions for the shot last recorded by NotifyHit. It expects shotInfoList to hold
	/// at least one entry, because GetLastShotInfo(false) is read without a null check.
	/// </summary>
	public void ProcessingHit (bool bool_9)
	{
		if (!this.isAlive) {
			return;
		}
		Messager.onAnimalHit (this, this.GetLastShotInfo (false).list_0, bool_9);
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
		} else if (this.isAlive && this.health > 0f && !SingletonUnity<GameHelperManager>.Prop_0.GetHelperState (GameHelperManager.HelpState.TRUCK_STATE) && !SingletonUnity<GameHelperManager>.Prop_0.GetHelperState (GameHelperManager.HelpState.SHOT_STATE)) {
			this.stateMachine.Notify (1, new object[]
			{
				0
			});
		}
		SingletonDontDestoryUnity<AudioManager>.Prop_0.PlaySound (AudioManager.string_24);
	}
	public void SetAnimalInfraredMode ()
	{
		if (this.infraredManager == null) {
			this.infraredManager = base.GetComponent<InfraredManager> ();
		}
		if (this.infraredManager != null) {
			this.infraredManager.SetAnimalDie ();
		}
	}
	private bool isLastShot (List<Animal> list_1, Animal.ShotInfo shotInfo_0)
	{
		if (!SingletonUnity<PlayerCamera>.Boolean_0 || SingletonUnity<PlayerCamera>.Prop_0.IsDoingLastShow ()) {
			return false;
		}
		if (this.isNeedStartLastCamera (shotInfo_0)) {
			SingletonUnity<PlayerCamera>.Prop_0.StartLastShow (this, list_1, shotInfo_0);
			return true;
		}
		return false;
	}
	private bool isNeedStartLastCamera (Animal.ShotInfo shotInfo_0)
	{
		LevelManager.AllShotInfo allShotInfo = new LevelManager.AllShotInfo ();
		allShotInfo.animalData_0 = this.AnimalData_0;
		allShotInfo.bool_0 = true;
		allShotInfo.shotInfo_0 = shotInfo_0;
		return this.levelManager.isNeedStartLastCamera (allShotInfo);
	}
	private bool isGetGoal ()
	{
		return true;
	}
	/// <summary>
	/// Reseeds Unity's global random from the clock, which also affects every later random draw in
	/// the game.
	/// </summary>
	public void SetPlace (Node node_1)
	{
		this.SetNode (node_1);
		VectorXZ randomEmptyPosition = node_1.GetRandomEmptyPosition (this.Single_8);
		this.Vector3_1 = randomEmptyPosition.toVector3 (0f);
		UnityEngine.Random.seed = (int)DateTime.UtcNow.Ticks;
		base.transform.eulerAngles = new Vector3 (0f, UnityEngine.Random.Range (0f, 360f), 0f);
		this.InitGround ();
	}
	/// <summary>
	/// Keeps node membership lists in step: the animal is removed from its old node before being
	/// added to the new one.
	/// </summary>
	public void SetNode (Node node_1)
	{
		if (!(node_1 == this.node_0)) {
			if (this.node_0 != null) {
				this.node_0.List_1.Remove (this);
			}
			if (node_1 != null) {
				node_1.List_1.Add (this);
			}
			this.node_0 = node_1;
		}
	}
	public void TestNotifyHit ()
	{
		this.stateMachine.Notify (1, new object[]
		{
			0
		});
	}
	public void TestNotifyHitWalk ()
	{
		Animal.ShotInfo shotInfo = new Animal.ShotInfo ();
		shotInfo.float_1 = Time.time;
		shotInfo.float_0 = 0f;
		BodyData bodyData = DataManager.GetBodyData ("Leg");
		shotInfo.bodyData_0 = bodyData;
		this.shotInfoList.Add (shotInfo);
		this.stateMachine.Notify (1, new object[]
		{
			0
		});
	}
	/// <summary>
	/// The display object lives under the UI root, so it is destroyed here separately.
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
	public class HitResult
	{
		public string string_0;
		public SkinnedCollisionHelper.HitInfo hitInfo_0;
	}
	public class ShotInfo
	{
		public float float_0;
		public BodyData bodyData_0;
		public float float_1;
		public bool bool_0;
		public float float_2;
		public bool bool_1;
		public List<Animal.HitResult> list_0;
	}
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
