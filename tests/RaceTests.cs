/*
 * Puts car 101 with robot 201 into a race before each test and leaves it in Dispose, which xUnit
 * runs after each test. Every test therefore starts in a fresh race. Tests apply buffs through
 * BuffManager (aliased B), either by UseBuff or by typed host commands. They then read its ordered
 * list of active buffs, each buff's remaining timer, the per-buff add counts and static flags on
 * the buff types. Some tests call Dispose and Enter themselves to restart with another car or to
 * reset per-race state, and xUnit's Dispose still runs at the end.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using B = BuffManager;
using O = UnityEngine.Object;

/// <summary>In a race: buffs, buff keys and pickups, chase camera and corners.</summary>
public class RaceTests : IDisposable
{
    public RaceTests() { Enter(101, 201); }

    /// <summary>
    /// The car and robot ids must be set on PlayerInfo before ReadyToRace. The race scene is
    /// entered for the current RaceLevel id, with a frame after each step.
    /// </summary>
    static void Enter(int car, int robot)
    {
        Scene.Build();
        PlayerInfo.carModelId = car;
        PlayerInfo.carTransormID = robot;
        UIChange.instance.ReadyToRace();
        Host.Frame();
        SceneManager.EnterScene(RaceLevel.instance.id);
        Host.Frame();
    }

    public void Dispose()
    {
        UIChange.instance.LeaveRace();
        Host.Frame();
    }

    /// <summary>
    /// Ids of the active buffs in list order, which is the order they were taken in.
    /// </summary>
    static int[] Ids() => B.MyBuffList.Select(b => b.BuffId).ToArray();
    /// <summary>
    /// Remaining time as held by the BuffTimer on the buff's timer object.
    /// </summary>
    static float Left(BuffBase b) => b.BuffTimerObj.GetComponent<BuffTimer>().mbuffTime;
    static Player P => PlayerManager.GetPlayer();

    static void Use(params int[] ids)
    {
        // All ids are applied in the same frame, then one frame lets their effects take hold.
        foreach (int id in ids) B.Instance.UseBuff(id);
        Host.Frame();
    }

    [Fact]
    public void OverTakeBuffEndsByItself()
    {
        // The typed OverTake message adds the overtake buff. Its speed effect is still on at 2.9 s
        // and gone by 3.1 s.
        Host.Run("send OverTake");
        Assert.Equal(new[] { Config.OverTakeBuff }, Ids());
        Host.Wait(2.9f);
        Assert.True(B.SpeedFxObj.activeSelf);
        Host.Wait(0.2f);
        Assert.Empty(Ids());
        Assert.False(B.SpeedFxObj.activeSelf);
    }

    [Fact]
    public void MutualBuffIsBlocked()
    {
        // 1003 and 1004 exclude each other: the later one is refused and the first stays.
        Use(1003, 1004);
        Assert.Equal(new[] { 1003 }, Ids());
    }

    [Fact]
    public void AddByTimeRunsLeftPlusOwnTimeUpToAddCountPerRace()
    {
        // Buff 1001 has an own time of 3, so after 1.1 s its timer reads 2.
        Use(1001);
        BuffBase old = B.MyBuffList[0];
        Host.Wait(1.1f);
        Assert.Equal(2, Left(old));
        // A second use replaces the old timer and runs left plus own time: 2 + 3 = 5.
        Use(1001);
        Assert.False(old.BuffTimerObj);
        Assert.Equal(5, Left(B.MyBuffList[0]));
        // Of these two uses only one is taken: 5 + 3 = 8. The add count has reached 3, which is
        // the limit per race.
        Use(1001, 1001);
        Assert.Equal(8, Left(B.MyBuffList.Single()));
        Assert.Equal(3, B.BuffAddCoDict[1001]);
        // The buff ends between 7.8 s and 8.1 s, after which the list is empty.
        Host.Wait(7.8f);
        Assert.Single(Ids());
        Host.Wait(0.3f);
        Assert.Empty(Ids());
        // Leaving and entering again resets the add count, so adding works once more and again
        // gives 5.
        Dispose();
        Enter(101, 201);
        Use(1001);
        Host.Wait(1.1f);
        Use(1001);
        Assert.Equal(5, Left(B.MyBuffList[0]));
    }

    [Fact]
    public void AddByValueSumsAttributes()
    {
        // Four uses leave three entries, because the last 1002 is not listed. The third info entry
        // holds the summed values, Accelerate 20 and TurnSpeed 10.
        Use(1002, 1010, 1002, 1002);
        Assert.Equal(new[] { 1002, 1010, 1002 }, Ids());
        BuffInfo i = B.MyBuffInfoList[2];
        Assert.Equal(new[] { 20f, 10f }, new[] { i.Accelerate, i.TurnSpeed });
    }

    [Fact]
    public void ReplacedBuffEndsTheOld()
    {
        Use(1001);
        GameObject timer = B.MyBuffList[0].BuffTimerObj;
        // 1009 replaces 1001, and the old buff's timer object is destroyed, so it compares false.
        Use(1009);
        Assert.Equal(new[] { 1009 }, Ids());
        Assert.False(timer);
    }

    [Fact]
    public void CoexistSumsBuffInfo()
    {
        // Both buffs stay, and the second info entry sums them to MaxSpeed 30 and Accelerate 5.
        Use(1001, 1012);
        Assert.Equal(new[] { 1001, 1012 }, Ids());
        BuffInfo i = B.MyBuffInfoList[1];
        Assert.Equal(new[] { 30f, 5f }, new[] { i.MaxSpeed, i.Accelerate });
    }

    [Fact]
    public void SprintTurnsCarIntoRobotAndBack()
    {
        // Called without a frame, so the transform sound "225" can be checked right away.
        B.Instance.UseBuff(1005);
        Assert.True(Play.Sound("225"));
        Host.Wait(0.2f);
        // After 0.2 s the player model is the robot clone, running animation 2 at speed 1.3 with
        // one effect under Fx. After another 6.5 s the sprint is over and the car is back.
        Assert.StartsWith("Robot201", P.MeshModel.name);
        Animator anim = P.MeshModel.GetComponentInChildren<Animator>();
        Assert.Equal(2, anim.GetInteger("animId"));
        Assert.Equal(1.3f, anim.speed);
        Assert.Equal(1, P.MeshModel.transform.Find("Fx").childCount);
        Host.Wait(6.5f);
        Assert.False(Sprint.isTransform);
        Assert.StartsWith("Car101", P.MeshModel.name);
    }

    [Fact]
    public void SprintWithoutRobotKeepsCar()
    {
        Dispose();
        // Robot id 0: sprint raises its flag but keeps the same car model, and the flag is cleared
        // by 5.1 s.
        Enter(102, 0);
        GameObject car = P.MeshModel;
        Use(1005);
        Assert.True(Sprint.isTransform);
        Assert.Same(car, P.MeshModel);
        Host.Wait(5.1f);
        Assert.False(Sprint.isTransform);
    }

    [Fact]
    public void ShieldPhantomMagnetFlagsAndIcon()
    {
        Transform c = P.CarBody.transform;
        Renderer mesh = P.MeshModel.transform.Find("Mesh").renderer;
        Shader shader = mesh.material.shader;
        // Phantom swaps the Mesh material's shader to an additive particle one. The buff icon
        // follows the car's Pivot and the magnet child is on layer 16.
        Use(1006, 1007, 1008);
        Assert.True(Shield.m_IsShield && Phantom.isPhantom && Magnet.isAttract);
        Assert.Equal("Mobile/Particles/Additive", mesh.material.shader.name);
        Transform magnet = c.Find("magnet");
        Assert.Equal(16, magnet.gameObject.layer);
        Assert.Equal("daoJu_CiTie", HUDRoot.BuffIcon.GetComponent<UISprite>().spriteName);
        Assert.Equal("Pivot", HUDRoot.BuffIcon.GetComponent<UIFollowTarget>().target.name);
        // After 6.1 s all three flags are off, the original shader is back and both magnet and
        // icon are hidden.
        Host.Wait(6.1f);
        Assert.False(Shield.m_IsShield || Phantom.isPhantom || Magnet.isAttract);
        Assert.Same(shader, mesh.material.shader);
        Assert.False(magnet.gameObject.activeSelf || HUDRoot.BuffIcon.activeSelf);
        // A second magnet reuses the same child and shows it again, so no second one is made.
        Use(1008);
        Assert.Same(magnet, c.Find("magnet"));
        Assert.True(magnet.gameObject.activeSelf);
    }

    [Fact]
    public void BuffListReleaseEndsAll()
    {
        Use(1005, 1006, 1007, 1008);
        // Ends every active buff at once: flags, speed effect and buff icon all go off.
        B.Instance.BuffListRelease();
        Assert.Empty(Ids());
        Assert.False(Sprint.isTransform || Shield.m_IsShield || Phantom.isPhantom || Magnet.isAttract);
        Assert.False(B.SpeedFxObj.activeSelf || HUDRoot.BuffIcon.activeSelf);
    }

    [Fact]
    public void BuffKeysAndPickups()
    {
        // Five key presses, with key 2 pressed twice, leave three buffs in this order.
        foreach (int k in new[] { 1, 2, 3, 2, 4 }) Host.Run("key Alpha" + k);
        Assert.Equal(new[] { 1005, 1006, 1001 }, Ids());
        Host.Find("UI Root/AchUIMgr").SetActive(false);
        // Pickups for 1001 in slots 0 and 1 spawn cubes tagged Buff at z 50 and 100, which are
        // then destroyed.
        new BuffObject(1001, 0);
        new BuffObject(1001, 1);
        var cubes = GameObject.FindGameObjectsWithTag("Buff");
        Assert.Equal(new[] { 50f, 100f }, cubes.Select(c => c.transform.position.z).Order());
        Array.ForEach(cubes, O.Destroy);
        ChatParticipant chat = P.CarBody.AddComponent<ChatParticipant>();
        // Calling BirthIcon twice on one participant leaves a single sprite under HUDRoot, showing
        // the later name and following the participant.
        foreach (string n in new[] { "a", "b" })
        {
            chat.BirthIcon("BuffIcon/Icon", n);
            Host.Frame();
        }
        UISprite icon = HUDRoot.go.GetComponentsInChildren<UISprite>(true).Single();
        Assert.Equal("b", icon.spriteName);
        Assert.Same(chat.transform, icon.GetComponent<UIFollowTarget>().target);
    }

    [Fact]
    public void ChaseCameraAndCorners()
    {
        Transform car = P.CarBody.transform;
        // Car at (5, 2, 7) facing +x (yaw 90). After 1 s the camera sits 3.2 behind on x and 1.4
        // above, at (1.8, 3.4, 7), and aims at the car within 1 degree.
        car.position = new Vector3(5, 2, 7);
        car.rotation = Quaternion.Euler(0, 90, 0);
        Host.Wait(1);
        Transform cam = Host.Find("ChaseCamera").transform;
        Assert.True(Vector3.Distance(new Vector3(1.8f, 3.4f, 7), cam.position) < 0.05f);
        Assert.True(Vector3.Angle(cam.forward, car.position - cam.position) < 1);
        // The corner markers project to the bottom screen corners, x 0 and 1280 at y 0, both at
        // depth 8.
        foreach (int x in new[] { 0, 1280 })
        {
            Vector3 s = Camera.main.WorldToScreenPoint(Host.Find(x == 0 ? "CornerLeft" : "CornerRight").transform.position);
            Assert.True(Vector3.Distance(new Vector3(x, 0, 8), s) < 0.01f);
        }
    }
}
