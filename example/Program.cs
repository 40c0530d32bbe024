/*
 * Plays Unity's part for the room (level "Juego"): builds it, taps the eat button and runs frames
 * until the Player has eaten, then prints what the scripts computed.
 */
using System;
using UnityEngine;

Room room = Room.Build();
PlayerPrefs.SetFloat("barHunger", 50);
Engine.Frame(0.02f);
Report("before");
Engine.Press(room.eatButton, Room.ScreenPoint(4, 4));
Engine.Release();
for (int frame = 0; frame < 1000 && PlayerPrefs.GetInt("BarsLevel", 0) == 0; frame++)
	Engine.Frame(0.02f);
Engine.Frame(0.02f);
Report("after");

void Report(string when) =>
	Console.WriteLine($"{when}: hunger bar {Room.Shown(room.hungerFill):0.#}, level steps {PlayerPrefs.GetInt("BarsLevel", 0)}, coins {room.coinsText.text}");
