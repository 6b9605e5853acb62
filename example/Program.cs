/*
 * Runs the scripts in the order the editor and player loop would, printing a line after each
 * stage. It builds the scene, lays out the rings and turns the second ring. It then places and
 * removes one of each item on the first ring, and sets up the wall and adds and removes segments.
 * Last, it advances the static clock frame by frame until the start button turns interactable,
 * clicks it, and removes the rings.
 */
using System;
using System.Linq;
using UnityEngine;

// Plays the engine's part: runs the scripts as the editor and player loop would.
Scene.Build();
// Read before BuildRing: the generator's parent is the outer ring that Scene.Build made.
Transform outer = Scene.generator.parent;
LevelStatsScript stats = GameObject.Find("LevelMenu").GetComponent<LevelStatsScript>();
Scene.generator.BuildRing();
Console.WriteLine($"BuildRing: {outer.childCount} blocks, ringIndex {string.Join(",", stats.rings.Select(r => r.GetComponent<RingAsembly>().ringIndex))}, "
	+ $"active {string.Join(",", stats.rings.Take(4).Select(r => r.GetComponent<CircleCollider2D>().enabled))}, camera {Camera.main.orthographicSize}");

RingAsembly ring = stats.rings[1].GetComponent<RingAsembly>();
ring.rotIndex = 3;
ring.SetRotation();
Console.WriteLine($"SetRotation: ring 2 at {ring.transform.rotation.eulerAngles.z:0} degrees, target {ring.GetComponent<DiskScript>().targetAngle}");

ring = stats.rings[0].GetComponent<RingAsembly>();
ring.keySpawnRot = 3;
ring.MakeKey();
Console.WriteLine($"MakeKey: at {ring._SETKEYS[0].transform.parent.position}");
ring.pegSpawnRot = 1;
ring.MakePeg();
PegScript peg = ring._SETPEGS[0];
Console.WriteLine($"MakePeg: at {peg.transform.position} turned {peg.transform.rotation.eulerAngles.z:0}, shadow offset {peg.shadow.position - peg.transform.position}");
ring.slideSpawnRot = 5;
ring.MakeSlider();
Console.WriteLine($"MakeSlider: at {ring._SETSLIDERS[0].transform.position}, ring pegs {ring.GetComponent<DiskScript>().pegs.Count}");
ring.starSpawnRot = 6;
ring.MakeStarPath();
Console.WriteLine($"MakeStarPath: at {ring._SETSTARS[0].transform.position}; ring 1 holds {ring.transform.childCount} objects");
ring.RemoveKeys();
ring.RemovePegs();
ring.RemoveSliders();
ring.RemoveStarPath();
Console.WriteLine($"Remove: ring 1 holds {ring.transform.childCount} objects");

WallAsembly wall = Scene.wall;
wall.width = 3;
wall.startTarget = 2;
wall.locked = true;
wall.color = 1;
wall.SetWallDimensions();
wall.SetLocked();
wall.SetColor();
Console.WriteLine($"Wall: at {wall.transform.position}, tag {wall.gameObject.tag}");
wall.AddWall();
wall.AddWall();
wall.AddWall();
// Positions are taken before RemoveWalls, because RemoveWalls empties wallComponents.
string segments = string.Join(" ", wall.wallComponents.Select(w => w.transform.localPosition.x));
wall.RemoveWalls();
Console.WriteLine($"AddWall: segments at x {segments}; RemoveWalls: {wall.transform.childCount} left");

// Frames are 0.01 s each until the button turns on; the 10 s cap on the static clock ends the loop
// if it never does.
while (!Scene.startButton.interactable && MonoBehaviour.time < 10)
	MonoBehaviour.Step(0.01f);
Animator animator = Scene.intro.GetComponent<Animator>();
// Real newlines are shown as | so the printed result stays on one line.
Console.WriteLine($"Intro: \"{Scene.intro.textField.text.Replace("\n", "|")}\" typed by {MonoBehaviour.time:0.00} s, isUp {animator.GetBool("isUp")}");
Scene.startButton.Click();
Console.WriteLine($"Start: isUp {animator.GetBool("isUp")}");
Scene.generator.RemoveRings();
Console.WriteLine($"RemoveRings: {outer.childCount} rings left, {stats.rings.Count(r => r == null)} empty slots");
