/*
 * Tests drive Enemy through Engine.Frame at 60 steps a second, in a scene built like the
 * example's: a "Player" with a Rigidbody and Moves, plus 24 waypoints in three rows of eight.
 * GameObject.All and Coroutine.Waiting are static, so the constructor calls Engine.Clear before
 * building anything. Each test calls Spawn, moves the player relative to the enemy, steps frames,
 * and then reads the agent's destination and speed, the animator floats, Hps and isKinematic.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>
/// Runs Enemy through the stand-in's frames, in a scene made as the example makes it. Each test
/// empties the scene first, so none finds another's "Player".
/// </summary>
public class EnemyTests
{
    private const float Step = 1f / 60f;

    private readonly GameObject player;

    private readonly Moves moves;

    private readonly Rigidbody body;

    private readonly Transform[] waypoints = new Transform[24];

    private GameObject enemyObject;

    private Enemy enemy;

    private NavMeshAgent agent;

    private Animator animator;

    public EnemyTests()
    {
        Engine.Clear();
        player = new GameObject("Player");
        player.transform.position = new Vector3(100f, 0f, 100f);
        body = player.AddComponent<Rigidbody>();
        moves = player.AddComponent<Moves>();
        for (int k = 0; k < waypoints.Length; k++)
        {
            waypoints[k] = new GameObject("Waypoint" + k).transform;
            // Waypoint k sits at (k%8*3, 0, k/8*3). For example, waypoint 10 is at (6, 0, 3), so
            // each row of eight shares a z of 0, 3 or 6.
            waypoints[k].position = new Vector3(k % 8 * 3f, 0f, k / 8 * 3f);
        }
    }

    private void Spawn(string tag)
    {
        enemyObject = new GameObject("Enemy");
        enemyObject.tag = tag;
        // The enemy starts 3 units short of waypoint 0, which sits at the origin.
        enemyObject.transform.position = new Vector3(-3f, 0f, 0f);
        agent = enemyObject.AddComponent<NavMeshAgent>();
        animator = enemyObject.AddComponent<Animator>();
        // AddComponent sends Awake at once, so the player must already exist when this runs.
        enemy = enemyObject.AddComponent<Enemy>();
        // The waypoints are set after Awake but before the first Frame sends Update.
        enemy.NavTiranfrom = waypoints;
    }

    private void Frames(int count)
    {
        for (int k = 0; k < count; k++)
        {
            Engine.Frame(Step);
        }
    }

    private void PutPlayer(float dx)
    {
        Vector3 at = enemyObject.transform.position;
        player.transform.position = new Vector3(at.x + dx, 0f, at.z);
    }

    private int Heading()
    {
        // Returns -1 when the destination matches no waypoint exactly, for example while it is the
        // player's position.
        return Array.FindIndex(waypoints, w => w.position.Equals(agent.destination));
    }

    private static bool Within(Vector3 a, Vector3 b, float half)
    {
        // Compares only x and z, so half is half the side of a square: 2.1 gives a square 4.2
        // wide.
        return Math.Abs(a.x - b.x) < half && Math.Abs(a.z - b.z) < half;
    }

    private void AssertPose(float value)
    {
        Assert.Equal(value, animator.GetFloat("Run"));
        Assert.Equal(value, animator.GetFloat("Right"));
    }

    [Fact]
    public void PatrolWalksToWaypointZeroThenRollsOneOfItsGroup()
    {
        Spawn("Untagged");
        Frames(1);
        Assert.Equal(0, Heading());
        Assert.Equal(2.5f, agent.speed);
        AssertPose(0f);

        // Steps one frame at a time until the enemy is inside the 2.1 square around waypoint 0.
        while (!Within(enemyObject.transform.position, waypoints[0].position, 2.1f))
        {
            Frames(1);
        }
        Assert.InRange(Heading(), 0, 7);
    }

    [Fact]
    public void ChaseRunsToThePlayer()
    {
        Spawn("Untagged");
        PutPlayer(6f);
        Frames(1);
        Assert.Equal(player.transform.position, agent.destination);
        Assert.Equal(4f, agent.speed);
        AssertPose(1f);
    }

    [Fact]
    public void AttackDrainsHpsAndHoldsThePlayerUntilThePatrolResumes()
    {
        Spawn("Untagged");
        PutPlayer(1f);
        Frames(10);
        // Ten frames at 0.01 each should leave Hps at 99.9, checked to 3 decimal places.
        Assert.Equal(100f - 10 * 0.01f, moves.Hps, 3);
        AssertPose(-1f);
        Assert.True(body.isKinematic);

        player.transform.position = new Vector3(100f, 0f, 100f);
        Frames(1);
        Assert.False(body.isKinematic);
    }

    [Fact]
    public void DeathPlaysThePoseThenDespawnsAfterTwoSeconds()
    {
        Spawn("Untagged");
        enemy.Hp = 0;
        Frames(1);
        AssertPose(-2f);
        // By now 111 frames have run, about 1.85 s, so the enemy is still active. After 15 more
        // frames, about 2.1 s, it should be despawned.
        Frames(110);
        Assert.True(enemyObject.activeSelf);
        Frames(15);
        Assert.False(enemyObject.activeSelf);
    }

    [Theory]
    [InlineData("Grunt", 16, 23)]
    [InlineData("_GruntHP", 8, 15)]
    public void PatrolKeepsToTheGroupOfTheTag(string tag, int first, int last)
    {
        Spawn(tag);
        // 5*60*60 is 18000 frames, five simulated minutes, and the heading is checked after every
        // one.
        for (int k = 0; k < 5 * 60 * 60; k++)
        {
            Frames(1);
            Assert.InRange(Heading(), first, last);
        }
    }

    [Fact]
    public void RolledWaypointZeroIsKeptUntilReached()
    {
        // Waypoint 0 lies far off at lower x; 1 to 7 stand close together by the enemy.
        waypoints[0].position = new Vector3(-12f, 0f, 0f);
        for (int k = 1; k < 8; k++)
        {
            waypoints[k].position = new Vector3(k * 0.2f, 0f, 0f);
        }
        Spawn("Untagged");
        enemyObject.transform.position = new Vector3(0f, 0f, 0f);

        bool toZero = false;
        for (int k = 0; k < 5 * 60 * 60; k++)
        {
            Frames(1);
            // Once the previous frame headed for waypoint 0, the heading must stay 0 until the
            // enemy is within the 2.1 square of it.
            if (toZero && !Within(enemyObject.transform.position, waypoints[0].position, 2.1f))
            {
                Assert.Equal(0, Heading());
            }
            toZero = Heading() == 0;
        }
    }
}
