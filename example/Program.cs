/*
 * Plays the game as a scripted player would: it builds the garage, opens its door and moves the
 * camera twice, then builds the town. There it runs a first mission through both checkpoints, goes
 * home, and lets a second mission's timer run out before the ad and Continue. Show prints the
 * timer, money, map 2 flag, time scale and the active screens after each step.
 */
using System;
using System.Linq;
using UnityEngine;

// The start: lays out the scenes, plays them as a player does and prints each step.
Garage garage = new Garage();
garage.door.API_OpenGarageDoor();
garage.camera.API_SetPosition2();
Engine.Play( 2.0f );
Console.WriteLine( "Door opened to " + garage.door.transform.position + "; camera at the door " + Pose() );
garage.camera.API_SetPosition3();
Engine.Play( 2.0f );
Console.WriteLine( "Camera at the map " + Pose() );

// Building the town clears the engine, so the garage objects get no more Update calls, and Pose is
// not called again after this point.
Town town = new Town();
Engine.Play( 1.0f );
Show( "Town, guide text " + town.guide.color );
Engine.Enter( town.mission.gameObject, town.car );
Show( "Car in the zone of mission " + CilinderMission.currentMission );
town.StartMission( 3, 60 );
Engine.Play( 5.0f );
Show( "Mission started, arrow at " + town.arrow.transform.rotation.eulerAngles );
Engine.Enter( town.first.gameObject, town.car );
Engine.Enter( town.last.gameObject, town.car );
Engine.Play( 2.0f );
Show( town.last.textGetMoney.text );
town.time.API_Home();
Show( "Home" );
town.StartMission( 2, 35 );
Engine.Play( 10.0f );
Show( "Second mission, 10 s in" );
Engine.Play( 25.0f );
Show( "Time ran out" );
town.time.API_ResumeTimer();
Engine.Play( 3.0f );
Show( "Ad watched, 3 s later" );
town.time.Action_Continue();
Engine.Play( 1.0f );
Show( "Continue" );

string Pose() {
	return garage.camera.transform.position + " " + garage.camera.transform.rotation.eulerAngles;
}

void Show( string step ) {
	TimeController time = town.time;
	GameObject[] screens = { time.loseCanvas, time.canvasMissionStart, time.winCanvas, time.textTimerGO };
	Console.WriteLine( step + ": timer " + time.textTimer.text + " " + time.textTimer.color + ", $" + DataSaver.Money + ", map 2 open " + DataSaver.IsMap2Allow
		+ ", time scale " + Time.timeScale + ", showing " + string.Join( " ", screens.Where( screen => screen.activeSelf ).Select( screen => screen.name ) ) );
}
