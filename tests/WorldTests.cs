/*
 * Drives a vehicle from the menu into a world scene and checks the level at run time: music and
 * engine sound, camera following and switching, the finish sequence, reward panels, breaking
 * glass, moving props and hit effects. Positions are set with move commands and time is advanced
 * with wait, so each timing check brackets an event between two waits, such as 1.4 and 1.6
 * seconds. Drive unlocks the vehicle first, so no cash is needed; the world comes from
 * ThirdPersonController.LevelNum, which several checks read back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    [Fact]
    public void TheChosenVehicleDrivesWithGameplayMusicAndItsSound()
    {
        Boot();
        Drive("JCB");
        Assert.True(Obj("JCB").activeSelf);
        // Exactly one vehicle model under the player is active: the chosen JCB.
        Assert.Single(Obj("Player").GetComponent<VehicleInst>().Vehicles, v => v.activeSelf);
        Audio audio = Audio.instance;
        Assert.Same(audio.GamePlay, audio.MenuGamePlay.clip);
        Assert.True(audio.MenuGamePlay.isPlaying && !audio.MenuGamePlay.mute);
        // The engine source plays clip 7 of AllVehicleClips for the JCB.
        Assert.Same(audio.AllVehicleClips[7], audio.VehicleSound.clip);
        Assert.True(audio.VehicleSound.isPlaying);
        Do("wait 1");
        Assert.Contains("Analytics: page InGame level " + ThirdPersonController.LevelNum, Log);
    }

    [Fact]
    public void CamerasFollowShiftSwitchAndZoomAndRetryReloadsTheLevel()
    {
        Boot();
        Drive("WheelChair");
        // With the player at z 10 the main camera sits at (0, 4, 2), an offset of (0, 4, -8).
        Do("move Player 0 0 10", "wait 1");
        Transform main = Obj("Main Camera").transform;
        Assert.True(Vector3.Distance(main.position, new Vector3(0, 4, 2)) < 0.01f);
        Camera mainCamera = main.GetComponent<Camera>(), playerCamera = Obj("PlayerCamera").GetComponent<Camera>();
        // CameraChange toggles between the main and player cameras, one enabled at a time.
        Do("tap CamChange CameraChange");
        Assert.True(playerCamera.enabled && !mainCamera.enabled);
        Do("tap CamChange CameraChange");
        Assert.True(mainCamera.enabled && !playerCamera.enabled);

        // At z 40 the position change triggers, plays its clip and shifts the camera sideways: z
        // 40 - 8 = 32, x -6.3.
        Do("move Player 0 0 40", "wait 1");
        Assert.True(CamPositionChange.instance.CaMChangePosTrigger);
        Assert.Same(Audio.instance.CameraPosChangeClip, Audio.instance.ButtonClick.clip);
        Assert.True(Vector3.Distance(main.position, new Vector3(-6.3f, 4, 32)) < 0.01f);

        // Final mode moves x further to -10 at the same height and z.
        FinalCameraAngle.instance.FinalModeOn = true;
        Do("wait 1");
        Assert.True(Vector3.Distance(main.position, new Vector3(-10, 4, 32)) < 0.01f);

        string level = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        // Retry reloads the same scene and resets the position-change trigger.
        Do("tap CamChange OnRetryClick");
        Assert.Equal(level, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.False(CamPositionChange.instance.CaMChangePosTrigger);
    }

    [Fact]
    public void FinishFlingsThePlayerThenStopsItAndCompletesTheLevel()
    {
        Boot();
        Drive("WheelChair");
        // Reaching z 80 flings the player forward at 5 on z with all constraints freed, swaps the
        // vehicle sound for a scream, hides the controls and switches to the final camera.
        Do("move Player 0 0 80");
        Rigidbody body = Obj("Player").GetComponent<Rigidbody>();
        Assert.Equal(5f, body.velocity.z);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.Same(Audio.instance.PlayerScreaming, Audio.instance.ButtonClick.clip);
        Assert.Null(Audio.instance.VehicleSound.clip);
        Assert.False(Obj("Controls").activeSelf);
        Assert.True(Obj("FinalCamera").activeSelf);
        Assert.False(Obj("Main Camera").GetComponent<Camera>().enabled);
        // Level complete appears between 1.4 and 1.6 s, together with the main camera, final mode
        // and a stopped, kinematic body.
        Do("wait 1.4");
        Assert.False(Obj("LevelComplete").activeSelf);
        Do("wait 0.2");
        Assert.True(Obj("Main Camera").GetComponent<Camera>().enabled && FinalCameraAngle.instance.FinalModeOn);
        Assert.False(Obj("FinalCamera").activeSelf);
        Assert.True(body.isKinematic && body.velocity == Vector3.zero);
        Assert.True(Obj("LevelComplete").activeSelf);
    }

    [Fact]
    public void LevelCompletePaysItsRewardTwiceWithTheVideoAndCountsTheCompletion()
    {
        Boot();
        Drive("WheelChair");
        // Completing pays 500, shows it and counts the completion in LCCount.
        Do("tap UIHandler CallLevelCompleteBg");
        Assert.Equal(500, Cash);
        Assert.Equal("500", TextOf("LCTotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("LCCount"));
        // Two taps on double reward pay the 500 again only once, giving 1000.
        Do("tap LCDoubleReward", "tap LCDoubleReward");
        Assert.Equal(1000, Cash);
        Assert.Equal("1000", TextOf("LCTotalCash"));
        Do("tap LCNextButton");
        Assert.True(Vector3.Distance(Obj("Player").transform.position, new Vector3(0, 0, -5)) == 5f);
        Assert.True(Obj("Controls").activeSelf);
    }

    [Fact]
    public void FailPanelPaysShowsPlayAfterTheDelaysAndOffersItsButtons()
    {
        Boot();
        Drive("WheelChair");
        // Failing shows an interstitial and pays 100.
        Do("tap UIHandler CallTryAgainBg");
        Assert.Contains("Ad: interstitial shown (placement 4)", Log);
        Assert.Equal(100, Cash);
        Assert.Equal("100", TextOf("LFTotalCash"));
        // The play button shows between 2.8 and 3.0 s; a tap before then leaves it hidden.
        Do("wait 2.8", "tap LFPlayButton");
        Assert.False(Obj("LFPlayButton").activeSelf);
        Do("wait 0.2");
        Assert.True(Obj("LFPlayButton").activeSelf);

        // Double reward pays once (200), and free cash adds 500 (700).
        Do("tap LFDoubleReward", "tap LFDoubleReward");
        Assert.Equal(200, Cash);
        Do("tap LFFreeCashButton");
        Assert.Equal(700, Cash);
        Assert.Equal("700", TextOf("LFTotalCash"));
        Do("tap LFShareButton", "tap LFLikeButton", "tap LFMoreGamesButton", "tap LFUnlockAll");
        Assert.Contains("Facebook share: ", Log);
        Assert.Contains("OpenURL: https://www.facebook.com/examplegamestudio/", Log);
        Assert.Contains("OpenURL: market://search?q=pub:Example Studio", Log);
        Assert.Contains("Purchase of com.example.stuntdriving.unlockall failed: PaymentDeclined", Log);
        // Like needs internet: offline it only logs a toast.
        Do("offline", "tap LFLikeButton");
        Assert.Contains("Toast: No Internet", Log);

        // Play returns to the yard; after a second drive, home from the fail panel loads the menu.
        Do("tap LFPlayButton");
        Assert.NotNull(Obj("Player").GetComponent<ThirdPersonController>());
        DriveFromYard("WheelChair");
        Do("tap UIHandler CallTryAgainBg", "tap LFHomeButton");
        Assert.True(Obj("MenuHandler"));
    }

    [Fact]
    public void DoubleRewardPaysOnlyOnTheOpenPanel()
    {
        Boot();
        Drive("WheelChair");
        // The fail panel is left through OnTryAgainNext without doubling, and one double-reward
        // click on the completion panel doubles 500, so the total is 100 + 500 + 500.
        Do("tap UIHandler CallTryAgainBg", "tap TryAgain OnTryAgainNext");
        DriveFromYard("WheelChair");
        Do("tap UIHandler CallLevelCompleteBg", "tap LevelComplete OnDoubleRewardClick");
        Assert.Equal(100 + 500 + 500, Cash);
    }

    [Fact]
    public void AWorldWithoutTheAudioObjectStillBreaksPausesAndEndsItsRun()
    {
        Boot();
        ToYard();
        // Audio is destroyed and cleared before driving, so breaking glass, pausing, failing and
        // completing must run without it; GameTest fails the test on any logged exception.
        Object.Destroy(Audio.instance.gameObject);
        Audio.instance = null;
        DriveFromYard("WheelChair");
        Do("move Player 0 0 19.5", "tap UIHandler CallPauseBG", "tap UIHandler CallPauseBG", "tap UIHandler CallTryAgainBg");
        Assert.True(Obj("BrokenGlass").activeInHierarchy && Obj("TryAgain").activeSelf);
        Do("tap UIHandler CallLevelCompleteBg");
        Assert.True(Obj("LevelComplete").activeSelf);
    }

    [Fact]
    public void PauseRateAndSharePanelsOpen()
    {
        Boot();
        Drive("WheelChair");
        // Pause silences both the listener and the vehicle sound; the second tap restores both to
        // 1.
        Do("tap UIHandler CallPauseBG");
        Assert.True(Obj("PausePanel").activeSelf);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(0f, Audio.instance.VehicleSound.volume);
        Do("tap UIHandler CallPauseBG", "tap UIHandler CallRatePopUp", "tap UIHandler CallSharePopUp");
        Assert.False(Obj("PausePanel").activeSelf);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(1f, Audio.instance.VehicleSound.volume);
        Assert.True(Obj("RatePanel").activeSelf && Obj("SharePanel").activeSelf);
    }

    [Fact]
    public void GlassBreaksIntoFlyingPiecesThatAreClearedAfterFiveSeconds()
    {
        Boot();
        Drive("WheelChair");
        // Scaling the glass to 2 shows that the broken copy takes the glass's scale while the
        // prefab keeps 1.
        Obj("Glass").transform.localScale = new Vector3(2, 2, 2);
        Transform prefab = Obj("Glass").GetComponent<Break>().brokenObject;
        // At z 19.5 the player reaches the glass at z 20: the glass is destroyed and the broken
        // copy appears at (0, 1, 20) with the glass-break clip.
        Do("move Player 0 0 19.5");
        Assert.False(Obj("Glass"));
        GameObject broken = Obj("BrokenGlass");
        Assert.True(broken.activeInHierarchy);
        Assert.Equal(new Vector3(0, 1, 20), broken.transform.position);
        Assert.True(broken.transform.localScale == new Vector3(2, 2, 2) && prefab.localScale == Vector3.one);
        Assert.Same(Audio.instance.GlassBrake, Audio.instance.ButtonClick.clip);
        Rigidbody piece = broken.transform.GetChild(3).GetComponent<Rigidbody>();
        // Piece 3 moves up and towards +x, so the pieces get a velocity on breaking.
        Assert.True(piece.velocity.x > 0 && piece.velocity.y > 0);
        // The broken copy is removed between 4.9 and 5.1 s.
        Do("wait 4.9");
        Assert.True(broken);
        Do("wait 0.2");
        Assert.False(broken);
    }

    [Fact]
    public void GlassBreaksOnceHoweverManyContactsArrive()
    {
        Boot();
        Drive("WheelChair");
        // A second collider on the player gives more than one contact with the glass, yet exactly
        // one active BrokenGlass is expected.
        GameObject bumper = new GameObject("Bumper");
        bumper.transform.SetParent(Obj("Player").transform, false);
        bumper.AddComponent<BoxCollider>();
        Do("move Player 0 0 20");
        Assert.Single(EngineHost.AllObjects, g => g.name == "BrokenGlass" && g.activeInHierarchy);
    }

    [Fact]
    public void LevelPropsMove()
    {
        Boot();
        Drive("WheelChair");
        // One dash object is active, and Locations are active only on levels 1 and 5.
        Assert.Single(Obj("DashingObjects").GetComponent<DashingObjects>().DashObjs, d => d.activeSelf);
        bool located = Obj("DashingObjects").GetComponent<DashingObjects>().Locations.Any(l => l.activeSelf);
        Assert.Equal(ThirdPersonController.LevelNum == 1 || ThirdPersonController.LevelNum == 5, located);
        Vector3 car = Obj("MovingCar").transform.position, cloud = Obj("Cloud").transform.position;
        UVMapping road = Obj("Road").GetComponent<UVMapping>();
        // After 1 s the car has moved about 6 on z and the cloud about -1 on x.
        Do("wait 1");
        Assert.True(Vector3.Distance(Obj("MovingCar").transform.position, car + new Vector3(0, 0, 6)) < 0.2f);
        Assert.True(Vector3.Distance(Obj("Cloud").transform.position, cloud + new Vector3(-1, 0, 0)) < 0.1f);
        Material material = Obj("Road").GetComponent<Renderer>().material;
        // The road texture scrolls along y by default; isXMapping switches the scroll to x.
        Assert.True(material.GetTextureOffset("_MainTex").y > 0.45f && material.GetTextureOffset("_MainTex").x == 0);
        road.isXMapping = true;
        Do("wait 1");
        Assert.True(material.GetTextureOffset("_MainTex").x > 0.95f);
    }

    [Fact]
    public void HitEffectAppearsOffTheSurfaceAndIsDestroyedAfterItsTime()
    {
        Boot();
        GameObject effect = new GameObject("Spark");
        CoverShooter.HitEffect hitEffect = new GameObject("Wall").AddComponent<CoverShooter.HitEffect>();
        hitEffect.Effect = effect;
        hitEffect.DestroyAfter = 1;
        // A hit at (1, 2, 3) with an upward normal spawns a copy of the effect 0.1 along the
        // normal, at (1, 2.1, 3).
        hitEffect.OnHit(new CoverShooter.Hit(new Vector3(1, 2, 3), Vector3.up, 10, null));
        GameObject copy = EngineHost.AllObjects.Last(g => g.name == "Spark");
        Assert.NotSame(effect, copy);
        Assert.Equal(new Vector3(1, 2.1f, 3), copy.transform.position);
        // With DestroyAfter 1 the copy is gone between 0.9 and 1.1 s.
        Do("wait 0.9");
        Assert.True(copy);
        Do("wait 0.2");
        Assert.False(copy);
    }
}
