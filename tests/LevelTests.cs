/*
 * Plays the train level through the Host frame loop and checks gameplay by driving Input and the
 * UI sliders the way a player would. The constructor builds the level, runs one frame, and then
 * caches the train, its turret and health, the enemy's health and the level UI. xUnit builds a new
 * instance for each test, so every test starts from that fresh level. Tests advance time either
 * with Host.Run for a fixed number of frames or with Host.Until, which stops once its condition
 * holds and returns whether it did, and then read the resulting state.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    GameElements ui;
    TrainHandler train;
    Health trainHealth, enemyHealth;
    Turret turret;

    public LevelTests()
    {
        Scenes.Level();
        Host.Frame();
        ui = LevelManager.Instance.Game_Elements;
        train = Find<TrainHandler>();
        trainHealth = train.GetComponent<Health>();
        turret = train.turret;
        enemyHealth = Find<AITurretHandler>().GetComponent<Health>();
    }

    [Fact]
    public void EngineSliderDrivesTrainAndUiFollowsHealth()
    {
        // A slider value of 20 is expected to reach the train's ConstantForce as a relative force
        // of 20. Over 60 frames this should move the train between 5 and 15 units.
        ui.engimeSlider.value = 20;
        Host.Run(60);
        Assert.Equal(20, train.GetComponent<ConstantForce>().relativeForce.z);
        Assert.InRange(train.transform.position.z, 5, 15);
        Assert.Equal(100, ui.healthSlider.maxValue);
        Assert.True(trainHealth.CurrentHealth < 100);
        Assert.Equal(trainHealth.CurrentHealth, ui.healthSlider.value);
    }

    [Fact]
    public void AimToggleSwapsCameraStateUiAndMouseLook()
    {
        Camera cam = CameraManager.singelton.cameraTrans.GetComponent<Camera>();
        enemyHealth.gameObject.SetActive(false);
        Aim();
        Input.SetAxis("Mouse Y", -5);
        Input.SetAxis("Mouse X", 0.25f);
        // Holding Mouse Y at -5 for 120 frames must leave the camera pitched exactly 20 degrees
        // down, so the pitch stops at that limit. The small positive Mouse X turns the rig toward
        // +x.
        Host.Run(120);
        Input.SetAxis("Mouse X", 0);
        Assert.True(train.turretUI.activeSelf);
        Assert.False(train.trainUI.activeSelf);
        Assert.Equal(40, cam.fieldOfView, 1);
        Assert.Equal(2, CameraManager.singelton.pivot.localPosition.y, 1);
        Assert.Equal(-(float)System.Math.Sin(20 * Mathf.Deg2Rad), CameraManager.singelton.cameraTrans.forward.y, 3);
        Assert.True(CameraManager.singelton.transform.forward.x > 0.5f);

        Input.SetAxis("Mouse Y", 0);
        Aim();
        // Euler(0,-90,0) turns forward (0,0,1) into (-1,0,0). With aiming off, the rig is expected
        // to line up with the train, which gives forward.x = -1.
        train.transform.rotation = Quaternion.Euler(0, -90, 0);
        Host.Run(120);
        Assert.True(train.trainUI.activeSelf);
        Assert.Equal(60, cam.fieldOfView, 1);
        Assert.Equal(-1, CameraManager.singelton.transform.forward.x, 3);
    }

    [Fact]
    public void FiringDamagesWithImpactMuzzleSoundShakeAndHeat()
    {
        ParticleSystem prefab = EffectsManager.Instance.bulletImpactEffects[1];
        Vector3 camBase = CameraManager.singelton.cameraTrans.localPosition;
        Aim();
        Input.SetButton("Fire1", true);
        // Until stops on the first frame that health is under 40, and that reading must be exactly
        // 30. By then slot 1 holds a playing copy of the impact prefab, while the prefab itself
        // stays inactive.
        Host.Until(() => enemyHealth.CurrentHealth < 40, 60);
        Assert.Equal(30, enemyHealth.CurrentHealth);
        ParticleSystem impact = EffectsManager.Instance.bulletImpactEffects[1];
        Assert.NotSame(prefab, impact);
        Assert.True(impact.isPlaying && impact.gameObject.activeSelf && !prefab.gameObject.activeSelf);
        Assert.True(turret.GetComponentInChildren<ParticleSystem>().isPlaying);
        Assert.True(SoundManager.Instance.fireSound.isPlaying);
        Host.Frame();
        Assert.NotEqual(camBase, CameraManager.singelton.cameraTrans.localPosition);
        Assert.Equal(turret.coolDown, ui.gunCooldownSlider.value);
        Assert.True(turret.coolDown > 0);
        Assert.True(turret.laserLine.enabled);
    }

    [Fact]
    public void ImpactEffectByMaterialFallsBackToFirstAndIsCopiedOnce()
    {
        // With the enemy collider's material cleared, the impact lookup must fall back to slot 0.
        // The first hit swaps in one copy, the next hit reuses that same copy, and slot 1 is left
        // untouched.
        Find<AITurretHandler>().GetComponentInChildren<BoxCollider>().sharedMaterial = null;
        ParticleSystem wood = EffectsManager.Instance.bulletImpactEffects[1];
        Aim();
        Input.SetButton("Fire1", true);
        Host.Until(() => enemyHealth.CurrentHealth < 40, 60);
        ParticleSystem first = EffectsManager.Instance.bulletImpactEffects[0];
        Host.Until(() => enemyHealth.CurrentHealth < 30, 60);
        Assert.Same(first, EffectsManager.Instance.bulletImpactEffects[0]);
        Assert.True(first.gameObject.activeSelf);
        Assert.Same(wood, EffectsManager.Instance.bulletImpactEffects[1]);
    }

    [Fact]
    public void TurretOverheatsAndUnlocksOnlyAfterCoolingWhileAiming()
    {
        enemyHealth.gameObject.SetActive(false);
        Aim();
        Input.SetButton("Fire1", true);
        Assert.True(Host.Until(() => turret.coolDown >= 1, 600));
        float heat = turret.coolDown;
        Host.Run(30);
        Assert.True(turret.coolDown < heat);
        // Aim toggles off. For 60 frames the heat must not change, and it falls again only after
        // aiming resumes.
        Aim();
        heat = turret.coolDown;
        Host.Run(60);
        Assert.Equal(heat, turret.coolDown);
        Aim();
        Host.Run(30);
        Assert.True(turret.coolDown < heat);
        // Locked, the heat only falls; the first shot after it comes once it is down to about 0.01.
        float low = turret.coolDown;
        // If the heat has not risen, the condition stores the current heat in low; the comparison
        // with 0 only serves that assignment while the heat stays at or above 0. The condition
        // turns true on the first frame the heat climbs above the stored value, which is the first
        // shot, leaving low at the lowest heat reached.
        Assert.True(Host.Until(() => turret.coolDown > low || (low = turret.coolDown) < 0, 600));
        Assert.True(low < 0.02f);
    }

    [Fact]
    public void EnemyFiresBackAndBreaksApartOnDeath()
    {
        AITurretHandler enemy = Find<AITurretHandler>();
        Aim();
        Input.SetButton("Fire1", true);
        Host.Until(() => enemyHealth.isDead, 120);
        float health = trainHealth.CurrentHealth;
        Assert.True(health < 100);
        Assert.Null(enemy.turret.gun.parent);
        Assert.True(enemy.deathEffect.isPlaying);
        Assert.True(SoundManager.Instance.Blast.isPlaying);
        // After the enemy's death the train takes no more damage. The enemy object still exists 60
        // frames later and must be gone after 70 more.
        Host.Run(60);
        Assert.Equal(health, trainHealth.CurrentHealth);
        Assert.True(enemy);
        Host.Run(70);
        Assert.False(enemy);
    }

    [Fact]
    public void EnemyStopsFiringWhenTrainLeavesRange()
    {
        AITurretHandler enemy = Find<AITurretHandler>();
        ui.engimeSlider.value = 20;
        Host.Run(10);
        Assert.True(enemy.turret.tv.aiming);
        // Past z = 46 the train is expected to be out of the enemy's sight. The enemy's laser goes
        // off and no more damage lands over the next 60 frames.
        Host.Until(() => train.transform.position.z > 46, 600);
        Assert.False(enemy.targetInsight);
        Assert.False(enemy.turret.laserLine.enabled);
        float health = trainHealth.CurrentHealth;
        Assert.True(health < 100);
        Host.Run(60);
        Assert.Equal(health, trainHealth.CurrentHealth);
    }

    [Fact]
    public void TrainDeathFailsMission()
    {
        // With no input, the enemy must kill the train within 3000 frames. Death shows the failure
        // text, switches off the engine force, sets drag to 0.2, and keeps the laser off even when
        // aiming.
        Assert.True(Host.Until(() => trainHealth.isDead, 3000));
        Assert.Equal("Mission Failed", Shown(ui.LevelFailed));
        Assert.False(train.GetComponent<ConstantForce>().enabled);
        Assert.Equal(0.2f, train.GetComponent<Rigidbody>().drag);
        Aim();
        Assert.False(turret.laserLine.enabled);
    }

    [Fact]
    public void JunctionPausesUntilChosenAndIgnoresSecondChoice()
    {
        RailRoad junction = Find<RailRoad>();
        ui.engimeSlider.value = 20;
        // The junction panel sets Time.timeScale to 0, so the train must stay still for 30 frames
        // until a path is chosen. A second choice is then ignored.
        Assert.True(Host.Until(() => junction.junctionPanel.activeSelf, 1200));
        Assert.Equal(0, Time.timeScale);
        float z = train.transform.position.z;
        Host.Run(30);
        Assert.Equal(z, train.transform.position.z);
        train.ChoosePath(1);
        Assert.Equal(1, Time.timeScale);
        Assert.False(junction.junctionPanel.activeSelf);
        train.ChoosePath(0);
        Assert.True(junction.paths[1].gameObject.activeSelf);
        Assert.False(junction.paths[0].gameObject.activeSelf);
        Host.Run(10);
        Assert.True(train.transform.position.z > z);
    }

    [Fact]
    public void LevelCheckShowsFailedCompleteOrNothing()
    {
        LevelManager level = LevelManager.Instance;
        level.Game_Elements.LevelComplete_Text = "Done";
        // While objectives remain and the game is not lost, neither panel shows. With Objectives
        // at 0 the complete text shows, and once GameStatus is "Loose" the failed text shows
        // instead.
        level.OnLevelCheck();
        Assert.Null(Shown(ui.LevelComplete) ?? Shown(ui.LevelFailed));
        level.Objectives = 0;
        level.OnLevelCheck();
        Assert.Equal("Done", Shown(ui.LevelComplete));
        Assert.False(ui.LevelFailed.activeSelf);
        GameManager.Instance.GameStatus = "Loose";
        level.Game_Elements.LevelFailed_Text = "Lost";
        level.OnLevelCheck();
        Assert.Equal("Lost", Shown(ui.LevelFailed));
    }

    [Fact]
    public void LostLevelStaysLostAtDestination()
    {
        ui.engimeSlider.value = 20;
        Host.Until(() => Find<RailRoad>().junctionPanel.activeSelf, 1200);
        train.ChoosePath(0);
        // The train is killed after the path is chosen, and reaching the destination must still
        // give the failure panel rather than the complete one.
        trainHealth.TakeDamage(1000);
        Assert.True(Host.Until(() => LevelManager.Instance.Objectives == 0, 1200));
        Assert.False(ui.LevelComplete.activeSelf);
        Assert.Equal("Mission Failed", Shown(ui.LevelFailed));
    }

    [Fact]
    public void DestinationsWinOnRightTrackAndFailOnWrong()
    {
        Program.PlayLevel(0);
        Assert.Equal("Mission Accomplished", Shown(LevelManager.Instance.Game_Elements.LevelComplete));
        // Game_Elements is read again after PlayLevel(1), since it must show the wrong-track
        // failure, whereas PlayLevel(0) ended in success.
        Program.PlayLevel(1);
        GameElements after = LevelManager.Instance.Game_Elements;
        Assert.False(after.LevelComplete.activeSelf);
        Assert.Equal("You Have Chosen The Wrong Track", Shown(after.LevelFailed));
    }

    [Fact]
    public void JumpShakesCameraAndSettlesBack()
    {
        Transform cam = CameraManager.singelton.cameraTrans;
        Vector3 rest = cam.localPosition;
        Program.Press("Jump");
        Assert.NotEqual(rest, cam.localPosition);
        Host.Run(60);
        // The Jump press moves the camera at once, and 60 frames later it must be back at rest to
        // within 0.001.
        Assert.Equal(0, (cam.localPosition - rest).magnitude, 3);
    }
}
