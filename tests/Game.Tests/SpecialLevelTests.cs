/*
 * Tests special levels started through Start, which resets the world, sets the game helper to
 * TRUCK_STATE and starts the level directly. The tests treat level 1 as a wave level and level 3
 * as a motion hunt. They step frames and then watch the live Animal list, node states, camera
 * position, animal state machine ids, the music clip and a decal material's offset.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpecialLevelTests
{
    private static GameManger Start(int level)
    {
        World.Fresh();
        // With TRUCK_STATE set, camera jolts occur. The jolt test's World.StartLevel run skips
        // this call and sees none.
        PlayerDataManager.SetGameHelper(GameHelperManager.HelpState.TRUCK_STATE);
        GameManger gameManger = SingletonDontDestoryUnity<GameManger>.Instance;
        gameManger.StartLevel(DataManager.Levels[level]);
        Frames.Step(0.1f);
        return gameManger;
    }

    private static Transform Camera()
    {
        return SingletonUnity<PlayerCamera>.Instance.transform;
    }

    [Fact]
    public void WaveLevelSpawnsItsTargetOnInStateNodesWithinTheFillAndNeverTimesOut()
    {
        GameManger gameManger = Start(1);
        HashSet<Animal> seen = new HashSet<Animal>();
        // Over 2100 zero-length frames, each animal is checked once, when first seen, to be a Deer
        // on an InState node. The live count must stay at 4 or fewer in every frame.
        for (int frame = 0; frame < 2100; frame++)
        {
            int alive = 0;
            foreach (Animal animal in ListedUnity<Animal>.Instances)
            {
                if (seen.Add(animal))
                {
                    Assert.Equal("Deer", animal.AnimalData.AnimalName);
                    Assert.Equal(Node.LevelState.InState, animal.CurrentNode.levelState_0);
                }
                alive += animal.gameObject.active && animal.IsAlive ? 1 : 0;
            }
            Assert.InRange(alive, 0, 4);
            Frames.Step(0f);
        }
        Assert.NotEmpty(seen);
        // After all frames the level is still Playing, so no timeout has ended it.
        Assert.Equal(LevelManager.LevelState.Playing, gameManger.LevelManager.CurrentLeveState);
        // A pass that finds no InState node spawns nothing, and the waves go on once one is back.
        Node[] nodes = Singleton<NodeManager>.Instance.GetRegionIndexNodes(0);
        nodes[0].levelState_0 = nodes[1].levelState_0 = Node.LevelState.OutState;
        Frames.Step(20f);
        // A copy is iterated, so the live list may change while animals are destroyed.
        foreach (Animal animal in ListedUnity<Animal>.Instances.ToArray())
        {
            Singleton<AnimalFactroy>.Instance.DestroyAnimal(animal, true);
        }
        nodes[0].levelState_0 = nodes[1].levelState_0 = Node.LevelState.InState;
        bool back = false;
        // Allows up to 300 frames for an active animal to appear once both nodes are InState
        // again.
        for (int frame = 0; frame < 300 && !back; frame++)
        {
            Frames.Step(0f);
            back = ListedUnity<Animal>.Instances.Exists(delegate(Animal animal) { return animal.gameObject.active; });
        }
        Assert.True(back);
    }

    [Fact]
    public void MotionHuntDrivesTheCurveScattersAndSpawnsWhereTheCameraMeetsTheZonesAndEndsOnce()
    {
        // ends counts LevelTimeEnd messages. The handler is removed in finally so later tests do
        // not add to the count.
        int ends = 0;
        System.Action<object> count = delegate(object sender) { ends++; };
        Messager.LevelTimeEnd += count;
        try
        {
            GameManger gameManger = Start(3);
            Assert.Equal(AudioManager.string_14, SingletonDontDestoryUnity<AudioManager>.Instance.GetComponent<AudioSource>().clip.name);
            List<Animal> animals = ListedUnity<Animal>.Instances;
            Assert.Equal(2, animals.Count);

            float z = Camera().position.z;
            Frames.Step(1f);
            // slow is the camera's z travel in the first second. Nineteen seconds later, one
            // second must cover more than 1.8 times that.
            float slow = Camera().position.z - z;
            // The tip zone lies on the ground from the load; only the moving camera sets it off.
            foreach (Animal animal in animals)
            {
                Assert.InRange(animal.StateMachine.mCurrentId, 0, 1);
            }
            // After 11 more seconds no animal is in state 0 or 1.
            Frames.Step(11f);
            foreach (Animal animal in animals)
            {
                Assert.NotEqual(0, animal.StateMachine.mCurrentId);
                Assert.NotEqual(1, animal.StateMachine.mCurrentId);
            }
            Frames.Step(7f);
            z = Camera().position.z;
            Frames.Step(1f);
            Assert.True(Camera().position.z - z > slow * 1.8f);
            // By now both animals stand on the two nodes of region 1.
            Assert.Equal(2, Singleton<NodeManager>.Instance.GetRegionIndexNodes(1)[0].Animals.Count + Singleton<NodeManager>.Instance.GetRegionIndexNodes(1)[1].Animals.Count);

            Frames.Step(25f);
            // About 45 s in total: the time end has fired exactly once and the level is Failed.
            Assert.Equal(1, ends);
            Assert.Equal(LevelManager.LevelState.Failed, gameManger.LevelManager.CurrentLeveState);
        }
        finally
        {
            Messager.LevelTimeEnd -= count;
        }
    }

    [Fact]
    public void TriggersInThePrologueSecondAreIgnored()
    {
        Start(3);
        // A trigger in the first second adds nothing. One second later a trigger adds two animals,
        // taking the count from 2 to 4.
        SingletonUnity<SpecialLevelManager>.Instance.TrigerNew();
        Assert.Equal(2, ListedUnity<Animal>.Instances.Count);
        Frames.Step(1f);
        SingletonUnity<SpecialLevelManager>.Instance.TrigerNew();
        Assert.Equal(4, ListedUnity<Animal>.Instances.Count);
    }

    [Fact]
    public void JoltsComeInPairsAtTheWeaponsBeatAndNotInTheTruckTutorial()
    {
        Start(3);
        List<float> offsets = new List<float>();
        for (int frame = 0; frame < 300; frame++)
        {
            Frames.Step(0f);
            // Records each frame's distance from camera height 2. The first value above 0.01 must
            // come in frames 240 to 260 and lie between 0.033 and 0.043, and 15 frames later the
            // value must lie between 0.011 and 0.021.
            offsets.Add(Mathf.Abs(Camera().position.y - 2f));
        }
        int first = offsets.FindIndex(delegate(float offset) { return offset > 0.01f; });
        Assert.InRange(first, 240, 260);
        Assert.InRange(offsets[first], 0.033f, 0.043f);
        Assert.InRange(offsets[first + 15], 0.011f, 0.021f);

        // Restarting through World.StartLevel without TRUCK_STATE keeps the camera at height 2, to
        // four decimals, for all 300 frames.
        World.StartLevel(3);
        for (int frame = 0; frame < 300; frame++)
        {
            Frames.Step(0f);
            Assert.Equal(2f, Camera().position.y, 4);
        }
    }

    [Fact]
    public void DecalOffsetFallsOneUnitASecondAndWraps()
    {
        Start(3);
        Material decal = GameObject.Find("Decal").renderer.sharedMaterial;
        float start = decal.GetTextureOffset("_DecalTex").x;
        Frames.Step(0.5f);
        // 0.5 s lowers the x offset by 0.5, to three decimals. At 1.1 s the offset has wrapped
        // into -0.25 to 0 instead of reaching start minus 1.1.
        Assert.Equal(start - 0.5f, decal.GetTextureOffset("_DecalTex").x, 3);
        Frames.Step(0.6f);
        Assert.InRange(decal.GetTextureOffset("_DecalTex").x, -0.25f, 0f);
    }
}
