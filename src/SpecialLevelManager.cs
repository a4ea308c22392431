/*
 * Runs the special game modes of a level. SpecialLevelManagerInit branches on the game mode:
 * Wave_Mode starts the WaveGenerate spawn coroutine, while the two motion modes set up camera
 * jolts, spawn the first region and set isStart. While isStart is set, Update advances a
 * normalized level timer, feeds SpeedCurve to the camera, fires periodic jolts and sends the
 * level-end message once the timer reaches 1. TrigerNew and TrigerTips read levelManager, so
 * SpecialLevelManagerInit must run before either is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SpecialLevelManager : SingletonUnity<SpecialLevelManager>
{
	
	/// <summary>
	/// Gates Update. It is set true only in the two motion modes, so Wave_Mode never advances the
	/// level timer or applies jolts.
	/// </summary>
	public bool isStart;

	private LevelManager levelManager;

	/// <summary>
	/// Seconds left before a spawned animal may roll for an attack. WaveGenerate lowers it between
	/// spawns.
	/// </summary>
	private float attackTimer;

	/// <summary>
	/// Fraction of levelTime elapsed, clamped to 0..1 and used as the SpeedCurve input.
	/// </summary>
	private float levelTimer;

	private float moveSpeed;

	public AnimationCurve SpeedCurve;

	/// <summary>
	/// Region index currently shown. It starts at the level's regionIndex and grows by one on each
	/// TrigerNew in the motion modes.
	/// </summary>
	private int showCount;

	/// <summary>
	/// One past the last region index, i.e. the start region plus regionCount.
	/// </summary>
	private int maxWave;

	private float lastTime = -1f;

	/// <summary>
	/// Random bounds in seconds for the pause after a spawn pass (Gen) and between single spawns
	/// (Interval). They stay -1 until WaveGenerate sets them by animal type.
	/// </summary>
	private float MinGenInternal = -1f;

	private float MaxGenInternal = -1f;

	private float MinIntervalTime = -1f;

	private float MaxIntervalTime = -1f;

	/// <summary>
	/// Jolt strength. It starts at 1 and is scaled by the weapon's shock in the motion modes.
	/// </summary>
	private float shockValue = 1f;

	private Player player;

	/// <summary>
	/// TrigerNew is ignored until this time, one second after init.
	/// </summary>
	private float prologueTimer;

	private float jolt_time;

	private int jolt_FrameCount;

	/// <summary>
	/// Frames counted by UpdateJolt. It resets to 0 after the second jolt of each cycle.
	/// </summary>
	private int joltCounter;
	public void SpecialLevelManagerInit(LevelManager levelManager)
	{
		this.levelManager = levelManager;
		this.showCount = levelManager.LevelData.regionIndex;
		this.player = SingletonDontDestoryUnity<GameManger>.Instance.Player;
		this.prologueTimer = Time.time + 1f;
		LevelData.GameMode gameMode = levelManager.LevelData.gameMode;
		if (gameMode != LevelData.GameMode.Wave_Mode)
		{
			if (gameMode != LevelData.GameMode.Motion_Wave_Mode)
			{
				if (gameMode == LevelData.GameMode.Motion_Hunt_Mode)
				{
					this.shockValue *= this.player.Weapon.WeaponData.shock;
					// A higher weapon frequency gives shorter gaps between jolts: frequency 0.75
					// gives Lerp(100, 400, 0.25) = 175 frames.
					this.jolt_time = Mathf.Lerp(100f, 400f, 1f - this.player.Weapon.WeaponData.frequency);
					this.jolt_FrameCount = Mathf.CeilToInt(this.jolt_time);
					SingletonUnity<ViewManager>.Instance.DisableShadowsBeforeRegister();
					this.levelManager.MotionSpwanAnim(levelManager.LevelData.regionIndex);
					this.isStart = true;
					this.maxWave = this.showCount + this.levelManager.LevelData.regionCount;
					SingletonDontDestoryUnity<AudioManager>.Instance.PlayMusic(AudioManager.string_14, true, 1f, 0f, 1f);
				}
			}
			else
			{
				this.shockValue *= this.player.Weapon.WeaponData.shock;
				this.jolt_time = Mathf.Lerp(100f, 400f, 1f - this.player.Weapon.WeaponData.frequency);
				this.jolt_FrameCount = Mathf.CeilToInt(this.jolt_time);
				SingletonUnity<ViewManager>.Instance.DisableShadowsBeforeRegister();
				base.StartCoroutine(levelManager.WaveSpwanAnim(showCount));
				isStart = true;
				this.maxWave = this.showCount + this.levelManager.LevelData.regionCount;
				SingletonDontDestoryUnity<AudioManager>.Instance.PlayMusic(AudioManager.string_14, true, 1f, 0f, 1f);
			}
		}
		else
		{
			// Wave_Mode leaves isStart false, so Update does nothing and the WaveGenerate
			// coroutine runs the level instead.
			this.isStart = false;
			base.StartCoroutine(this.WaveGenerate());
			SingletonDontDestoryUnity<AudioManager>.Instance.PlayMusic(AudioManager.string_16, true, 1f, 0f, 1f);
		}
	}
	/// <summary>
	/// Endless spawn loop for Wave_Mode that ends only when coroutines are stopped, as OnDestroy
	/// does. Each pass spawns at most minSpwanCount animals. Normal animals use short gaps, and
	/// other types use longer ones.
	/// </summary>
	public IEnumerator WaveGenerate()
	{
		LevelData levelData = this.levelManager.LevelData;
		int wave = levelData.goal;
		int waveMax = levelData.minSpwanCount;
		int genCount = 0;
		int fillCount = this.levelManager.GetAnimalFillCount(levelData.CurrentAnimalLevel);
		AnimalData animalData = DataManager.GetAnimData(levelData.target);
		if (animalData.animalType == BaseAData.AnimalType.normal)
		{
			this.MinGenInternal = 2f;
			this.MaxGenInternal = 4f;
			this.MinIntervalTime = 0.5f;
			this.MaxIntervalTime = 1.5f;
		}
		else
		{
			this.MinGenInternal = 6f;
			this.MaxGenInternal = 9f;
			this.MinIntervalTime = 1.5f;
			this.MaxIntervalTime = 2.5f;
		}
		Node[] nodes = null;
		float waitTime = 0f;
		this.lastTime = Time.time;
		// A value of -1 in either field turns attacks off. attackTimer only counts down toward an
		// attack when both are enabled.
		if (this.levelManager.LevelData.attackPlayerValue > -1 && animalData.attackChance > -1)
		{
			this.levelManager.AttackEnabled = true;
			this.attackTimer = UnityEngine.Random.Range(3f, 5f);
		}
		// Each pass picks one or two nodes, because the int Range excludes 3. It spawns across
		// them, then waits waitTime.
		for (;;)
		{
			// GetNodesLand returns null when no node is InState; that pass spawns nothing.
			nodes = this.GetNodesLand(UnityEngine.Random.Range(1, 3));
			genCount = 0;
			waitTime = UnityEngine.Random.Range(this.MinGenInternal, this.MaxGenInternal);
			while (nodes != null && genCount < waveMax)
			{
				genCount++;
				// attackTimer is reduced by real elapsed time measured between spawns, not by
				// per-frame deltas.
				this.attackTimer -= Time.time - this.lastTime;
				this.lastTime = Time.time;
				Node node = nodes[UnityEngine.Random.Range(0, nodes.Length)];
				Animal animal = Singleton<AnimalFactroy>.Instance.CreateAnim(animalData, node, this.levelManager.LevelData.regionIndex, fillCount);
				if (animal == null)
				{
					// A failed creation ends the pass early and shortens the wait before the next
					// pass to one second.
					waitTime = 1f;
					break;
				}
				else
				{
					if (animalData.animalType == BaseAData.AnimalType.normal)
					{
						// Normal animals land within ±1 unit of the node on X and Z and fly. Other
						// animals take an empty spot sized to their body and flee away from the
						// node centre.
						animal.Position = node.transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0f, UnityEngine.Random.Range(-1f, 1f));
						animal.transform.rotation = node.transform.rotation;
						animal.Fly();
					}
					else
					{
						VectorXZ spawnPoint = node.GetRandomEmptyPosition(animal.BodyRadius);
						animal.SetNode(node);
						animal.Position = spawnPoint.toVector3(0f);
						animal.transform.rotation = node.transform.rotation;
						animal.Flee(0,(VectorXZ)animal.Position - node.Position);
					}
					// With attackPlayerValue 100 an attack is always queued. Otherwise the odds
					// are attackPlayerValue × attackChance out of 10000, so 20 and 50 give
					// 1000/10000 = 10%. The timer resets whether or not an attack was queued.
					if (this.attackTimer <= 0f)
					{
						if (this.levelManager.LevelData.attackPlayerValue > -1 && animal.AnimalData.attackChance > -1)
						{
							if (this.levelManager.LevelData.attackPlayerValue == 100 || UnityEngine.Random.Range(0, 10000) < this.levelManager.LevelData.attackPlayerValue * animal.AnimalData.attackChance)
							{
								base.StartCoroutine(this.StartAttackWait(animal, UnityEngine.Random.Range(2.5f, 4f)));
							}
						}
						this.attackTimer = UnityEngine.Random.Range(5.5f, 8.5f);
					}
					yield return new WaitForSeconds(UnityEngine.Random.Range(this.MinIntervalTime, this.MaxIntervalTime));
				}
			}
			yield return new WaitForSeconds(waitTime);
		}
	}
	/// <summary>
	/// After the delay, the attack starts only if no other animal in the listed set matches both
	/// IsAlive and IsAttackingOrGameOver, which keeps attacks to one at a time.
	/// </summary>
	private IEnumerator StartAttackWait(Animal animal, float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		List<Animal> animals = ListedUnity<Animal>.Instances;
		bool canAttack = true;
		for (int index = 0; index < animals.Count; index++)
		{
			if (animals[index] != animal && animals[index].IsAlive && animals[index].IsAttackingOrGameOver)
			{
				canAttack = false;
				break;
			}
		}
		// The animal may have died during the wait, so it is checked again here.
		if (animal.IsAlive && canAttack)
		{
			animal.StartAttack();
		}
		yield break;
	}
	/// <summary>
	/// Picks up to count InState nodes from the level region. It uses selection sampling, so each
	/// node has equal odds and the original order is kept.
	/// </summary>
	private Node[] GetNodesLand(int count)
	{
		List<Node> picked = new List<Node>();
		Node[] regionIndex_Nodes = Singleton<NodeManager>.Instance.GetRegionIndexNodes(this.levelManager.LevelData.regionIndex);
		// When there are fewer InState nodes than count, the odds reach 1 and every one is taken.
		List<Node> inStateNodes = new List<Node>();
		for (int i = 0; i < regionIndex_Nodes.Length; i++)
		{
			if (regionIndex_Nodes[i].levelState_0  == Node.LevelState.InState)
			{
				inStateNodes.Add(regionIndex_Nodes[i]);
			}
		}
		for (int i = 0; i < inStateNodes.Count; i++)
		{
			// Selects with probability remaining-needed / remaining-left. With 5 nodes and count 2,
			// the first node is chosen with odds 2/5.
			if (UnityEngine.Random.Range(0, inStateNodes.Count - i) < count)
			{
				picked.Add(inStateNodes[i]);
				count--;
			}
		}
		Node[] result;
		if (picked.Count == 0)
		{
			result = null;
		}
		else
		{
			result = picked.ToArray();
		}
		return result;
	}
	private void Start()
	{
	}
	/// <summary>
	/// In either motion mode, moves to the next region and spawns it. Other modes do nothing.
	/// </summary>
	public void TrigerNew()
	{
		if (Time.time < this.prologueTimer)
		{
			return;
		}
		if (this.levelManager.LevelData.gameMode == LevelData.GameMode.Motion_Hunt_Mode)
		{
			this.showCount++;
			this.levelManager.MotionSpwanAnim(this.showCount);
		}
		if (this.levelManager.LevelData.gameMode == LevelData.GameMode.Motion_Wave_Mode)
		{
			this.showCount++;
			base.StartCoroutine(this.levelManager.WaveSpwanAnim(this.showCount));
		}
	}
	/// <summary>
	/// In hunt mode, notifies every listed animal with code 0. In motion wave mode, the trigger's
	/// name with "Tip" removed selects a node of the current region by GameObject name, and that
	/// node's animals flee one at a time.
	/// </summary>
	public void TrigerTips(string name)
	{
		if (this.levelManager.LevelData.gameMode == LevelData.GameMode.Motion_Hunt_Mode)
		{
			List<Animal> animals = ListedUnity<Animal>.Instances;
			for (int i = 0; i < animals.Count; i++)
			{
				animals[i].Notify(0,null);
			}
		}
		if (this.levelManager.LevelData.gameMode == LevelData.GameMode.Motion_Wave_Mode)
		{
			List<Animal> nodeList = new List<Animal>();
			string nodeName = name.Replace("Tip", string.Empty);
			Node[] regionIndex_Nodes = Singleton<NodeManager>.Instance.GetRegionIndexNodes(this.showCount);
			Node turnNode = null;
			for (int i = 0; i < regionIndex_Nodes.Length; i++)
			{
				if (regionIndex_Nodes[i].gameObject.name == nodeName)
				{
					turnNode = regionIndex_Nodes[i];
					// The new list is a snapshot, so later changes to the node's Animals don't
					// affect the running SetFlee.
					nodeList = new List<Animal>(regionIndex_Nodes[i].Animals);
					break;
				}
			}
			// If no node matches, the list is empty and SetFlee ends without using the null node.
			base.StartCoroutine(this.SetFlee(nodeList, turnNode, 0.5f, 1.5f));
		}
	}
	/// <summary>
	/// Makes each living animal that isn't already fleeing run away from the node. A random pause
	/// follows every entry, including skipped ones.
	/// </summary>
	private IEnumerator SetFlee(List<Animal> list,Node node,float minIntervalTime,float maxIntervalTime)
	{
		int index = 0;
		while (index < list.Count)
		{
			if (!list[index].IsFleeing && list[index].IsAlive)
			{
				list[index].Flee(0, (VectorXZ)list[index].Position - node.Position);
			}
			index++;
			yield return new WaitForSeconds(UnityEngine.Random.Range(minIntervalTime, maxIntervalTime));
		}
		yield break;
	}
	/// <summary>
	/// Only in hunt mode. Start region 2 with regionCount 3 gives maxWave 5, so showCount 4 is the
	/// last. Returns false before init.
	/// </summary>
	public bool isLastWave()
	{
		if (this.levelManager == null)
		{
			return false;
		}
		if (this.levelManager.LevelData.gameMode == LevelData.GameMode.Motion_Hunt_Mode)
		{
			if (this.showCount == this.maxWave - 1)
			{
				return true;
			}
		}
		return false;
	}
	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Stops WaveGenerate's endless loop and any pending attack or flee coroutines.
		base.StopAllCoroutines();
	}
	/// <summary>
	/// Counts frames only while time scale is above 0.2 and the truck helper state is off. With
	/// jolt_FrameCount 175, frame 176 applies a strong jolt (0.85–1.05 × shockValue) and frame 191
	/// a weak one (0.3–0.5 ×), then the cycle restarts.
	/// </summary>
	private void UpdateJolt()
	{
		if (Time.timeScale > 0.2f && !SingletonUnity<GameHelperManager>.Instance.GetHelperState(GameHelperManager.HelpState.TRUCK_STATE))
		{
			this.joltCounter++;
			if (this.joltCounter > this.jolt_FrameCount)
			{
				if (this.joltCounter == this.jolt_FrameCount + 1)
				{
					SingletonUnity<PlayerCamera>.Instance.ApplyJolt(this.shockValue * UnityEngine.Random.Range(0.85f, 1.05f));
				}
				else if (this.joltCounter == this.jolt_FrameCount + 16)
				{
					SingletonUnity<PlayerCamera>.Instance.ApplyJolt(this.shockValue * UnityEngine.Random.Range(0.3f, 0.5f));
					this.joltCounter = 0;
				}
			}
		}
	}
	private void Update()
	{
		if (!this.isStart)
		{
			return;
		}
		// Dividing by levelTime makes the timer reach 1 after levelTime seconds. For example, 30 s
		// into a 60 s level it is 0.5.
		this.levelTimer += Time.deltaTime / this.levelManager.LevelData.levelTime;
		this.levelTimer = Mathf.Clamp01(this.levelTimer);
		this.moveSpeed = this.SpeedCurve.Evaluate(this.levelTimer);
		SingletonUnity<PlayerCamera>.Instance.MoveSpeed(this.moveSpeed);
		this.UpdateJolt();
		// The level-end message is skipped while the camera does its last show, but isStart clears
		// either way, so the message is never sent later.
		if (this.levelTimer >= 1f)
		{
			if (!SingletonUnity<PlayerCamera>.Instance.IsDoingLastShow())
			{
				Messager.OnLevelTimeEnd(null);
			}
			this.isStart = false;
		}
	}
}
