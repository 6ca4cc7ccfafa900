/*
 * Tests of the Drift race scene: building it from the level and car tables, the control buttons,
 * car motion and turning, swipe steering, cube and watch pickups, the race clock and the finish.
 * Time is driven with Scenes.Run, Scenes.RunUntil or Engine.Frame, and contacts are simulated with
 * Scenes.Hit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class RaceTests : GameTest
{
    [Fact]
    public void BuildsTheRaceFromTheLevelAndCarTables()
    {
        PlayerPrefs.SetInt("SelectedCar", 2);
        Params.currentDriftLevel = 3;
        Scenes.Load("Drift");
        DriftManager manager = Find<DriftManager>();
        DriftCarController car = Find<DriftCarController>();

        // GO comes between 0.5 and 1.05 seconds after load, and driftAddForce stays false until
        // then.
        Scenes.Run(0.5f);
        Assert.False(Params.driftAddForce);
        Assert.Equal(10, Count("Road_sector(Clone)"));
        Assert.Equal(8, Engine.objects.FindAll(o => o.tag == "Cube" && o.name.EndsWith("(Clone)")).Count);
        Assert.Equal(2, Count("Watch(Clone)"));
        Assert.Equal(15, Count("Traffic_bot_3(Clone)"));
        Assert.Equal(15, Count("Traffic_bot_1(Clone)") + Count("Traffic_bot_2(Clone)"));
        // Ten road sectors of 1280 put the finish at 10 * 1280 - 500 = 12300.
        Assert.Equal(10 * 1280 - 500, manager.finishLine.position.y);
        Assert.Equal("2", manager.playerCar.sprite.name);
        Assert.Equal(110, car.hp);
        Assert.Equal(-30, car.torqueSpeed);
        Assert.Same(manager.trailColor_red, manager.trail_4.colorGradient);
        Assert.True(manager.btnLeft.activeSelf);

        Scenes.Run(0.55f);
        Assert.Equal("GO!", manager.goText.text);
        Assert.True(Params.driftAddForce);
    }

    [Fact]
    public void ControlTypeOneHidesTheButtonsAndAnUnlistedCarTrailsGreen()
    {
        // PlayerPrefs were cleared, so no SelectedCar is stored; the test expects that to give the
        // green trail.
        Params.controlType = 1;
        Scenes.Load("Drift");
        DriftManager manager = Find<DriftManager>();

        Assert.False(manager.btnLeft.activeSelf);
        Assert.False(manager.btnRight.activeSelf);
        Assert.Same(manager.trailColor_green, manager.trail_1.colorGradient);
    }

    [Fact]
    public void CarMovesOnlyAfterGoAndTurnsWhileAButtonIsHeld()
    {
        Scenes.Load("Drift");
        Transform car = GameObject.FindGameObjectWithTag("Player").transform;
        Scenes.Run(0.5f);
        // Before GO the car stays at y 0. One second after GO it has moved up.
        Assert.Equal(0, car.position.y);

        Scenes.RunUntil(() => Params.driftAddForce, 1);
        Scenes.Run(1);
        Assert.True(car.position.y > 0);

        Rigidbody2D body = car.GetComponent<Rigidbody2D>();
        LongClickLeftButton left = Find<LongClickLeftButton>();
        left.OnPointerDown(new PointerEventData());
        Scenes.Run(0.5f);
        float turning = body.angularVelocity;
        Assert.True(turning > 0);
        // After the release, the angular velocity is expected unchanged half a second later.
        left.OnPointerUp(new PointerEventData());
        Scenes.Run(0.5f);
        Assert.Equal(turning, body.angularVelocity);

        LongClickRightButton right = Find<LongClickRightButton>();
        right.OnPointerDown(new PointerEventData());
        Scenes.Run(1);
        Assert.True(body.angularVelocity < 0);

        // With the car moved to y 5000, one frame puts the wall at 5000 - 1280 = 3720 and shows
        // driftScore in the label.
        car.position = new Vector3(0, 5000, 0);
        PlayerDrift.driftScore = 7;
        Scenes.Run(Scenes.frame);
        Assert.Equal(5000 - 1280, Find<DriftManager>().wall.position.y);
        Assert.Equal("7", Find<DriftManager>().score.text);
    }

    [Fact]
    public void SwipesMoveTheCarSideways()
    {
        GameObject car = new GameObject("Car");
        car.AddComponent<RectTransform>();
        Rigidbody2D body = car.AddComponent<Rigidbody2D>();
        car.AddComponent<Swipe>().minSwipeDistX = 50;
        // A 30 unit swipe is below minSwipeDistX of 50 and is ignored. A 200 unit swipe right sets
        // x velocity 100.
        Swipe(100, 130);
        Assert.Equal(0, body.velocity.x);
        Swipe(100, 300);
        Assert.Equal(100, body.velocity.x);
        // The lanes' edges are x -50 and 50: a swipe moves off an edge and stops at the outer one.
        float SwipeAt(float x, float toX)
        {
            body.velocity = Vector2.zero;
            car.transform.position = new Vector3(x, 0, 0);
            Swipe(200, toX);
            return body.velocity.x;
        }
        Assert.Equal(100, SwipeAt(-50, 300));
        Assert.Equal(0, SwipeAt(50, 300));
        Assert.Equal(-100, SwipeAt(50, 100));
        Assert.Equal(0, SwipeAt(-50, 100));

        // Engine.Reset drops the first car. AudioManager is added because LastSound reads its
        // AudioSource.
        Engine.Reset();
        new GameObject("AudioManager").AddComponent<AudioManager>();
        GameObject lane = new GameObject("Lane car");
        SwipeTest swipeTest = lane.AddComponent<SwipeTest>();
        swipeTest.minSwipeDistX = 50;
        swipeTest.horizontalSpeed = 2;
        // A left swipe moves the lane car by horizontalSpeed to x -2 with a whoosh. A second left
        // swipe leaves it there, and a right swipe brings it back to 0.
        Swipe(300, 100);
        Assert.Equal(-2, lane.transform.position.x);
        Assert.Equal("Whoosh_3", LastSound().name);
        Swipe(300, 100);
        Assert.Equal(-2, lane.transform.position.x);
        Swipe(100, 300);
        Assert.Equal(0, lane.transform.position.x);
    }

    /// <summary>Touches down in one frame and lifts in the next. Right after Engine.Reset, the first of the two has no physics step.</summary>
    static void Swipe(float fromX, float toX)
    {
        Input.touches = new[] { new Touch { position = new Vector2(fromX, 500), phase = TouchPhase.Began } };
        Engine.Frame(Scenes.frame);
        Input.touches = new[] { new Touch { position = new Vector2(toX, 500), phase = TouchPhase.Ended } };
        Engine.Frame(Scenes.frame);
        Input.touches = new Touch[0];
    }

    [Fact]
    public void CubesScoreEveryFifthAddsThreeSecondsAndWatchesAddBonusTime()
    {
        StartRace();
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        GameObject bonus = DriftFxManager.instance.bonusTime2;
        int time = DriftTimer.time;
        // Each of the first four cubes adds 2 to the score and no time. The fifth reaches 10, adds
        // 3 seconds and shows the bonus effect.
        for (int i = 0; i < 4; i++)
        {
            Scenes.Hit(car, Clone("Cube"));
        }
        Assert.Equal(8, PlayerDrift.driftScore);
        Assert.Equal(time, DriftTimer.time);
        Assert.False(bonus.activeSelf);

        Scenes.Hit(car, Clone("Cube"));
        Assert.Equal(10, PlayerDrift.driftScore);
        Assert.Equal(time + 3, DriftTimer.time);
        Assert.True(bonus.activeSelf);
        Assert.Equal("show", DriftFxManager.instance.bonusTime2Anim.trigger);

        Scenes.Hit(car, Clone("Watch"));
        Assert.Equal(time + 3 + Params.bonusTime, DriftTimer.time);
        Assert.Equal(10, PlayerDrift.driftScore);
    }

    [Fact]
    public void ClockCountsDownTurnsRedAtFiveAndOpensTheResultAtZero()
    {
        Params.startTime = 7;
        Scenes.Load("Drift");
        DriftTimer clock = Find<DriftTimer>();
        // Starting from 7, the clock shows 6 in normal color after 1.05 s. At 5 it turns red and
        // plays Coin. At 0 the result screen opens, and the clock stays at 0.
        Scenes.Run(1.05f);
        Assert.Equal("6", clock.timer.text);
        Assert.NotEqual(Color.red, clock.timer.color);

        Scenes.Run(1);
        Assert.Equal("5", clock.timer.text);
        Assert.Equal(Color.red, clock.timer.color);
        Assert.Equal("Coin", LastSound().name);

        Scenes.Run(5);
        Assert.Equal("0", clock.timer.text);
        Assert.True(Find<ResultDriftManager>().resultScreen.activeSelf);
        Scenes.Run(2);
        Assert.Equal("0", clock.timer.text);
    }

    [Fact]
    public void CrossingTheFinishPlaysTheWinEffectAndEndsTheClock()
    {
        StartRace();
        ResultDriftManager result = Find<ResultDriftManager>();
        // Touching the result object counts as crossing the finish: Finish plays, the clock drops
        // to 0, and one win effect is spawned and is gone again by about 3 seconds.
        Scenes.Hit(GameObject.FindGameObjectWithTag("Player"), result.gameObject);

        Assert.Equal("Finish", LastSound().name);
        Assert.Equal(0, DriftTimer.time);
        Assert.Equal(1, Count(result.fxWinPrefab.name + "(Clone)"));
        Scenes.Run(1.05f);
        Assert.True(result.resultScreen.activeSelf);
        Scenes.Run(2);
        Assert.Equal(0, Count(result.fxWinPrefab.name + "(Clone)"));
    }
}
