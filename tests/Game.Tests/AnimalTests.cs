/*
 * Exercises animal behaviour in a running level. The factory makes animals on region-0 nodes,
 * Frames.Step advances time, and the tests read the state machine's id after each step. Shots go
 * either through the camera's Fire command at a screen point (Fire, FireAt) or straight into
 * NotifyHit with named parts (Hit). The tests check health, on-screen labels, score, pooling and
 * level state. Each test starts from World.StartLevel(0) or World.Fresh(), and tests that change
 * shared level data restore it in a finally block.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class AnimalTests
{
    private static Node[] Nodes()
    {
        // The tests only use indexes 0 to 2 of region 0's nodes.
        return Singleton<NodeManager>.Instance.GetRegionIndexNodes(0);
    }

    private static Animal Spawn(string name, int node)
    {
        // With 10 as the last argument the factory does not refuse the call. The fill test passes
        // 2 instead and gets null while two animals live. The zero-length step runs one frame
        // before the animal is checked.
        Animal animal = Singleton<AnimalFactroy>.Instance.CreateAnim(DataManager.GetAnimData(name), Nodes()[node], 0, 10);
        Frames.Step(0f);
        return animal;
    }

    /// <summary>
    /// A boar standing side-on at the node straight ahead of the camera.
    /// </summary>
    private static Animal SideOnBoar()
    {
        Animal boar = Spawn("Boar", 2);
        // Placing the boar exactly on the node at heading 90 makes FireAt's chest point land where
        // the chest-shot test expects the Body.
        boar.Position = Nodes()[2].transform.position;
        boar.Heading = 90f;
        return boar;
    }

    private static void Fire(Vector3 screenPoint)
    {
        // Invariant culture keeps the decimal point a dot, so the comma is the only thing between
        // x and y, as in "PlayerCamera Fire 480,600". A culture with decimal commas would make the
        // text ambiguous.
        Program.Execute("PlayerCamera Fire " + screenPoint.x.ToString(CultureInfo.InvariantCulture) + "," + screenPoint.y.ToString(CultureInfo.InvariantCulture));
    }

    private static void FireAt(Animal animal)
    {
        // Projects the chest into screen space so the fired ray goes to the chest.
        Fire(SingletonUnity<PlayerCamera>.Instance.camera.WorldToScreenPoint(animal.ChestPosition));
    }

    private static Animal.ShotInfo Hit(Animal animal, params string[] parts)
    {
        // Bypasses the camera ray: it makes one HitResult per named part, in the given order, on a
        // fixed 40-damage shot. NotifyHit resolves them, and the resolved shot is read back.
        List<Animal.HitResult> results = new List<Animal.HitResult>();
        foreach (string part in parts)
        {
            Animal.HitResult result = new Animal.HitResult();
            result.partName = part;
            results.Add(result);
        }
        Weapon.WeaponShotInfo shot = new Weapon.WeaponShotInfo();
        shot.damage = 40f;
        shot.hitResults = results;
        bool lastShot = false;
        // lastShot is passed by ref and not read afterwards.
        animal.NotifyHit(shot, new List<Animal> { animal }, ref lastShot);
        return animal.GetLastShotInfo(false);
    }

    [Fact]
    public void AnimalsStandOnTheirNodeThenWalkToALinkedOne()
    {
        World.StartLevel(0);
        Node start = Nodes()[0];
        Animal boar = Spawn("Boar", 0);
        Assert.Same(start, boar.CurrentNode);
        Assert.Contains(boar, start.Animals);
        // After 6.1 s of idling the boar should be in state 1.
        Frames.Step(6.1f);
        Assert.Equal(1, boar.StateMachine.mCurrentId);
        // Gives the boar up to 40 half-second steps (20 s) to leave the start node, stopping as
        // soon as it does.
        for (int i = 0; i < 40 && boar.CurrentNode == start; i++)
        {
            Frames.Step(0.5f);
        }
        // The boar must arrive on a node linked from start and drop out of start's Animals list.
        Assert.Contains(boar.CurrentNode, start.links);
        Assert.DoesNotContain(boar, start.Animals);
    }

    [Fact]
    public void AnAlarmedAnimalLooksUpThenFleesToTheNodeFurthestFromThePlayer()
    {
        World.StartLevel(0);
        Animal deer = Spawn("Deer", 0);
        float distance = (deer.Position - SingletonUnity<PlayerCamera>.Instance.Position).magnitude;
        // Alarming puts the deer in state 2 at once. After 1.6 s it is in state 3, and 4 s later
        // it stands on node 2, more than 3 units further from the camera than where it began.
        deer.Notify(0);
        Assert.Equal(2, deer.StateMachine.mCurrentId);
        Frames.Step(1.6f);
        Assert.Equal(3, deer.StateMachine.mCurrentId);
        Frames.Step(4f);
        Assert.Same(Nodes()[2], deer.CurrentNode);
        Assert.True((deer.Position - SingletonUnity<PlayerCamera>.Instance.Position).magnitude > distance + 3f);
    }

    [Fact]
    public void AChestShotHurtsByTheBodyAndInThermalViewKillsByTheHeart()
    {
        World.StartLevel(0);
        // Spawning a boar and destroying it with false first leaves a used boar for SideOnBoar to
        // take. The health bars checked below therefore belong to a reused animal.
        Singleton<AnimalFactroy>.Instance.DestroyAnimal(Spawn("Boar", 2), false);
        Animal boar = SideOnBoar();
        FireAt(boar);
        // 60 health of 100 shows as 0.6 on the main bar.
        Assert.Equal(60f, boar.Health);
        Assert.Equal("Body", GameObject.Find("AnimBodyText").GetComponent<UILabel>().text);
        Assert.Equal(0.6f, GameObject.Find("AnimHealthFgOne").GetComponent<UISlider>().value, 3);
        // A pooled boar's trail bar starts full again and drains toward its health.
        Assert.InRange(GameObject.Find("AnimHealthFgTwo").GetComponent<UISlider>().value, 0.98f, 0.995f);
        // After switching to thermal view, the same aim reports the Heart and kills. The boar
        // reaches state 5, and 3.1 s later the AnimText panel is gone.
        Program.Execute("LevelCore ChangeViewMode");
        FireAt(boar);
        Assert.Equal(0f, boar.Health);
        Assert.Equal("Heart", GameObject.Find("AnimBodyText").GetComponent<UILabel>().text);
        Assert.False(boar.IsAlive);
        Assert.Equal(5, boar.StateMachine.mCurrentId);
        Frames.Step(3.1f);
        Assert.Null(GameObject.Find("AnimText"));
    }

    [Fact]
    public void TheGoalKillFreezesTheAnimalsForTheLastShotThenTheLevelIsWon()
    {
        GameManger gameManger = World.StartLevel(0);
        Animal boar = SideOnBoar();
        Animal deer = Spawn("Deer", 0);
        Program.Execute("LevelCore ChangeViewMode");
        // In thermal view this kill meets the goal, so the camera's last show starts and the deer
        // is frozen with it. 2.1 s later both have ended and the level is Won.
        FireAt(boar);
        Assert.True(SingletonUnity<PlayerCamera>.Instance.IsDoingLastShow());
        Assert.True(deer.isStartLastShow);
        Frames.Step(2.1f);
        Assert.False(SingletonUnity<PlayerCamera>.Instance.IsDoingLastShow());
        Assert.False(deer.isStartLastShow);
        Assert.Equal(LevelManager.LevelState.Won, gameManger.LevelManager.CurrentLeveState);
    }

    [Fact]
    public void AnyHitKillsADeerAndItGoesBackToThePoolForTheNextOne()
    {
        World.StartLevel(0);
        Animal deer = Spawn("Deer", 2);
        // Any hit kills a deer: it reaches state 5 at once, and 5 s later it is inactive and no
        // longer on node 2.
        FireAt(deer);
        Assert.False(deer.IsAlive);
        Assert.Equal(5, deer.StateMachine.mCurrentId);
        Frames.Step(5f);
        Assert.False(deer.gameObject.active);
        Assert.DoesNotContain(deer, Nodes()[2].Animals);
        // The next deer request returns the same object, reset to 100 health and state 0.
        Animal next = Spawn("Deer", 1);
        Assert.Same(deer, next);
        Assert.True(next.IsAlive);
        Assert.Equal(100f, next.Health);
        Assert.Equal(0, next.StateMachine.mCurrentId);
    }

    [Fact]
    public void AShotThatMissesChangesNothing()
    {
        World.StartLevel(0);
        Animal boar = SideOnBoar();
        // This screen point hits nothing, so health, last shot and state stay as they were.
        Fire(new Vector3(480f, 600f, 0f));
        Assert.Equal(100f, boar.Health);
        Assert.Null(boar.GetLastShotInfo(false));
        Assert.Equal(0, boar.StateMachine.mCurrentId);
    }

    [Fact]
    public void AChargeThatReachesThePlayerStrikesAndTheLevelIsLost()
    {
        GameManger gameManger = World.StartLevel(0);
        Animal boar = Spawn("Boar", 2);
        // StartAttack sets state 6. After 12 s of charging the boar reaches the player, moves to
        // state 7 and ends play.
        boar.StartAttack();
        Assert.Equal(6, boar.StateMachine.mCurrentId);
        Frames.Step(12f);
        Assert.Equal(7, boar.StateMachine.mCurrentId);
        Assert.NotEqual(LevelManager.LevelState.Playing, gameManger.LevelManager.CurrentLeveState);
    }

    [Fact]
    public void DamageIsTheBestPartsAndScoreFollowsTheReportedPart()
    {
        World.StartLevel(0);
        // Hit's 40 damage comes back as 80 with Head chosen over Leg, worth 300. In thermal view a
        // Heart hit gives 120, worth 600, and kills.
        Animal.ShotInfo wound = Hit(SideOnBoar(), "Leg", "Head");
        Assert.Equal(80f, wound.damage);
        Assert.Equal("Head", wound.bodyData.BodyName);
        Assert.Equal(300f, wound.score);
        Program.Execute("LevelCore ChangeViewMode");
        Animal.ShotInfo kill = Hit(Spawn("Boar", 0), "Heart");
        Assert.Equal(120f, kill.damage);
        Assert.Equal(600f, kill.score);
        Assert.True(kill.isKill);
    }

    [Fact]
    public void OnceTheGoalOrganIsHitOnlyAHigherPartReplacesIt()
    {
        World.StartLevel(0);
        Animal boar = Spawn("Boar", 0);
        // This changes the shared level table, so the finally block restores the empty organ name
        // for later tests.
        DataManager.Levels[0].organName = "Heart";
        try
        {
            Program.Execute("LevelCore ChangeViewMode");
            // With Heart as the goal organ, a Lung listed after it does not replace it.
            Assert.Equal("Heart", Hit(boar, "Leg", "Heart", "Lung").bodyData.BodyName);
        }
        finally
        {
            DataManager.Levels[0].organName = "";
        }
    }

    [Fact]
    public void PathsTakeTheShortestWayWithinTheRegion()
    {
        World.Fresh();
        Node a = MakeNode(0, 0, 0);
        Node near = MakeNode(0, 5, 1);
        Node far = MakeNode(0, -20, 0);
        Node end = MakeNode(0, 0, 10);
        Node other = MakeNode(1, 1, 5);
        a.links = new Node[] { far, other, near };
        far.links = new Node[] { end };
        near.links = new Node[] { end };
        other.links = new Node[] { end };
        // Without a region, length decides: a-other-end is about 5.1 + 5.1 = 10.2, a-near-end
        // about 5.1 + 10.3 = 15.4, and a-far-end about 20 + 22.4 = 42.4. Limited to region 0,
        // other (region 1) drops out and near wins.
        Assert.Equal(new Node[] { a, other, end }, NavPath.GetPath(a, end));
        Assert.Equal(new Node[] { a, near, end }, NavPath.GetPath(0, a, end));
        // end has no links, so nothing leads back to a and the result is null.
        Assert.Null(NavPath.GetPath(end, a));
        // A 2-step wander from a yields 3 nodes. Every link of a leads only to end, so end is last
        // whichever link is taken.
        Node[] wander = NavPath.GetPath(a, 2);
        Assert.Equal(3, wander.Length);
        Assert.Same(end, wander[2]);
    }

    private static Node MakeNode(int region, float x, float z)
    {
        GameObject gameObject = new GameObject("Node");
        gameObject.transform.position = new Vector3(x, 0f, z);
        Node node = gameObject.AddComponent<Node>();
        node.regionIndex = region;
        // Links start as an empty array rather than null, so a node with no outgoing links can
        // still be searched.
        node.links = new Node[0];
        return node;
    }

    [Fact]
    public void NoAnimalIsMadeWhileTheRegionHoldsItsFill()
    {
        World.StartLevel(0);
        AnimalFactroy factory = Singleton<AnimalFactroy>.Instance;
        // Level 0 starts with two animals.
        Assert.Equal(2, ListedUnity<Animal>.Instances.Count);
        Assert.Null(factory.CreateAnim(DataManager.GetAnimData("Deer"), Nodes()[2], 0, 2));
        // Once one animal is marked dead, the same request with 2 succeeds, so dead animals do not
        // count toward the fill.
        ListedUnity<Animal>.Instances[0].IsAlive = false;
        Assert.NotNull(factory.CreateAnim(DataManager.GetAnimData("Deer"), Nodes()[2], 0, 2));
    }

    [Fact]
    public void AttackOddsOfMinusOneNeverAttackAndOfHundredAlwaysUnlessTheAnimalCannot()
    {
        LevelData level = World.StartLevel(0).LevelManager.LevelData;
        try
        {
            // Odds of 100 make a boar attack, yet a deer still does not; -1 stops the boar. The
            // finally block restores -1.
            level.attackPlayerValue = 100;
            Assert.True(Spawn("Boar", 0).AttackPlayer);
            Assert.False(Spawn("Deer", 1).AttackPlayer);
            level.attackPlayerValue = -1;
            Assert.False(Spawn("Boar", 2).AttackPlayer);
        }
        finally
        {
            level.attackPlayerValue = -1;
        }
    }
}
