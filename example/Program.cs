// The start: plays the engine's part for level 1's parking stop. It builds the scene as the level
// holds it, drives the bike onto the spot frame by frame and prints what the scripts do; all the
// game's logic is theirs.
using System;
using UnityEngine;

Engine.NewScene();

new GameObject("GameManager").AddComponent<GameManager>().i_CurrentLevel = 1;

GameController controller = new GameObject("GamePlay").AddComponent<GameController>();
controller.go_LevelCompleteDialog = new GameObject("LevelCompleteDialog");
controller.go_LevelCompleteDialog.SetActive(false);
controller.go_LevelOverDialog = new GameObject("LevelOverDialog");
controller.go_LevelOverDialog.SetActive(false);

new GameObject("PauseBtn").AddComponent<tk2dButton>();

GameObject bike = new GameObject("Bike");
Rigidbody body = bike.AddComponent<Rigidbody>();
bike.transform.localPosition = new Vector3(12f, 0f, 0f);
bike.transform.localRotation = Quaternion.Euler(0f, 60f, 0f);

GameObject spot = new GameObject("ParkingSpot");
spot.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
checkDistance stop = spot.AddComponent<checkDistance>();
stop.bar = new GameObject("Bar");
stop.filling = new GameObject("Filling");
stop.filling.AddComponent<tk2dClippedSprite>();
stop.player = bike;

Console.WriteLine("Level 1: the bike rides to the parking spot, 12 units away, turned 30 degrees off its heading.");
for (int frame = 1; frame <= 200 && !controller.go_LevelCompleteDialog.activeSelf; frame++)
{
    // The rider's input: 4 units a second toward the spot, turning 60 degrees a second to its heading.
    if (!body.isKinematic)
    {
        Vector3 p = bike.transform.localPosition;
        bike.transform.localPosition = new Vector3(Math.Max(p.x - 0.2f, 0f), p.y, p.z);
        bike.transform.localRotation = Quaternion.Euler(0f, Math.Min(bike.transform.eulerAngles.y + 3f, 90f), 0f);
    }
    Engine.Frame(0.05f);
    float distance = Vector3.Distance(bike.transform.position, spot.transform.position);
    if (stop.bar.activeSelf || body.isKinematic)
    {
        Console.WriteLine($"{frame * 0.05f:F2} s  distance {distance:F1}  bar {Math.Min(stop.filling.GetComponent<tk2dClippedSprite>().ClipRect.height, 1f) * 100f:F0}% full");
    }
    else if (frame % 10 == 0)
    {
        Console.WriteLine($"{frame * 0.05f:F2} s  distance {distance:F1}  bar hidden");
    }
}
Console.WriteLine($"Bike frozen: {body.isKinematic}");
Console.WriteLine($"Level complete dialog open: {controller.go_LevelCompleteDialog.activeSelf}");
