// The enemies of each mission and the level scripts, with their indicators and prefabs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Build;

public static partial class Scenes
{
    /// <summary>
    /// Groups what every enemy builder needs: the mission's manager, controls, player and map
    /// centre, one enemy-missile prefab and one turret-bullet prefab, plus two lists that grow as
    /// builders run. The lists are only copied out at the end of Enemies, so every builder has to
    /// run before then.
    /// </summary>
    class Level
    {
        public Comunicator com;
        public Controls controls;
        public GameObject player;
        public Transform centerOfMap;
        /// <summary>
        /// Each indicator object made by Indicator, in build order. It becomes
        /// ChooseTarget.enemyList.
        /// </summary>
        public readonly List<GameObject> indicators = new List<GameObject>();
        /// <summary>
        /// Objects handed to HideEverything: jet holders, turret pivots, helicopter bodies and the
        /// DAMOCLES ship. A car is not added itself, only its turret through Turret.
        /// </summary>
        public readonly List<GameObject> hidden = new List<GameObject>();
        /// <summary>
        /// One prefab of each per level, shared by every jet, turret, helicopter and border trigger
        /// that fires.
        /// </summary>
        public Rigidbody enemyMissile, turretBullet;
    }

    /// <summary>
    /// Builds level `number`'s enemies and ties them to the mission's objects. Mission only gets
    /// here for levels in its targets table, because its lookup throws KeyNotFoundException for any
    /// other level. A number with no case below gets only the two prefabs and the far-camera
    /// follow, and leaves both lists empty.
    /// </summary>
    static void Enemies(int number, Comunicator com, Controls controls, GameObject player, Transform centerOfMap, HideEverything hide)
    {
        // The prefabs are made before the switch because each builder reads them from l.
        var l = new Level { com = com, controls = controls, player = player, centerOfMap = centerOfMap };
        l.enemyMissile = EnemyMissile(number);
        l.turretBullet = TurretBullet();
        // Distance 30 and height 10 match the far camera's local offset (0, 10, -30), which
        // Mission gives it on the player.
        var farFollow = com.farCam.gameObject.AddComponent<CameraFollowScript>();
        farFollow.distance = 30; farFollow.height = 10;
        switch (number)
        {
            // Challenge (0) and survival (13) share the formation intro and three primary jets.
            case 0:
            case 13:
                Formation(l);
                // i = 0, 1 and 2 give x = -200, 0 and 200, all at height 120 and z 400.
                for (int i = 0; i < 3; i++) EnemyJet(l, "enemyJet_" + i, -200 + 200 * i, 120, 400, true);
                break;
            case 1:
                // Only level 1 gets a water surface and splash effects.
                Water(l);
                EnemyJet(l, "enemyJet_0", -100, 100, 400, true);
                EnemyJet(l, "enemyJet_1", 100, 100, 400, true);
                Turret(l, "turret_0", 0, 0, 250);
                break;
            case 2:
                Car(l, "car_0", -30, 200);
                Car(l, "car_1", 30, 200);
                // The helicopter is built with primary false, so its indicator goes to the
                // secondary holder. This matches level 2's table entry of two primary cars and one
                // secondary target. It is stored as com.tank and starts inactive.
                com.tank = Helicopter(l, "helicopter_0", 0, 80, 500, false);
                com.tank.SetActive(false);
                break;
            case 3:
                // The ship sits at y -20, and level 3's ground lies at -60. The trigger centred at
                // y -15 with size 40 spans y -35 to 5, which contains the player's start at y -15.
                var damocles = Damocles(l, 0, -20, 600);
                var height = Obj("Level3Height").AddComponent<Level3HeightScript>();
                height.DAMOCLES = damocles.transform;
                height.topLeftMessage = Add<GUIText>("altitudeMessage", null, 0.45f, 0.9f);
                height.distanceIndicator = Add<GUIText>("distanceIndicator", null, 0.45f, 0.85f);
                var trigger = Zone(l, "level3Trigger", 0, -15, 300, 40);
                trigger.smoke = com.gameObject;
                trigger.democles = damocles.transform;
                // Fill runs after smoke and democles are set, because it only fills fields that
                // are still empty.
                Fill(trigger);
                break;
            case 4:
                // The zone is centred at (0, 60, 300) with side 40, so it spans y 40 to 80 and z
                // 280 to 320. The player starts at y 60.
                var border = Zone(l, "borderTrigger", 0, 60, 300, 40);
                // The border guard: a turret that also carries a parked jet's script, switched off.
                var guard = Turret(l, "borderGuard", 0, 0, 700);
                guard.gameObject.AddComponent<MovingEnemyScript_Test>().enabled = false;
                // The launcher stands 100 units nearer the start than the guard at z 700, at the
                // zone's height.
                border.enemy = guard.transform;
                border.missile = l.enemyMissile;
                border.launcher = Obj("borderLauncher", null, 0, 60, 600).transform;
                border.smoke = Obj("borderSmoke");
                border.smoke.SetActive(false);
                // Fill comes last, so enemy, missile, launcher and smoke keep the values set
                // above.
                Fill(border);
                break;
            case 5:
                // A 20-unit body tagged Castle at z 150, between the player's start and the turret
                // at z 300. Its health text is a child TextMesh.
                var castle = Body("castle", null, 0, 0, 150, 20, "Castle");
                castle.AddComponent<CastleScript>().healthBar = Add<TextMesh>("castleHealth", castle.transform);
                Turret(l, "turret_0", -40, 0, 300);
                EnemyJet(l, "enemyJet_0", -100, 100, 400, true);
                EnemyJet(l, "enemyJet_1", 100, 100, 400, true);
                // The castle's attacker: a helicopter that fires its missiles at it from its station.
                Helicopter(l, "helicopter_0", 0, 60, 450, true).GetComponent<Helicopter>().missileTarget = castle.transform;
                break;
            case 6:
                // Level 6 has one primary jet and one secondary jet, matching its (1, 1) table
                // entry.
                EnemyJet(l, "enemyJet_0", 0, 100, 400, true);
                EnemyJet(l, "enemyJet_1", 100, 120, 500, false);
                break;
            case 7:
                Hummer(l);
                break;
            case 8:
                Scuds(l);
                EnemyJet(l, "enemyJet_0", 0, 100, 400, true);
                break;
            case 9:
                // Three helicopters at x -60, 0 and 60 go to the wave script. Helicopter returns
                // the body, not the holder, so only the bodies are deactivated.
                var waves = Obj("waves").AddComponent<Level9EnemyLauch>();
                waves.commanche = Enumerable.Range(0, 3).Select(i => Helicopter(l, "commanche_" + i, -60 + 60 * i, 80, 400, true)).ToArray();
                foreach (var h in waves.commanche) h.SetActive(false);
                break;
            case 10:
                // The two jets match level 10's two primary targets.
                Ending(l);
                EnemyJet(l, "enemyJet_0", -100, 100, 400, true);
                EnemyJet(l, "enemyJet_1", 100, 100, 400, true);
                break;
        }
        // The arrays are taken after the switch, so they hold everything any case built. Levels 3,
        // 4 and 7 build no indicator, so their enemyList is empty.
        controls.GetComponent<ChooseTarget>().enemyList = l.indicators.ToArray();
        hide.objects = l.hidden.ToArray();
    }

    /// <summary>
    /// Builds the enemy missile prefab: a 0.5-unit body tagged Enemy_Missile with a rigidbody that
    /// has no gravity.
    /// </summary>
    static Rigidbody EnemyMissile(int level)
    {
        var missile = Body("EnemyMissile", null, 0, 0, 0, 0.5f, "Enemy_Missile");
        var rb = missile.AddComponent<Rigidbody>(); rb.useGravity = false;
        var script = missile.AddComponent<EnemyMissileScript>();
        // The back arrow faces backward: a target that falls behind it is given up.
        Obj("backArrow", missile.transform, 0, 0, -1).transform.localEulerAngles = new Vector3(0, 180, 0);
        Obj("locator", missile.transform);
        script.destroyAfterSeconds = 8; script.missileSpeed = 30; script.damping = 3;
        script.explosion = Explosion("EnemyMissileExplosion");
        // A 256×64 warning at viewport (0.4, 0.6) with a DestroyAfterSeconds delay of 2. It is
        // stored as a prefab on the missile script.
        var warning = Gui("incomingMessage", 0.4f, 0.6f, 256, 64);
        warning.gameObject.AddComponent<DestroyAfterSeconds>().delayTime = 2;
        script.incomingMessage = Prefab(warning.gameObject);
        // Fill comes after the explicit settings so those are kept.
        Fill(script);
        return Prefab(rb);
    }

    static Rigidbody TurretBullet()
    {
        // A 0.2-unit body tagged Turret_bullet with a 3 s lifetime. The turret speed of 60 is
        // chosen against this lifetime.
        var bullet = Body("TurretBullet", null, 0, 0, 0, 0.2f, "Turret_bullet");
        var rb = bullet.AddComponent<Rigidbody>(); rb.useGravity = false;
        bullet.AddComponent<Bullet_Turret>().destroyAfterSeconds = 3;
        return Prefab(rb);
    }

    /// <summary>
    /// One particle prefab per enemy, named after it, with a destroyTime of 2.
    /// </summary>
    static ParticleSystem DeathParticle(string name)
    {
        var particle = Add<ParticleSystem>(name);
        particle.gameObject.AddComponent<MeshRenderer>();
        particle.gameObject.AddComponent<BringToForground>();
        particle.gameObject.AddComponent<DestroySparks>().destroyTime = 2;
        return Prefab(particle);
    }

    /// <summary>
    /// Not a prefab: each enemy gets its own kinematic body 3 units above its centre.
    /// </summary>
    static Rigidbody HpCylinder(Transform parent)
    {
        var cylinder = Add<Rigidbody>("hpCylinder", parent, 0, 3, 0);
        cylinder.isKinematic = true;
        return cylinder;
    }

    // ChooseTarget reads a locked target's parent, so each enemy with an indicator sits under a holder.
    static void Indicator(Level l, string name, Transform target, bool primary = true)
    {
        // The primary flag picks which of the mission's two indicator holders parents the
        // indicator.
        var parent = primary ? l.com.enemyIndicatorsPrimary : l.com.enemyIndicatorsSecondary;
        // A zero-size GUI texture at viewport (0, 0) under that holder, with the crosshair script
        // added on the same object.
        var indicator = Gui(name + "Indicator", 0, 0, 0, 0, parent.transform).gameObject.AddComponent<IndicatorCrosshair>();
        indicator.target = target;
        indicator.clampToScreen = true;
        indicator.isChoosenOne = true;
        // 400 matches the lock-on distance that Player's comment gives for missiles.
        indicator.distance = 400;
        Fill(indicator);
        l.indicators.Add(indicator.gameObject);
    }

    /// <summary>
    /// The holder stays at the origin, so the jet's local (x, y, z) is also its world position.
    /// </summary>
    static GameObject EnemyJet(Level l, string name, float x, float y, float z, bool primary)
    {
        var holder = Obj(name);
        var jet = Body(name + "Plane", holder.transform, x, y, z, 4, "Enemy");
        var rb = jet.AddComponent<Rigidbody>(); rb.useGravity = false; rb.isKinematic = true;
        var s = jet.AddComponent<MovingEnemyScript_Test>();
        s.isPrimary = primary;
        s.launcher = Obj("launcher", jet.transform, 0, -1, 3).transform;
        s.launcher.gameObject.AddComponent<MeshRenderer>();
        // Five guns at x -1, -0.5, 0, 0.5 and 1, three ahead, are set by reflection into
        // launcher_0 to launcher_4. A field name missing from MovingEnemyScript_Test would make
        // GetField return null and SetValue throw.
        for (int i = 0; i < 5; i++) typeof(MovingEnemyScript_Test).GetField("launcher_" + i).SetValue(s, Obj("gun_" + i, jet.transform, -1 + 0.5f * i, 0, 3).transform);
        s.backArrow = Obj("backArrow", jet.transform, 0, 0, -3).transform;
        // The arrow sits 3 behind the centre and is turned 180° so it points backward.
        s.backArrow.localEulerAngles = new Vector3(0, 180, 0);
        s.locater = Obj("locater", jet.transform).transform;
        s.hpCylinder = HpCylinder(jet.transform);
        s.missile = l.enemyMissile;
        s.bullet = l.turretBullet;
        s.deathParticle = DeathParticle(name + "Explosion");
        s.centerOfMap = l.centerOfMap;
        s.stallTarget = l.controls.stallTarget;
        // Heights 40 to 250. An outer limit of 2500 stays inside the terrain's 3000-unit
        // half-width.
        s.minHeight = 40; s.maxHeight = 250; s.outerLimit = 2500;
        s.speedChangeDelay = 5; s.choiceDelay = 4;
        s.missileSpeed = 30; s.damp = 3; s.bulletSpeed = 60; s.bulletFireDelay = 0.5f;
        Fill(s);
        // Turned toward the player once its launchers, guns and arrows are on, so they turn with it.
        jet.transform.eulerAngles = new Vector3(0, 180, 0);
        // The indicator follows the jet body, but the holder is what gets hidden.
        Indicator(l, name, jet.transform, primary);
        l.hidden.Add(holder);
        return jet;
    }

    /// <summary>
    /// Builds a turret pivot with a trigger zone, an aiming head and five barrels. Its target is
    /// left for the caller or the scene.
    /// </summary>
    static TurretTargetingScript Turret(Level l, string name, float x, float y, float z, Transform parent = null)
    {
        // The pivot that aims sits at the barrels' height, 3 above the base, so shots go where it aims.
        var turret = Obj(name, parent, x, y + 3, z);
        turret.tag = "Turret_Trigger";
        var zone = turret.AddComponent<BoxCollider>();
        // A 300-unit cube, so the zone reaches 150 from the pivot on each axis. A bullet at 60 for
        // 3 s covers 180, which is more than that.
        zone.isTrigger = true; zone.size = Vector3.one * 300;
        var rb = turret.AddComponent<Rigidbody>(); rb.useGravity = false; rb.isKinematic = true;
        // The head's local y of -1 puts it 2 above the base. Its 3-unit body is tagged Turret.
        var head = Body(name + "Head", turret.transform, 0, -1, 0, 3, "Turret");
        head.AddComponent<lookAtPlayer>();
        var s = turret.AddComponent<TurretTargetingScript>();
        s.activeDelayedFire = false;
        s.speed = 60; // shots that cross the zone in their 3 s
        s.Projectile = l.turretBullet;
        for (int i = 0; i < 5; i++)
            typeof(TurretTargetingScript).GetField(i == 0 ? "launcher" : "launcher_" + i).SetValue(s, Obj("barrel_" + i, turret.transform, -1 + 0.5f * i, 0, 2));
        // The pivot is hidden, and no indicator is made for turrets.
        l.hidden.Add(turret);
        return s;
    }

    static void Car(Level l, string name, float x, float z)
    {
        // The holder stays at the origin. The 4-unit car sits at (x, 1, z), and its Tank tag is
        // one of the radar's tags.
        var car = Body(name, Obj(name + "Holder").transform, x, 1, z, 4, "Tank");
        var rb = car.AddComponent<Rigidbody>(); rb.useGravity = false; rb.isKinematic = true;
        var s = car.AddComponent<EnemyCarScript>();
        // The destination lies 2000 units further along z in the car's own lane.
        s.target = Obj(name + "Destination", null, x, 1, z + 2000).transform;
        s.deathParticle = Prefab(Obj(name + "Explosion"));
        s.deathParticle.AddComponent<DestroySparks>().destroyTime = 2;
        // Parented to the car at local y 3, and Turret adds 3 more, so the pivot sits 6 above the
        // car's centre.
        Turret(l, name + "Turret", 0, 3, 0, car.transform);
        Indicator(l, name, car.transform);
    }

    /// <summary>
    /// Builds a helicopter under a holder. It is tagged helicopter, which the radar lists.
    /// </summary>
    static GameObject Helicopter(Level l, string name, float x, float y, float z, bool primary)
    {
        var heli = Body(name, Obj(name + "Holder").transform, x, y, z, 6, "helicopter");
        var rb = heli.AddComponent<Rigidbody>(); rb.useGravity = false; rb.isKinematic = true;
        var s = heli.AddComponent<Helicopter>();
        s.isPrimary = primary;
        // The station is 150 units nearer the start than the helicopter, tagged MovingEnemyTarget,
        // with a 10-unit trigger. It becomes the script's target.
        var station = Obj(name + "Station", null, x, y, z - 150);
        station.tag = "MovingEnemyTarget";
        var trigger = station.AddComponent<BoxCollider>(); trigger.isTrigger = true; trigger.size = Vector3.one * 10;
        s.target = station.transform;
        s.Topwings = Obj("Topwings", heli.transform, 0, 3, 0).transform;
        s.rightLauncher = Obj("rightLauncher", heli.transform, 3, -1, 2);
        s.leftLauncher = Obj("leftLauncher", heli.transform, -3, -1, 2);
        s.Missile = l.enemyMissile;
        s.missileSpeed = 30; s.missileDamping = 3;
        // By default the missiles aim at the player. Level 5 overrides this after the call
        // returns.
        s.missileTarget = l.player.transform;
        s.hpCylinder = HpCylinder(heli.transform);
        s.deathParticle = DeathParticle(name + "Explosion");
        Indicator(l, name, heli.transform, primary);
        // Here the body is what gets hidden, not the holder as for jets.
        l.hidden.Add(heli);
        return heli;
    }

    /// <summary>
    /// A trigger cube of side `size` centred at the point. The TriggerHit is returned for the
    /// caller to fill.
    /// </summary>
    static TriggerHit Zone(Level l, string name, float x, float y, float z, float size)
    {
        var zone = Obj(name, null, x, y, z);
        var box = zone.AddComponent<BoxCollider>();
        box.isTrigger = true; box.size = Vector3.one * size;
        return zone.AddComponent<TriggerHit>();
    }

    static GameObject Damocles(Level l, float x, float y, float z)
    {
        var ship = Body("DAMOCLES", null, x, y, z, 30, "DAMOCLES");
        var rb = ship.AddComponent<Rigidbody>(); rb.useGravity = false; rb.isKinematic = true;
        var s = ship.AddComponent<DAMOCLES>();
        // i = 0 to 3 give (800, 800), (-800, 800), (800, -800) and (-800, -800) in x and z, at the
        // ship's height. The ship starts toward the first.
        s.targets = Enumerable.Range(0, 4).Select(i => Body("damoclesWaypoint_" + i, null, 800 * (i % 2 == 0 ? 1 : -1), y, 800 * (i < 2 ? 1 : -1), 20, "DamoclesWaypoint").transform).ToArray();
        s.target = s.targets[0];
        var scud = Body("scudMissile", null, 0, 0, 0, 2, "ScudMissile");
        var srb = scud.AddComponent<Rigidbody>(); srb.useGravity = false;
        var scudScript = scud.AddComponent<DAMOCLESMissileScript>();
        scudScript.missileSpeed = 60; scudScript.destroyAfterSeconds = 30;
        s.scudMissile = Prefab(scud.transform);
        s.scudLaunchDelay = 20;
        // Six launchers at local x -10, -6, -2, 2, 6 and 10, raised 10 above the ship's centre.
        s.scudMissileLauchers = Enumerable.Range(0, 6).Select(i => { var g = Obj("scudLauncher_" + i, ship.transform, -10 + 4 * i, 10, 0); g.AddComponent<MeshRenderer>(); return g.transform; }).ToArray();
        // Six targets at x -300 to 300 in steps of 120. With the ship at y -20, y - 40 gives -60,
        // which is level 3's ground.
        s.scudTarget = Enumerable.Range(0, 6).Select(i => Obj("scudTarget_" + i, null, -300 + 120 * i, y - 40, 0).transform).ToArray(); // on the ground, 40 below the ship
        s.centerOfMap = l.centerOfMap;
        s.stallTarget = l.controls.stallTarget;
        l.hidden.Add(ship);
        return ship;
    }

    static void Hummer(Level l)
    {
        // The Hummer starts at z 50, 1 above the ground, as a 4-unit body.
        var hummer = Body("Hummer", null, 0, 1, 50, 4, "Hummer");
        var rb = hummer.AddComponent<Rigidbody>(); rb.useGravity = false; rb.isKinematic = true;
        var s = hummer.AddComponent<Hummer>();
        // Waypoint i sits at z 50 + 40(i + 1), from 90 for i = 0 to 1850 for i = 44. Each has a
        // 4-unit trigger tagged HummerWaypoint.
        s.targets = Enumerable.Range(0, 45).Select(i =>
        {
            var point = Obj("hummerWaypoint_" + i, null, 0, 1, 50 + 40 * (i + 1));
            point.tag = "HummerWaypoint";
            var box = point.AddComponent<BoxCollider>(); box.isTrigger = true; box.size = Vector3.one * 4;
            return point.transform;
        }).ToArray();
        s.target = s.targets[0];
        s.HealthMesh = Add<TextMesh>("hummerHealth", hummer.transform, 0, 3, 0);
        s.startDelay = 5;
        // Fast enough to pass the last waypoint before the clock runs out.
        s.enemySpeed = 8;
        // On level 7 the turrets aim at the Hummer, which the scene gives them.
        Turret(l, "turret_0", 10, 0, 400).target = hummer.transform;
        // The ambush zone at z 600 holds the turret at z 700, which stays inactive until the
        // zone's script activates it.
        var ambush = Zone(l, "ambushTrigger", 0, 1, 600, 10);
        var ambushTurret = Turret(l, "ambushTurret", -10, 0, 700);
        ambushTurret.target = hummer.transform;
        ambush.enemyToBeActive = ambushTurret.gameObject;
        ambush.enemyToBeActive.SetActive(false);
        Fill(ambush);
    }

    static void Scuds(Level l)
    {
        // Setting tag through the component sets the city object's own tag. The city ends up
        // tagged ScudMissile, not City.
        var city = Body("city", null, 0, 0, -300, 60, "City");
        city.AddComponent<Level8FailCondition>().tag = "ScudMissile";
        var launches = Obj("scudLaunches").AddComponent<Level8Scuds>();
        launches.launchDelay = 20;
        // Six scuds at x -150 to 150 in steps of 60, at height 150 and z 800. They fly toward the
        // city at z -300 and start inactive.
        launches.scuds = Enumerable.Range(0, 6).Select(i =>
        {
            var scud = Body("scud_" + i, null, -150 + 60 * i, 150, 800, 2, "ScudMissile");
            var rb = scud.AddComponent<Rigidbody>(); rb.useGravity = false;
            var m = scud.AddComponent<DAMOCLESMissileScript>();
            m.target = city.transform;
            m.missileSpeed = 60; m.destroyAfterSeconds = 30;
            scud.SetActive(false);
            return scud.transform;
        }).ToArray();
        // A child of the player, 5 units ahead.
        launches.locater = Obj("scudLocater", l.player.transform, 0, 0, 5).transform;
    }

    static void Ending(Level l)
    {
        // The ending gets two bodies that start hidden, the player and a temporary camera that is
        // built disabled.
        var ending = Obj("ending").AddComponent<Level10AnimationController>();
        ending.HAWK = Body("HAWK", null, 0, 60, 100);
        ending.PlayerDummy = Body("PlayerDummy", null, 0, 60, 80);
        ending.Player = l.player;
        ending.tempCam = Cam("tempCam", null, 0, 70, 40);
        Hide(ending.HAWK.transform, ending.PlayerDummy.transform);
        // A 20-unit target at z 900 with its collider off. Its activator waits 5 before doing
        // anything.
        var target = Body("damageTarget", null, 0, 0, 900, 20, "Generator");
        target.GetComponent<BoxCollider>().enabled = false;
        var activator = target.AddComponent<Level10DamageActivator>();
        activator.delayBeforeActivation = 5;
        activator.solidHPCylinder = Obj("solidHPCylinder", target.transform);
        activator.solidHPCylinder.AddComponent<MeshRenderer>();
    }

    static void Water(Level l)
    {
        // A body 1 unit thick centred at y -0.5, so its top is at y 0. It is 6000 wide, like the
        // terrain.
        Body("Water", null, 0, -0.5f, 0, 1, "Water").GetComponent<BoxCollider>().size = new Vector3(6000, 1, 6000);
        var splash = Obj("waterSplashes").AddComponent<WaterSPlashScript>();
        splash.startHeight = 10;
        var spray = Obj("waterSplash");
        spray.AddComponent<WaterSplashResizingScript>();
        splash.waterSplash = spray;
        spray.SetActive(false);
    }

    static void Formation(Level l)
    {
        var f = l.com.gameObject.AddComponent<JetsFormationMovement>();
        // Jets i = 1 to 5 sit at x -20 to 60 in steps of 20, at y 70 and z -100. Ships i = 1 to 6
        // sit at x -100 to 150 in steps of 50 at z 200. Both are set by reflection into the
        // numbered fields.
        for (int i = 1; i <= 5; i++) typeof(JetsFormationMovement).GetField("jet_" + i).SetValue(f, Body("formationJet_" + i, null, -40 + 20 * i, 70, -100));
        for (int i = 1; i <= 6; i++) typeof(JetsFormationMovement).GetField("ship_" + i).SetValue(f, Body("ship_" + i, null, -150 + 50 * i, 0, 200));
        f.speed = 1; f.rearTurnDelay = 3; f.killTime = 12; f.shipsStopTime = 6;
        f.introCam = l.com.introCam;
        f.jetsTargetObject = Obj("jetsTargetObject", null, 0, 70, 300);
        f.cameraTargetReplacer = Obj("cameraTargetReplacer");
        f.cameraTargetReplacer.SetActive(false);
        // Disabled, so the player jet's listener stays the only enabled one built here.
        l.com.introCam.gameObject.AddComponent<AudioListener>().enabled = false;
    }
}
