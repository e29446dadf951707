// Plays the engine's part for one scene: builds it as a scene file would, with blank art, then
// sends the frames and trigger messages of a player who tries the door, takes key2 and goes in.
using System;
using UnityEngine;

GameObject player = new GameObject("player") { tag = "Player" };
Collider player_collider = player.AddComponent<Collider>();

GameObject key = new GameObject("key2");
key.AddComponent<Renderer>();
key.AddComponent<AudioSource>();
key.AddComponent<pickup_key>().guitext = new GameObject("prompt").AddComponent<GUIText>();

GameObject door = new GameObject("1st_floor_entry");
door.AddComponent<AudioSource>();
door_collider entry = door.AddComponent<door_collider>();
entry.door_sound = new AudioClip { name = "door_sound" };
entry.door_open = new AudioClip { name = "door_open" };
entry.key = new GameObject("key_icon").AddComponent<GUITexture>();
entry.key.enabled = false;

// One frame with the player inside the trigger, pressing E or not.
void Frame(GameObject trigger, bool press_e)
{
    if (press_e)
        Input.PressKey(KeyCode.E);
    trigger.SendMessage("OnTriggerStay", player_collider);
    Engine.Step();
}

Engine.Step();
Frame(door, true);
Console.WriteLine("E at the door without the key: " + door.audio.clip.name);
door.SendMessage("OnTriggerExit", player_collider);
Frame(key, false);
Frame(key, true);
key.SendMessage("OnTriggerExit", player_collider);
Engine.Step();
Frame(door, true);
while (Application.loadedLevelName == null)
    Engine.Step();
Console.WriteLine("Level loaded: " + Application.loadedLevelName + " at " + Time.time.ToString("0.00") + " s");
Console.WriteLine("Name_scene: " + MySingleton.Instance.Name_scene + ", Key2: " + MySingleton.Instance.Key2);
