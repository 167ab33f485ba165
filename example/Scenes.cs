using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The game's three scenes built in code, as the editor's scene files would hold them.
public static class Scenes
{
    public static void Menu()
    {
        Make("GameManager").AddComponent<GameManager>().leaderBoardID = "top_distance";
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.ExitDialog = Make("ExitDialog", menu.transform);
        menu.ExitDialog.SetActive(false);
    }

    // The train rides +z: an enemy turret beside the track ahead, a junction, and a destination at the
    // end of each path (the right one on path 0).
    public static void Level()
    {
        Managers();
        Enemy(22);
        RailRoad junction = Make("Junction", null, new Vector3(0, 1, 60)).AddComponent<RailRoad>();
        junction.isJunction = true;
        Trigger(junction.gameObject);
        junction.junctionPanel = Panel("JunctionPanel");
        junction.paths = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            junction.paths[i] = Make("Path" + i).transform;
            Destination end = Make("Destination", junction.paths[i], new Vector3(0, 1, 100)).AddComponent<Destination>();
            end.isDestination = i == 0;
            Trigger(end.gameObject);
        }
        junction.paths[1].gameObject.SetActive(false);
    }

    public static void Training()
    {
        Managers();
        LevelManager.Instance.Game_Elements.LevelComplete_Text = "Training Complete";
        TutorialManager manager = Make("TutorialManager").AddComponent<TutorialManager>();
        manager.tutorialPanel = Panel("TutorialPanel");
        manager.expText = manager.tutorialPanel.transform.GetChild(0).GetComponent<Text>();
        manager.indicator = Make("Indicator").transform;

        KeyTutorial keys = Step<KeyTutorial>(0, "Press Jump and Fire1");
        keys.keys = new List<string> { "Jump", "Fire1" };
        MovementTutorial look = Step<MovementTutorial>(1, "Move the mouse to look around");
        look.Axis_X = "Mouse X";
        look.Axis_Y = "Mouse Y";
        look.movementTime = 1;
        HoldButtonTutorial hold = Step<HoldButtonTutorial>(2, "Hold the button");
        hold.movementTime = 1;
        hold.hasIndicator = true;
        hold.indicatorPosition = Make("HoldButton", null, new Vector3(5, 0, 0)).transform;
        Step<PickUpTutorial>(3, "Drive into the ammo box");
        Step<DestroyEnemyShip>(4, "Destroy the enemy turret").EnemyToDestroy = 1;

        GameObject ammo = Make("Ammo", null, new Vector3(0, 1, 15));
        ammo.AddComponent<AmmoPickup>();
        ammo.AddComponent<SphereCollider>().isTrigger = true;
        Enemy(60);
    }

    // Managers, camera rig and the train, shared by the level and the training.
    static void Managers()
    {
        Make("GameManager").AddComponent<GameManager>();
        LevelManager level = Make("LevelManager").AddComponent<LevelManager>();
        level.Objectives = 1;
        level.Game_Elements = new GameElements
        {
            healthSlider = Make("HealthSlider").AddComponent<Slider>(),
            engimeSlider = Make("EngineSlider").AddComponent<Slider>(),
            gunCooldownSlider = Make("CooldownSlider").AddComponent<Slider>(),
            LevelComplete = Panel("LevelComplete"),
            LevelFailed = Panel("LevelFailed"),
        };
        level.Game_Elements.engimeSlider.maxValue = 30;

        GameObject sound = Make("SoundManager");
        SoundManager sounds = sound.AddComponent<SoundManager>();
        sounds.fireSound = sound.AddComponent<AudioSource>();
        sounds.Blast = sound.AddComponent<AudioSource>();

        EffectsManager effects = Make("EffectsManager").AddComponent<EffectsManager>();
        effects.materials = new GlobalPhysicsMaterials { phMatreials = new[] { new PhysicMaterial("Metal"), new PhysicMaterial("Wood") } };
        effects.bulletImpactEffects = new ParticleSystem[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject impact = Make("Impact" + effects.materials.phMatreials[i].name);
            effects.bulletImpactEffects[i] = impact.AddComponent<CFX_AutoStopLoopedEffect>().GetComponent<ParticleSystem>();
            impact.SetActive(false);
        }

        GameObject train = Make("Train");
        train.tag = "Player";
        train.AddComponent<Rigidbody>().drag = 1;
        train.AddComponent<ConstantForce>();
        BoxCollider body = train.AddComponent<BoxCollider>();
        body.center = new Vector3(0, 1, 0);
        body.size = new Vector3(2, 2, 6);
        train.AddComponent<Health>().StartingHealth = 100;
        TrainHandler handler = train.AddComponent<TrainHandler>();
        handler.trainUI = Make("TrainUI");
        handler.turretUI = Make("TurretUI");
        Turret(train.transform, new Vector3(0, 1.5f, 0), 10);

        CameraManager rig = Make("CameraRig").AddComponent<CameraManager>();
        rig.target = train.transform;
        rig.pivot = Make("Pivot", rig.transform, new Vector3(0, 3, 0)).transform;
        Shaker shaker = rig.pivot.gameObject.AddComponent<Shaker>();
        shaker.shakeDuration = 0.3f;
        shaker.shakeSpeed = 2;
        shaker.shakeAmount = 0.3f;
        rig.cameraTrans = Make("Camera", rig.pivot, new Vector3(0, 0, -8)).transform;
        rig.cameraTrans.gameObject.AddComponent<Camera>();
        rig.cameraStates.Add(new CameraState { id = "Normal", minAngle = -10, maxAngle = 30, useDefualtPosition = true, useDefualtCameraZ = true, useDefualtFov = true, updateType = UpdateType.LateUpdate });
        rig.cameraStates.Add(new CameraState { id = "Turret", minAngle = -20, maxAngle = 20, pivotPosition = new Vector3(1, 2, 0), useDefualtCameraZ = true, cameraFov = 40, updateType = UpdateType.LateUpdate });
    }

    // An enemy turret on the track at z, facing the oncoming train, its base of wood.
    static void Enemy(float z)
    {
        GameObject enemy = Make("Enemy", null, new Vector3(0, 0, z));
        AITurretHandler ai = enemy.AddComponent<AITurretHandler>();
        enemy.AddComponent<Health>().StartingHealth = 40;
        BoxCollider baseBox = Make("Base", enemy.transform).AddComponent<BoxCollider>();
        baseBox.center = new Vector3(0, 1, 0);
        baseBox.size = new Vector3(2, 2, 2);
        baseBox.sharedMaterial = Object.FindObjectOfType<EffectsManager>().materials.phMatreials[1];
        Turret(enemy.transform, new Vector3(0, 1, 0), 5);
        ai.deathEffect = Make("DeathEffect", enemy.transform).AddComponent<CFX_AutoStopLoopedEffect>().GetComponent<ParticleSystem>();
        enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
    }

    // gunBase > gun > firePoint, with the laser line and the muzzle effect on the fire point.
    static void Turret(Transform parent, Vector3 at, float power)
    {
        Turret turret = Make("Turret", parent, at).AddComponent<Turret>();
        turret.gunPower = power;
        turret.gunBase = Make("GunBase", turret.transform).transform;
        turret.gun = Make("Gun", turret.gunBase).transform;
        turret.firePoint = Make("FirePoint", turret.gun, new Vector3(0, 0, 1.5f)).transform;
        turret.firePoint.gameObject.AddComponent<LineRenderer>().positionCount = 2;
        turret.firePoint.gameObject.AddComponent<ParticleSystem>();
    }

    static T Step<T>(int order, string explanation) where T : Tutorial, new()
    {
        T step = Make(typeof(T).Name).AddComponent<T>();
        step.order = order;
        step.explanation = explanation;
        return step;
    }

    static void Trigger(GameObject go)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(4, 4, 2);
    }

    // An inactive UI panel with its text.
    static GameObject Panel(string name)
    {
        GameObject panel = Make(name);
        Make("Text", panel.transform).AddComponent<Text>();
        panel.SetActive(false);
        return panel;
    }

    static GameObject Make(string name, Transform parent = null, Vector3 localPosition = default(Vector3))
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = localPosition;
        return go;
    }
}
