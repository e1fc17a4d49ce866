/*
 * Builds a scene in the stub engine and drives it: the constructor creates the car, trolley,
 * game-play object with two hidden screens and three cameras, and wires them into the scripts'
 * fields; Drive poses car and trolley by hand each frame, then calls Scene.Step so the scripts
 * react. A new Level clears the static scene, dropping the previous Level's objects from the loop.
 */
using UnityEngine;

// the scene, as the Unity editor would build it
public class Level
{
    public GameObject car, trolly;
    public GamePlay gamePlay;
    public Cam cam;

    public Level()
    {
        // Must come first: each GameObject constructor adds itself to Scene.objects, so clearing
        // afterwards would drop them.
        Scene.Load();
        car = new GameObject("car");
        // If a script instantiates this prefab, the stub names the copy
        // "explosion_asteroid(Clone)", the name the tests and Program look up.
        car.AddComponent<CarGameplay>().partical_prefab = new GameObject("explosion_asteroid");
        trolly = new GameObject("trolly");
        gamePlay = new GameObject("gamePlay").AddComponent<GamePlay>();
        gamePlay.levelFailedScreen = Hidden("levelFailedScreen");
        gamePlay.collisionScreen = Hidden("collisionScreen");
        var cameras = new Camera[3];
        for (int i = 0; i < 3; i++)
        {
            cameras[i] = new GameObject("camera " + i).AddComponent<Camera>();
            cameras[i].gameObject.AddComponent<AudioListener>();
        }
        cam = new GameObject("cam").AddComponent<Cam>();
        cam.cam = cameras;
        cam._PlayerCameraATM = cameras[1].gameObject.AddComponent<PlayerCameraATM>();
        cam._PlayerCamera = cameras[2].gameObject.AddComponent<PlayerCamera>();
        cam.pivot = new[] { car.transform, car.transform, trolly.transform, trolly.transform };
    }

    static GameObject Hidden(string name)
    {
        var screen = new GameObject(name);
        screen.SetActive(false);
        return screen;
    }

    public void Drive(float seconds, float speed, float turn)
    {
        var transform = car.transform;
        // Frames run while frame < seconds / 0.02, so Drive(2, 5, 45) takes 100 steps, each
        // turning 0.9° and moving 0.1 units, 90° in all.
        for (int frame = 0; frame < seconds / Time.deltaTime; frame++)
        {
            transform.eulerAngles.y += turn * Time.deltaTime;
            transform.position += transform.forward * speed * Time.deltaTime;
            // The trolley is placed, not simulated: 3 units behind the car along its heading, with
            // the same rotation.
            trolly.transform.position = transform.position - transform.forward * 3;
            trolly.transform.eulerAngles = transform.eulerAngles;
            Scene.Step();
        }
    }

    // a hit, as Unity's physics would send it
    public void Hit(string tag, Vector3 point) =>
        car.SendMessage("OnCollisionEnter", new Collision
        {
            gameObject = new GameObject(tag) { tag = tag },
            contacts = new[] { new ContactPoint { point = point } }
        });
}
