/*
 * Drives combat components through Host: each test wires fields by hand, feeds in clicks, touches,
 * collisions and triggers, advances time with Host.Step or Host.Run, and then checks how many
 * objects of a name exist, where they stand and how they move or animate. Prefab objects go
 * through Host.Hold first, and the expected counts leave those held objects out, so only spawned
 * copies are counted. Assert.True or Assert.False on a component relies on Object's bool
 * conversion, which turns false once the object has been destroyed.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class CombatTests : Scene
{
    /// <summary>
    /// Counts objects whose name matches exactly, so spawned copies must keep the prefab's name for
    /// these counts to rise.
    /// </summary>
    static int Count(string name) => Host.Objects.Count(g => g.name == name);

    /// <summary>
    /// Without a collider argument, the hit comes from a new body named Projectile that carries the
    /// given tag; the damage tests vary only that tag ("Missle", "Enemy", "Rock").
    /// </summary>
    static Collision Hit(string tag, Collider by = null) => new Collision { collider = by ?? Body("Projectile", tag) };

    [Fact]
    public void LauncherFiresAtMostOncePerReloadTimeAndTheRocketFliesForward()
    {
        var rocket = Add<RocketForce>("Rocket");
        rocket.speed = 10;
        var launcher = Add<e>("Launcher");
        launcher.rocketprefabe = Host.Hold(rocket.gameObject).transform;
        // One pad object serves as both launch position and launch rotation, and its yaw of 90
        // degrees turns forward onto +x.
        launcher.lunchposition = launcher.luncherRotation = new GameObject("Pad");
        launcher.lunchposition.transform.position = new Vector3(1, 2, 3);
        launcher.luncherRotation.transform.rotation = Quaternion.Euler(0, 90, 0);
        // The first click must fire, a click 0.1 s later must not, and a third click followed by a
        // 0.25 s step must add a second rocket.
        Host.Click(560, 290);
        Host.Step(0.1f);
        Host.Click(560, 290);
        Host.Step(0.1f);
        Assert.Equal(1, Count("Rocket"));
        // (2, 2, 3) is the pad at (1, 2, 3) moved by one 0.1 s step at speed 10 along +x, so the
        // rocket covers the distance of only one of the two steps.
        Near(new Vector3(2, 2, 3), GameObject.Find("Rocket").transform.position);
        Host.Click(560, 290);
        Host.Step(0.25f);
        Assert.Equal(2, Count("Rocket"));
    }

    [Fact]
    public void TouchOverTheCentreButtonFiresACube()
    {
        var centre = Add<touchrocket>("centre");
        // The button's inset spans 0 to 100 on both axes, so the touch at (500, 50) falls outside
        // and must fire nothing, while (50, 50) lies inside.
        centre.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
        centre.cubee = Host.Hold(new GameObject("Cube"));
        centre.poss = new GameObject("Muzzle").transform;
        Host.Touch(500, 50, TouchPhase.Began);
        Host.Step();
        Assert.Equal(0, Count("Cube"));
        Host.Touch(50, 50, TouchPhase.Began);
        Host.Step();
        Assert.Equal(1, Count("Cube"));
    }

    /// <summary>
    /// Builds a rocket prefab with a Rigidbody, an explosion prefab and itself as the object to
    /// destroy, holds it, and returns the Rocket on an instantiated copy at the origin, so the
    /// tests watch that copy.
    /// </summary>
    static Rocket LaunchRocket()
    {
        var prefab = Add<Rocket>("Rocket");
        prefab.gameObject.AddComponent<Rigidbody>();
        prefab.explosion = Host.Hold(new GameObject("Explosion"));
        prefab.rockettodestroy = prefab.gameObject;
        Host.Hold(prefab.gameObject);
        return (Rocket)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
    }

    [Fact]
    public void RocketExplodesAtItsFirstContactAndIsRemoved()
    {
        var rocket = LaunchRocket();
        Host.Step();
        var contact = new ContactPoint { point = new Vector3(0, 0, 4), normal = Vector3.up };
        // The explosion's position is compared with the contact point (0, 0, 4), so the explosion
        // must be placed at the contact and not at the rocket.
        Host.Collide(rocket.gameObject, new Collision { collider = Body("Wall"), contacts = new[] { contact } });
        Host.Step();
        Assert.False(rocket);
        Near(contact.point, GameObject.Find("Explosion").transform.position);
    }

    [Fact]
    public void RocketThatHitsNothingIsRemovedAfterItsTimeOut()
    {
        var rocket = LaunchRocket();
        // Six 0.5 s steps make 3 s with the rocket still present; it must be gone by 3.5 s, and a
        // timed-out rocket must leave no explosion behind.
        Host.Run(6, 0.5f);
        Assert.True(rocket);
        Host.Step(0.5f);
        Assert.False(rocket);
        Assert.Equal(0, Count("Explosion"));
    }

    /// <summary>
    /// Shared by both blast components: crates at x = 2 and x = 6 must fall inside and outside the
    /// blast's reach respectively, and timeout sets when the blast object itself is checked.
    /// </summary>
    static void Explodes(Func<GameObject, MonoBehaviour> blast, float timeout)
    {
        // A crate is a Probe with a Collider, which Physics.OverlapSphere finds by the distance of
        // its transform position, and a Rigidbody to take the push.
        Probe Crate(string name, float x)
        {
            var crate = Add<Probe>(name);
            crate.gameObject.AddComponent<Collider>();
            crate.gameObject.AddComponent<Rigidbody>();
            crate.transform.position = new Vector3(x, 0, 0);
            return crate;
        }
        var near = Crate("Near", 2);
        var far = Crate("Far", 6);
        var explosion = blast(new GameObject("Blast"));
        var particles = explosion.gameObject.AddComponent<ParticleEmitter>();
        // After the first 0.25 s the near crate must show 60 damage and a push along +x, away from
        // the blast, while the far crate stays untouched; emission must be off by 0.75 s.
        Host.Step(0.25f);
        Assert.Equal(60, near.damage, 3);
        Assert.Equal(0, far.damage);
        Assert.True(near.rigidbody.velocity.x > 0);
        Assert.Equal(Vector3.zero, far.rigidbody.velocity);
        Assert.True(particles.emit);
        Host.Run(2, 0.25f);
        Assert.False(particles.emit);
        // With timeout 1 the last two checks fall at 1.5 s (still present) and 1.75 s (gone); with
        // timeout 2 at 2.5 s and 2.75 s.
        Host.Run((int)(timeout / 0.25f) - 1, 0.25f);
        Assert.True(explosion);
        Host.Step(0.25f);
        Assert.False(explosion);
    }

    [Fact]
    public void ExplosionTriggerDamagesByDistancePushesAndExpires() => Explodes(g => g.AddComponent<ExplosionTrigger>(), 1);

    [Fact]
    public void KDamagesByDistancePushesAndExpires() => Explodes(g => g.AddComponent<k>(), 2);

    [Fact]
    public void TurretTargetsTheTruckFiresFromEveryMuzzleAndStopsWhenItLeaves()
    {
        var turret = Add<TurretController>("Turret");
        turret.turretBall = new GameObject("Ball").transform;
        turret.muzzlePostion = new[] { new GameObject("Muzzle1").transform, new GameObject("Muzzle2").transform };
        turret.myProjectile = Host.Hold(new GameObject("Shell"));
        var truck = Body("TruckBody");
        truck.transform.position = new Vector3(10, 0, 0);
        // Before any trigger, the truck at x = 10 must draw no fire.
        Host.Step(0.25f);
        Assert.Equal(0, Count("Shell"));
        Host.Trigger(turret.gameObject, truck);
        // After the truck enters, 1 s of steps must give one shell per muzzle, two in all, with
        // the ball turned toward +x; the next 0.25 s step must bring a second volley.
        Host.Run(4, 0.25f);
        Assert.Equal(2, Count("Shell"));
        Assert.True((turret.turretBall.rotation * Vector3.forward).x > 0.1f);
        Host.Step(0.25f);
        Assert.Equal(4, Count("Shell"));
        // Once the truck has left, 2 more seconds must add no shell.
        Host.Trigger(turret.gameObject, truck, enter: false);
        Host.Run(8, 0.25f);
        Assert.Equal(4, Count("Shell"));
    }

    [Fact]
    public void TowerFallsOnTheThirdMissileAndExplodes()
    {
        var tower = Add<DamageTowerRreference>("Tower");
        tower.WitchObjectToDestry = tower.gameObject;
        tower.explosion = Host.Hold(new GameObject("Explosion"));
        tower.transform.position = new Vector3(0, 0, 7);
        // The Rock hit does not count: after missile, rock, missile the tower still stands, and
        // the next Missle hit fells it, with the explosion at the tower's own (0, 0, 7).
        foreach (var tag in new[] { "Missle", "Rock", "Missle" }) Host.Collide(tower.gameObject, Hit(tag));
        Host.Step();
        Assert.True(tower);
        Host.Collide(tower.gameObject, Hit("Missle"));
        Host.Step();
        Assert.False(tower);
        Near(new Vector3(0, 0, 7), GameObject.Find("Explosion").transform.position);
    }

    [Theory]
    [InlineData(100, false)]
    [InlineData(150, true)]
    public void SmallRobotFallsOnlyWhenHealthReachesExactlyZero(int health, bool survives)
    {
        var robot = Add<SmallRobotDamage>("Robot");
        robot.CurrentHealth = health;
        robot.WitchObjectToDestry = robot.gameObject;
        robot.explosion = Host.Hold(new GameObject("Explosion"));
        // Two missile hits must bring 100 health to the fall, destroying the robot and leaving one
        // Explosion, while 150 stays standing with none.
        Host.Collide(robot.gameObject, Hit("Missle"));
        Host.Collide(robot.gameObject, Hit("Missle"));
        Host.Step();
        Assert.Equal(survives, (bool)robot);
        Assert.Equal(survives ? 0 : 1, Count("Explosion"));
    }

    [Fact]
    public void TruckLosesFiftyPerEnemyHitAndExplodesAtZero()
    {
        var truck = Add<TruckDamage>("Truck");
        truck.truckHealthText = Add<GUIText>("Health");
        truck.WitchObjectToDestry = new GameObject("Cab");
        truck.WitchObjectToDestry.transform.position = new Vector3(1, 2, 3);
        truck.explosion = Host.Hold(new GameObject("Explosion"));
        var smoke = Add<ParticleEmitter>("Smoke");
        smoke.emit = true;
        smoke.transform.parent = truck.transform;
        // After one Enemy and one Missle hit the text must read 50; a second Enemy hit must read
        // 0, destroy the truck, turn off the child Smoke emitter and place the explosion at the
        // Cab's (1, 2, 3) rather than at the truck.
        foreach (var tag in new[] { "Enemy", "Missle" }) Host.Collide(truck.gameObject, Hit(tag));
        Host.Step();
        Assert.Equal("Health: 50/10000", truck.truckHealthText.text);
        Assert.True(truck);
        Host.Collide(truck.gameObject, Hit("Enemy"));
        Host.Step();
        Assert.Equal("Health: 0/10000", truck.truckHealthText.text);
        Assert.False(truck);
        Assert.False(smoke.emit);
        Assert.Equal(1, Count("Explosion"));
        Near(new Vector3(1, 2, 3), GameObject.Find("Explosion").transform.position);
    }

    [Fact]
    public void ZombieStandsUpOnOneHitAndIsRemovedThreeSecondsLater()
    {
        var zombie = Add<ZombieDamage1>("Zombie");
        zombie.solder1 = zombie.zombietodesrtoy = zombie.gameObject;
        zombie.gameObject.AddComponent<Animation>();
        Host.Collide(zombie.gameObject, Hit("Missle"));
        // After the hit, the standup clip must play backwards at speed -1; the object still exists
        // after 3 s of steps and must be gone at 3.5 s.
        Host.Step(0.5f);
        Assert.True(zombie.animation.IsPlaying("standup"));
        Assert.Equal(-1, zombie.animation["standup"].speed);
        Host.Run(5, 0.5f);
        Assert.True(zombie);
        Host.Step(0.5f);
        Assert.False(zombie);
    }

    [Fact]
    public void SoldierDiesOnOneHitAndIsRemovedThreeSecondsLater()
    {
        var soldier = Add<ZombieOrSolderDamage>("Soldier");
        soldier.solder1 = soldier.gameObject;
        soldier.gameObject.AddComponent<Animation>();
        Host.Collide(soldier.gameObject, Hit("Missle"));
        // Same timing as the zombie but with the die clip: present at 3 s, gone at 3.5 s.
        Host.Step(0.5f);
        Assert.True(soldier.animation.IsPlaying("die"));
        Host.Run(5, 0.5f);
        Assert.True(soldier);
        Host.Step(0.5f);
        Assert.False(soldier);
    }

    [Fact]
    public void HumanIsPushedOnlyByTheAssignedCar()
    {
        var human = Add<KillByHIt>("Human");
        human.gameObject.AddComponent<Rigidbody>();
        human.car = new GameObject("Car");
        // A hit from any collider other than the assigned car must leave the velocity at zero.
        Host.Collide(human.gameObject, new Collision { collider = Body("Other"), relativeVelocity = new Vector3(2, 3, 0) });
        Host.Step();
        Assert.Equal(Vector3.zero, human.rigidbody.velocity);
        Host.Collide(human.gameObject, new Collision { collider = human.car.AddComponent<Collider>(), relativeVelocity = new Vector3(2, 3, 0) });
        // At mass 1, AddForce's force / mass × deltaTime turns 200 and 300 into 8 and 12 for this
        // 0.04 s step, and the 10 a frame adds 0.4 on each axis.
        Host.Step(0.04f);
        // 200 and 300 from the impact, then 10 a frame until 0.1 s have passed: four frames of 0.04 s.
        Near(new Vector3(8.4f, 12.4f, 0), human.rigidbody.velocity);
        // Only three of these four frames still add 0.4 before 0.1 s has passed: 8.4 + 1.2 = 9.6
        // and 12.4 + 1.2 = 13.6.
        Host.Run(4, 0.04f);
        Near(new Vector3(9.6f, 13.6f, 0), human.rigidbody.velocity);
    }

    [Fact]
    public void ChaserWalksItsRouteChasesThePlayerNearAndStopsClose()
    {
        var enemy = Add<EnemyChaser>("Enemy");
        enemy.gameObject.AddComponent<Rigidbody>();
        enemy.gameObject.AddComponent<Animation>();
        // Index 0 is left null and the route starts at index 1; the player at distance 30 is too
        // far to be chased.
        enemy.waypoint = new[] { null, new GameObject("Waypoint").transform };
        enemy.waypoint[1].position = new Vector3(0, 0, 50);
        enemy.player = new GameObject("Player").transform;
        enemy.player.position = new Vector3(30, 0, 0);
        Host.Run(2);
        // After two steps the velocity must point straight at the waypoint along +z at speed 20,
        // with the walk clip playing.
        Near(new Vector3(0, 0, 20), enemy.rigidbody.velocity);
        Assert.True(enemy.animation.IsPlaying("walk"));
        // At 8 units the player is near enough to be chased with the attack clip.
        enemy.player.position = enemy.transform.position + new Vector3(8, 0, 0);
        Host.Step();
        // The -0.4 is the distance the enemy itself covers along z in this step at speed 20, so
        // the direction runs from its new position to the player.
        Near(new Vector3(8, 0, -0.4f).normalized * 20, enemy.rigidbody.velocity);
        Assert.True(enemy.animation.IsPlaying("attack"));
        Host.Run(100);
        Near((enemy.player.position - enemy.transform.position).normalized, enemy.transform.rotation * Vector3.forward);
        // At 4 units away the enemy must stand still, with zero velocity.
        enemy.player.position = enemy.transform.position + new Vector3(4, 0, 0);
        Host.Step();
        Assert.Equal(Vector3.zero, enemy.rigidbody.velocity);
    }

    [Theory]
    [InlineData(true, "walk")]
    [InlineData(false, "idle")]
    public void WaypointMoverLoopsOrStopsAndItsRobotWalksOrIdles(bool loop, string clip)
    {
        var mover = Add<SimpleWaypointMover>("Robot");
        mover.gameObject.AddComponent<Rigidbody>();
        mover.gameObject.AddComponent<Animation>();
        mover.gameObject.AddComponent<SimpleCrossfade>().robot = mover.gameObject;
        mover.loop = loop;
        mover.speed = 10;
        mover.waypoint = new[] { null, new GameObject("Waypoint").transform };
        mover.waypoint[1].position = new Vector3(0, 0, 2);
        // Ten 0.1 s steps at speed 10 reach the waypoint 2 away well within 1 s; with loop set the
        // robot must keep moving at 10 and walk, without it must stop and idle, and the wrap mode
        // is Loop in both cases.
        Host.Run(10, 0.1f);
        Assert.Equal(loop ? 10 : 0, mover.rigidbody.velocity.magnitude, 3);
        Assert.True(mover.animation.IsPlaying(clip));
        Assert.Equal(WrapMode.Loop, mover.animation.wrapMode);
    }

    [Fact]
    public void WalkerTurnsWithHorizontalRunsWithShiftAndReportsItsSpeed()
    {
        var walker = Add<SampleMoveScript>("Walker");
        walker.gameObject.AddComponent<CharacterController>();
        var probe = walker.gameObject.AddComponent<Probe>();
        Host.Axis("Horizontal", 1);
        // Ninety degrees of yaw in 0.45 s means a turn of 200 degrees per second.
        Host.Step(0.45f);
        Assert.Equal(90, walker.transform.eulerAngles.y, 3);
        Host.Axis("Horizontal", 0);
        Host.Axis("Vertical", 1);
        Host.Key(KeyCode.LeftShift, true);
        // Facing +x after the turn, 0.5 s of Vertical with LeftShift must give 7.5 along x, that
        // is 15 per second, the speed the Probe must record; CharacterController.SimpleMove moves
        // only on x and z, scaled by Time.deltaTime.
        Host.Step(0.5f);
        Near(new Vector3(7.5f, 0, 0), walker.transform.position);
        Assert.Equal(15, probe.speed);
    }

    [Fact]
    public void TiltMovesAtMostSpeedPerSecond()
    {
        var ball = Add<accelometere>("Ball");
        Input.acceleration = new Vector3(0.5f, 0, 0);
        // A tilt of 0.5 moves 2.5 in 0.5 s, that is 5 per second, while a tilt of 3 moves only 5
        // more, 10 per second, so a strong tilt is held to that rate.
        Host.Step(0.5f);
        Near(new Vector3(2.5f, 0, 0), ball.transform.position);
        Input.acceleration = new Vector3(3, 0, 0);
        Host.Step(0.5f);
        Near(new Vector3(7.5f, 0, 0), ball.transform.position);
    }

    [Fact]
    public void WaypointDrawsItsIconWhereItStands()
    {
        Add<waypoint>("Waypoint").transform.position = new Vector3(1, 2, 3);
        // A normal step must draw no icon; only Host.DrawGizmos records one, at the waypoint's (1,
        // 2, 3).
        Host.Step();
        Assert.Empty(Host.Icons);
        Host.DrawGizmos();
        Assert.Equal(new[] { (new Vector3(1, 2, 3), "waypoint.psd") }, Host.Icons);
    }
}
