/*
 * Checks the scripts through Level in the stub loop with xUnit: camera button cycling, where the
 * two follow cameras sit, failing on a side lean, and the asteroid explosion with its collision
 * screen. Each test builds a new Level, which resets the static scene; GamePlay's flags are static
 * too, so the test that sets trollyAttached sets it back.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Equal when the distance is under 0.01, which absorbs float drift over hundreds of frames.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 0.01f, $"expected {expected}, got {actual}");

    static void OnlyCameraOn(Level level, int number)
    {
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(i == number, level.cam.cam[i].enabled);
            Assert.Equal(i == number, level.cam.cam[i].GetComponent<AudioListener>().enabled);
        }
    }

    [Fact]
    public void CameraButtonTurnsOnTheNextCameraAndAimsItAtTheTrolleyOnceAttached()
    {
        var level = new Level();
        // One 0.02 s frame, so Start and Update run before the first camera check.
        level.Drive(0.02f, 0, 0);
        OnlyCameraOn(level, 0);
        level.cam.changeCamera();
        OnlyCameraOn(level, 1);
        Assert.Same(level.car.transform, level.cam._PlayerCameraATM.target);
        GamePlay.trollyAttached = true;
        level.cam.changeCamera();
        // Reset at once so only that press sees an attached trolley and later tests start
        // detached.
        GamePlay.trollyAttached = false;
        OnlyCameraOn(level, 2);
        Assert.Same(level.trolly.transform, level.cam._PlayerCamera.target);
        level.cam.changeCamera();
        OnlyCameraOn(level, 0);
    }

    [Fact]
    public void ThirdPersonCameraStandsBehindTheCarAlongItsHeading()
    {
        var level = new Level();
        // Heading 90 makes the stub's forward (1, 0, 0), so Drive moves the car along +x at 0.1
        // per frame, and the camera is expected 2 units behind it on x and 10 up.
        level.car.transform.eulerAngles.y = 90;
        level.Drive(4, 5, 0);
        var car = level.car.transform;
        var camera = level.cam._PlayerCamera.transform;
        Near(car.position - car.forward * 2 + new Vector3(0, 10, 0), camera.position);
        Assert.Equal(90, camera.eulerAngles.y, 0.1f);
    }

    [Fact]
    public void VelocityCameraFollowsTheWayTheCarMoves()
    {
        var level = new Level();
        // Reversing from heading 0 takes the car toward (0, 0, -20); the expected spot is 2 units
        // along forward and 10 up, about (0, 10, -18), which trails the motion.
        level.Drive(4, -5, 0);
        var car = level.car.transform;
        Near(car.position + car.forward * 2 + new Vector3(0, 10, 0), level.cam._PlayerCameraATM.transform.position);
    }

    [Fact]
    public void CarOnItsSideFailsTheLevel()
    {
        var level = new Level();
        level.car.transform.eulerAngles.z = 30;
        level.Drive(0.1f, 0, 0);
        Assert.True(GamePlay.GameStart);
        level.car.transform.eulerAngles.z = 90;
        level.Drive(0.1f, 0, 0);
        Assert.False(GamePlay.GameStart);
        Assert.True(level.gamePlay.levelFailedScreen.activeSelf);
    }

    [Fact]
    public void AsteroidHitExplodesAtTheContactAndShowsTheCollisionScreenForAWhile()
    {
        var level = new Level();
        level.Drive(0.1f, 0, 0);
        // A ground hit is expected to spawn no explosion; only the "collision" tag does.
        level.Hit("ground", Vector3.zero);
        Assert.Null(GameObject.Find("explosion_asteroid(Clone)"));
        var point = new Vector3(1, 0, 2);
        level.Hit("collision", point);
        Near(point, GameObject.Find("explosion_asteroid(Clone)").transform.position);
        Assert.True(level.gamePlay.collisionScreen.activeSelf);
        level.Drive(2.5f, 0, 0);
        Assert.Null(GameObject.Find("explosion_asteroid(Clone)"));
        Assert.False(level.gamePlay.collisionScreen.activeSelf);
    }
}
