/*
 * Runs the race scenes and checks the countdown, how saved upgrades tune the cars, steering, the
 * pause menu, each weapon, explosions and HUD helpers. Race() marks the tutorial as seen, loads
 * scene 1 and waits past GO, so most tests start with weapons and input live. Tests that call Load
 * themselves watch the countdown instead. Weapons and hits are driven with SendMessage, and a
 * destroyed object is checked through its bool conversion.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Game
{
    const string Gun = "PlayerBuggy/PowerUps/Minigun";

    /// <summary>The player's missile, which names itself with a random number at Start.</summary>
    static Missile PlayerMissile()
    {
        // The missile's name is random, so it is found by tag and by a PlayerBuggy root. With no
        // match, Find returns null and GetComponent throws.
        return System.Array.Find(GameObject.FindGameObjectsWithTag("Missile"), g => g.transform.root.name == "PlayerBuggy").GetComponent<Missile>();
    }

    [Fact]
    public void RaceStart_CountsDownTunesTheCarsAndHandsOverControl()
    {
        // At GO, CarTopspeed 2 gives maxSpeed 48 and MissileLifespan 4 gives 7, which is level
        // plus 3. AILevel 3 puts opponent motorMax between 12 and 13.
        PlayerPrefs.SetInt("AILevel", 3);
        PlayerPrefs.SetInt("CarTopspeed", 2);
        PlayerPrefs.SetInt("MissileLifespan", 4);
        Load(1);
        // The countdown reads 3 at load, 2 at one second, 1 at 1.4 and GO at 2.4. Opponents'
        // CarPosition stays off until GO.
        Assert.Equal("3", Text("GuiCam/CountDown"));
        Assert.Equal(new Vector3(0, 0, 30).ToString(), GameObject.Find("GemGroup(Clone)").transform.position.ToString());
        Assert.NotNull(GameObject.Find("PowerUpGroup(Clone)"));
        Host.Wait(1);
        Assert.Equal("2", Text("GuiCam/CountDown"));
        Host.Wait(0.4f);
        Assert.Equal("1", Text("GuiCam/CountDown"));
        Assert.False(Get<CarPosition>("Opponent1").enabled);
        Host.Wait(1);
        Assert.Equal("GO", Text("GuiCam/CountDown"));
        Assert.Equal(48, Get<CarControl>("PlayerBuggy").maxSpeed);
        Assert.Equal(7, Get<CarCustomization>("PlayerBuggy").missileLifespan);
        Assert.InRange(Get<CarControl>("Opponent1").motorMax, 12, 13);
        // After GO the player's input comes from the joystick script, not CarControl. Half a
        // second later the tutorial pauses time.
        Assert.True(Get<CarExternalInputMobileJoystick>("PlayerBuggy").getInput);
        Assert.False(Get<CarControl>("PlayerBuggy").readUserInput);
        Assert.True(Get<CarControl>("Opponent2").readUserInput);
        Assert.True(Get<CarPosition>("Opponent1").enabled);
        Host.Wait(0.5f);
        Assert.True(Active("GuiCam/Tutorial"));
        Assert.True(Active("GuiCam/PauseButton"));
        Assert.True(Time.timeScale < 0.001f);
        Assert.Equal(1, Pref("FirstRace"));
    }

    [Fact]
    public void RouteOne_PlacesTheOpponentsOnItsGrid()
    {
        // Route 1 in scene 2 shows only Route1 and puts Opponent2 at z 20.
        PlayerPrefs.SetInt("Route", 1);
        Load(2);
        Assert.True(Active("Route1"));
        Assert.False(Active("Route2"));
        Assert.Equal(20, Go("Opponent2").transform.position.z);
    }

    [Fact]
    public void Steering_FollowsTiltOrTouchOnceTheRaceHandsItControl()
    {
        PlayerPrefs.SetInt("FirstRace", 1);
        Load(1);
        var control = Get<CarControl>("PlayerBuggy");
        // Tilt before GO gives no steering. After GO, steer follows the 0.3 tilt at full throttle.
        // TiltSensitivity 1 doubles it to 0.6 on the next frame with no reload, and 0.8 doubled is
        // held at 1.
        Host.Tilt(0.3f);
        Host.Frame();
        Assert.Equal(0, control.steerInput);
        Host.Wait(3);
        Assert.Equal(0.3f, control.steerInput, 3);
        Assert.Equal(1, control.motorInput);
        PlayerPrefs.SetInt("TiltSensitivity", 1);
        Host.Frame();
        Assert.Equal(0.6f, control.steerInput, 3);
        Host.Tilt(0.8f);
        Host.Frame();
        Assert.Equal(1, control.steerInput);
        // In touch steering, x 100 steers full left, 1000 full right, and release centres it.
        PlayerPrefs.SetInt("Steering", 1);
        Host.Touch(100);
        Host.Frame();
        Assert.Equal(-1, control.steerInput);
        Host.Touch(1000);
        Host.Frame();
        Assert.Equal(1, control.steerInput);
        Host.Release();
        Host.Frame();
        Assert.Equal(0, control.steerInput);
    }

    [Fact]
    public void PauseMenu_PausesResumesAndGoesBackToTrackSelect()
    {
        Race();
        // Pause stops time, drops volume to 0.2 and hides the tilt display; Resume restores both
        // to 1. TrackSelect saves MenuStage 2, and a frame after loading scene 0 the track buttons
        // show without the title.
        Click("GuiCam/PauseButton");
        Assert.True(Active("GuiCam/PauseMenu/Resume"));
        Assert.True(Time.timeScale < 0.001f);
        Assert.Equal(0.2f, AudioListener.volume);
        Assert.False(Active("GuiCam/tiltDisplay"));
        Click("GuiCam/PauseMenu/Resume");
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Assert.True(Active("GuiCam/tiltBG"));
        Assert.False(Active("GuiCam/PauseMenu"));
        Click("GuiCam/PauseButton");
        Click("GuiCam/PauseMenu/TrackSelect");
        Assert.Equal((0, 2), (Application.loadedLevel, Pref("MenuStage")));
        Host.Frame();
        Assert.True(Active("TrackButtons/Track1"));
        Assert.False(Active("Title"));
    }

    [Fact]
    public void PauseMenu_ResetsTheCarShowsTheRulesRetriesAndGoesToCarSelect()
    {
        Race();
        Transform car = Go("PlayerBuggy").transform;
        // Reset keeps the yaw of 30, zeroes pitch and roll, lifts the car one unit and stops it.
        car.rotation = Quaternion.Euler(80, 30, 40);
        car.rigidbody.velocity = new Vector3(0, 0, 5);
        float y = car.position.y;
        Click("GuiCam/ResetCar");
        Assert.Equal(0, car.eulerAngles.x, 2);
        Assert.Equal(30, car.eulerAngles.y, 2);
        Assert.Equal(0, car.eulerAngles.z, 2);
        Assert.Equal(y + 1, car.position.y, 3);
        Assert.Equal(0, car.rigidbody.velocity.magnitude);
        Click("GuiCam/PauseButton");
        // Rules swaps the pause menu for the tutorial, and OK resumes. Retry restarts the
        // countdown at 3. CarSelect saves MenuStage 3, so the menu opens in the garage.
        Click("GuiCam/PauseMenu/Rules");
        Assert.True(Active("GuiCam/Tutorial"));
        Assert.False(Active("GuiCam/PauseMenu"));
        Click("GuiCam/Tutorial/OK");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("GuiCam/Tutorial"));
        Assert.True(Active("GuiCam/tiltDisplay"));
        Click("GuiCam/PauseButton");
        Click("GuiCam/PauseMenu/Retry");
        Assert.Equal("3", Text("GuiCam/CountDown"));
        Host.Wait(3);
        Click("GuiCam/PauseButton");
        Click("GuiCam/PauseMenu/CarSelect");
        Host.Frame();
        Assert.Equal(3, Pref("MenuStage"));
        Assert.True(Active("GarageButtons/StartRace"));
    }

    [Fact]
    public void Minigun_FiresCountsDownAimsAndHidesTheWeaponsWhenEmpty()
    {
        Race();
        GameObject gun = Go(Gun);
        // The LaserB emitter turns on a frame after Fire and off after a frame without firing.
        gun.SendMessage("Fire");
        Host.Frame();
        Assert.True(Get<ParticleEmitter>(Gun + "/LaserB").emit);
        gun.SendMessage("Fire");
        Host.Frame();
        Assert.Equal("Minigun \n199", Text("GuiCam/WeaponDisplay"));
        Assert.Equal(198, gun.GetComponent<miniGunLaser>().ammoCount);
        Host.Frame();
        Assert.False(Get<ParticleEmitter>(Gun + "/LaserB").emit);
        // The crosshair inset is the opponent's screen x minus 32.
        Vector3 aim = Camera.main.WorldToScreenPoint(Go("Opponent1").transform.position);
        Assert.Equal(aim.x - 32, Get<GUITexture>("CrossHair").pixelInset.x, 2);
        // Once the last round is fired, within 0.1 seconds the display reads None, the power-ups
        // hide and the crosshair inset x is -999.
        gun.GetComponent<miniGunLaser>().ammoCount = 1;
        gun.SendMessage("Fire");
        Host.Wait(0.1f);
        Assert.Equal("None", Text("GuiCam/WeaponDisplay"));
        Assert.False(Active("PlayerBuggy/PowerUps"));
        Assert.Equal(-999, Get<GUITexture>("CrossHair").pixelInset.x);
    }

    [Fact]
    public void ParticleHits_DamageACarAndDestroyAMissile()
    {
        // MinigunDamage 2 takes 3 health; with damage 2 at level 1 in the garage test, both fit
        // level plus 1. The hit on the PowerUps child still lowers Opponent1's CDamage.
        PlayerPrefs.SetInt("MinigunDamage", 2);
        Race();
        var health = Get<CDamage>("Opponent1");
        int before = health.health;
        Go(Gun + "/LaserB").SendMessage("OnParticleCollision", Go("Opponent1/PowerUps"));
        Assert.Equal(before - 3, health.health);
        var missile = Get<Missile>("Opponent2/PowerUps/Missile");
        missile.Fire(Go("PlayerBuggy"), Go("Opponent2"), 10, 3, 10);
        Go(Gun + "/LaserD").SendMessage("OnParticleCollision", missile.gameObject);
        Host.Frame();
        Assert.False(missile);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
    }

    [Fact]
    public void Missile_TracksItsTargetUntilItsLifespanEnds()
    {
        Race();
        GameObject target = Go("Opponent2");
        // The target at z 200 is out of reach, so lifespan ends the flight. With 1 as Fire's
        // fourth argument, the missile is alive past z 20 at 1.1 seconds and gone by 1.3. The
        // third argument becomes its damage.
        target.transform.position = new Vector3(0, 0, 200);
        var missile = PlayerMissile();
        missile.Fire(target, Go("PlayerBuggy"), 12, 1, 10);
        Assert.Null(missile.transform.parent);
        Assert.True(Active("RocketNoise"));
        Host.Wait(1.1f);
        Assert.True(missile);
        Assert.Equal(12, missile.damage);
        Assert.True(missile.transform.position.z > 20);
        Host.Wait(0.2f);
        Assert.False(missile);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
    }

    [Fact]
    public void Missile_ExplodesWhenItStalls()
    {
        Race();
        var missile = PlayerMissile();
        // At speed 0 the missile is gone within 0.5 seconds, well before the 3 passed as its
        // fourth argument.
        missile.speed = 0;
        missile.Fire(Go("Opponent2"), Go("PlayerBuggy"), 10, 3, 10);
        Host.Wait(0.5f);
        Assert.False(missile);
    }

    [Fact]
    public void MineLauncher_DropsItsFourMinesInOrderWithinTheFireRateAndArmsThem()
    {
        Race();
        GameObject launcher = Go("PlayerBuggy/PowerUps/MineLauncher");
        Mine[] mines = System.Array.ConvertAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.GetComponent<Mine>());
        mines = System.Array.FindAll(mines, m => m && m.transform.parent == launcher.transform);
        Assert.Equal(4, mines.Length);
        Assert.Equal(0.2f, mines[0].transform.localScale.x, 3);
        // Two Fire messages in one frame drop only mine 0, at MountA. It arms with a
        // SphereCollider between 0.26 and 0.32 seconds later, and by then mine 1 can drop.
        launcher.SendMessage("Fire");
        launcher.SendMessage("Fire");
        Assert.Null(mines[0].transform.parent);
        Assert.NotNull(mines[1].transform.parent);
        Assert.Equal(Go("PlayerBuggy/PowerUps/MineLauncher/MountA").transform.position.ToString(), mines[0].transform.position.ToString());
        Host.Wait(0.26f);
        Assert.False(mines[0].fire);
        Host.Wait(0.06f);
        Assert.True(mines[0].fire);
        Assert.NotNull(mines[0].GetComponent<SphereCollider>());
        launcher.SendMessage("Fire");
        Assert.Null(mines[1].transform.parent);
        mines[0].Kill();
        Host.Frame();
        Assert.False(mines[0]);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
    }

    [Fact]
    public void Boost_PushesTheCarSpendsFuelAndHidesTheWeaponsWhenEmpty()
    {
        Race();
        GameObject boost = Go("PlayerBuggy/PowerUps/Boost");
        // A boost with no audio source idles and fires without a fault.
        Object.Destroy(boost.audio);
        Host.Frame();
        Assert.Empty(Host.errors);
        // Firing pushes the buggy above 10 along z. Spending the last fuel hides the power-ups, as
        // with the minigun.
        boost.SendMessage("Fire");
        Host.Frame();
        Assert.True(Go("PlayerBuggy").rigidbody.velocity.z > 10);
        Assert.Equal("Boost \n199", Text("GuiCam/WeaponDisplay"));
        Assert.True(boost.GetComponent<ParticleSystem>().enableEmission);
        boost.GetComponent<Boost>().ammoCount = 1;
        boost.SendMessage("Fire");
        Host.Wait(0.1f);
        Assert.Equal("None", Text("GuiCam/WeaponDisplay"));
        Assert.False(Active("PlayerBuggy/PowerUps"));
    }

    [Fact]
    public void Explosion_OnlyAPlayerSetsOffTheCageAndItsEffectsRunOut()
    {
        Race();
        GameObject cage = Go("Cage");
        // The cage's own collider sets nothing off, but Opponent1's does. The explosion is lowered
        // to y -10 so the trail's rise can be measured.
        cage.SendMessage("OnTriggerEnter", cage.collider);
        Assert.Null(GameObject.Find("Explosion(Clone)"));
        cage.SendMessage("OnTriggerEnter", Go("Opponent1").collider);
        GameObject explosion = GameObject.Find("Explosion(Clone)");
        explosion.transform.position = new Vector3(0, -10, 0);
        // The Line child is off by 0.1 s. At 1.2 s the trail has risen above -9 and still runs,
        // and by 1.4 s it stops. By 2.1 s the shockwave is off and the explosion is destroyed.
        Host.Wait(0.1f);
        Assert.False(Active("Explosion(Clone)/Line"));
        Assert.True(explosion.transform.localScale.x > 1.1f);
        Host.Wait(1.1f);
        Assert.True(Go("Explosion(Clone)/Trail").transform.position.y > -9);
        Assert.True(Get<ExplosionTrail>("Explosion(Clone)/Trail").enabled);
        Host.Wait(0.2f);
        Assert.False(Get<ExplosionTrail>("Explosion(Clone)/Trail").enabled);
        GameObject shockwave = Go("Explosion(Clone)/Shockwave");
        Assert.True(shockwave.activeInHierarchy);
        Host.Wait(0.7f);
        Assert.False(shockwave.activeInHierarchy);
        Assert.False(explosion);
        // One frame gives the muzzle flash a new scale within 0.5 to 1.5 and a z angle within 0 to
        // 90; the 0.01 margin covers float error.
        Transform flash = Go(Gun + "/MuzzleFlash").transform;
        float scale = flash.localScale.x;
        Host.Frame();
        Assert.NotEqual(scale, flash.localScale.x);
        Assert.InRange(flash.localScale.x, 0.5f, 1.5f);
        Assert.InRange(flash.localEulerAngles.z, 0, 90.01f);
    }

    [Fact]
    public void HudHelpers_FpsAlignmentBillboardRespawnCountAndGems()
    {
        Load(0);
        Click("Title/TouchToStart");
        // The gem counter sits at viewport (0.95, 0.95) of the GUI camera and the right-aligned
        // buttons at (1.01, 0.26) of the main camera. The name label faces the main camera.
        Host.Wait(0.6f);
        Assert.Equal("50.00", Get<GUIText>("GuiCamera/FPS").text);
        Assert.Equal(Get<Camera>("GuiCamera").ViewportToWorldPoint(new Vector3(0.95f, 0.95f, 1)).ToString(), Go("GuiCamera/Gems").transform.position.ToString());
        Assert.Equal(Camera.main.ViewportToWorldPoint(new Vector3(1.01f, 0.26f, 1)).ToString(), Go("GuiCamera/ButtonsRightAlign").transform.position.ToString());
        Transform label = Go("GuiCamera/ButtonsRightAlign/mainMenu/PlayerName").transform;
        Vector3 toCamera = (Camera.main.transform.position - label.position).normalized;
        Assert.Equal(toCamera.ToString(), label.forward.ToString());
        Race();
        // The respawn counter reads 3 when shown and 1 after 2.02 seconds.
        Go("GuiCam/Respawn").SetActive(true);
        Assert.Equal("3", Text("GuiCam/Respawn"));
        Host.Wait(2.02f);
        Assert.Equal("1", Text("GuiCam/Respawn"));
        var gem = Get<Gem>("GemGroup(Clone)/Gem0");
        Assert.False(gem.animation.enabled);
        gem.Animate();
        Assert.True(gem.animation.enabled);
        gem.DeAnimate();
        Assert.False(gem.animation.enabled);
    }
}
