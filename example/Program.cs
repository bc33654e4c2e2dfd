// Plays the game on the engine stand-in as a player would, printing what the screens show.
// The one optional argument is the level to play, 1 to 10 as the player sees it (1 when none is given).
using System;
using Object = UnityEngine.Object;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The level is counted from 1, as the player sees it, while the scripts count from 0, so level 3
// is passed on below as 2.
int level = args.Length > 0 ? int.Parse(args[0]) : 1;
Scenes.Register();

Open("startMenu");
var cam = Object.FindObjectOfType<FlyCam>();
// Sixty frames of 0.1 seconds each fly the menu camera for six seconds of game time.
for (int f = 1; f <= 60; f++)
{
    Engine.Frame();
    if (f % 15 == 0) Console.WriteLine("camera at " + cam.transform.position);
}
// Nothing draws the scene, so the gizmo message is sent by hand, and the spheres it draws appear
// as log lines.
Object.FindObjectOfType<WaypointCam>().gameObject.SendMessage("OnDrawGizmos");

Open("newShopRover");
var garage = Object.FindObjectOfType<ColorManager>();
var locks = Object.FindObjectOfType<ColorLockManager>();
// colorBTN holds the five colour buttons at 0 to 4 and the five decal buttons at 5 to 9, so button
// 5 is the first decal, unlocked by vinalOne.
PressLock(1, "colorTwo", watch: false);
PressLock(0, "colorOne", watch: true);
garage.ChangeColorNow(1);
garage.showVinals();
PressLock(5, "vinalOne", watch: true);
garage.applyVinals(1);
Show("garage, car painted " + Scenes.CarBody.color + ", " + garage.vinals.Single(v => v.activeSelf).name);

Open("levelSelection");
var selection = Object.FindObjectOfType<LevelLockManager>();
selection.moveLeft();
Console.WriteLine("scrollbar at " + selection.viewSlider.value);
// buttons starts at level 2, so level n's button is buttons[n - 2]: level 5 checks buttons[3].
// Level 1 has no button and is never refused.
if (level > 1 && !selection.buttons[level - 2].GetComponent<Button>().interactable)
{
    Console.WriteLine("Level " + level + " is locked: finish level " + (level - 1) + " first.");
    return;
}
selection.startLevel(level - 1);
// This frame builds the loading scene, whose script asks for the next scene in build order in its
// Start; the frame after that builds the level.
Engine.Frame();
Show("loading");
Engine.Frame();
var game = Object.FindObjectOfType<GameManager>();
var decal = Object.FindObjectOfType<VinalManager>().vinals.Single(v => v.activeSelf).name;
Show("level " + level + ", timeScale " + Time.timeScale + ", car painted " + Scenes.CarBody.color + ", " + decal);
Object.FindObjectOfType<ObjectiveScript>().ButtonOKClicked();
game.pauseGame();
Console.WriteLine("paused: pause menu open " + game.pauseMenu.activeSelf + ", timeScale " + Time.timeScale);
game.resumeGame();
// Each pass drives one frame. When no coin or arrow target is left, the target is the car's own
// position, so it stays put until a menu opens or 1000 frames have run.
for (int f = 1; f <= 1000 && !game.levelCompleteMenu.activeSelf && !game.levelFailedMenu.activeSelf; f++)
{
    Scenes.Drive(game.Car, Scenes.Goal(game.Car)?.transform.position ?? game.Car.transform.position);
    if (f % 10 == 0) Show("level " + level + " driving, car at " + game.Car.transform.position);
}
Show("level " + level + ", level complete menu open " + game.levelCompleteMenu.activeSelf + ", level failed menu open " + game.levelFailedMenu.activeSelf);
game.nextLevel();
Engine.Frame();
Show("levelSelection");

void Open(string scene)
{
    Application.LoadLevel(scene);
    Engine.Frame();
    Show(scene);
}

void Show(string screen) => Console.WriteLine("[" + screen + "] " + string.Join(", ",
    Object.FindObjectsOfType<Text>().Select(t => t.name + " \"" + t.text + "\"").Concat(
    Object.FindObjectsOfType<Button>().Select(b => b.name + (b.interactable ? " playable" : " locked")))));

// Presses a colour or decal button's lock: the watch-ad dialog opens; it is closed, or the ad is watched.
void PressLock(int button, string key, bool watch)
{
    if (locks.colorBTN[button].GetComponent<Button>().interactable) return;
    locks.watchAdToUnlock(key);
    Console.WriteLine(locks.colorBTN[button].name + " locked: watch-ad dialog open " + locks.watchAdDailog.activeSelf);
    if (watch) locks.watchAd(); else locks.hideWatchAd();
    Console.WriteLine((watch ? "ad watched" : "dialog closed") + ": dialog open " + locks.watchAdDailog.activeSelf);
}
