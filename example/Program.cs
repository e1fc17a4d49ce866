/*
 * Runs the Level as a console demo: an arc to a 90° heading, then three camera presses, the first
 * with the trolley detached and the others attached, each followed by a straight drive and a
 * printout of positions and camera flags; then a ground hit and an asteroid hit with the explosion
 * state before and 2.5 s after, and the failed state at two leans.
 */
using System;
using UnityEngine;

var level = new Level();
var car = level.car.transform;
level.Drive(2, 5, 45);
for (int press = 1; press <= 3; press++)
{
    GamePlay.trollyAttached = press >= 2;
    level.cam.changeCamera();
    level.Drive(3, 5, 0);
    Console.WriteLine($"press {press}, trolley {GamePlay.trollyAttached}: car {car.position}, trolley {level.trolly.transform.position}");
    foreach (var camera in level.cam.cam)
        Console.WriteLine($"  {camera.gameObject.name}: camera {camera.enabled}, listener {camera.GetComponent<AudioListener>().enabled}, at {camera.transform.position}");
}

void Explosion(string when) => Console.WriteLine($"{when}: explosion at {GameObject.Find("explosion_asteroid(Clone)")?.transform.position.ToString() ?? "none"}, screen {level.gamePlay.collisionScreen.activeSelf}, vibrations {Handheld.vibrations}");
level.Hit("ground", car.position);
Explosion("ground hit");
var point = car.position + Vector3.forward;
level.Hit("collision", point);
Explosion($"asteroid hit at {point}");
level.Drive(2.5f, 0, 0);
Explosion("2.5 s later");

foreach (var lean in new[] { 30f, 90f })
{
    car.eulerAngles.z = lean;
    level.Drive(0.1f, 0, 0);
    Console.WriteLine($"lean {lean}: failed {level.gamePlay.levelFailedScreen.activeSelf}, GameStart {GamePlay.GameStart}");
}
