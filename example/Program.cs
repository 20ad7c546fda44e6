// Plays the engine's part for the scripts, and no more: it builds the objects that the scenes would
// hold, with their fields set as the Inspector would, starts them, then runs one frame for each line
// typed (a button's name clicks it, grab=true and the like set the character's flag).
using System;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var click = new AudioClip { name = "click" };
var menu = new GameObject ("menu");
menu.AddComponent<AudioSource> ().clip = click;
var menuUI = menu.AddComponent<menuUIcontroller> ();
menuUI.screen1 = new GameObject ("title");
menuUI.screen2 = new GameObject ("characters");
menuUI.screen3 = new GameObject ("tutorial");
var retry = new GameObject ("retry");
retry.AddComponent<AudioSource> ().clip = click;
retry.AddComponent<retryUI> ();

var hearts = new[] { new GameObject ("life1"), new GameObject ("life2"), new GameObject ("life3"), new GameObject ("life4"), new GameObject ("life5") };
hearts[0].AddComponent<life1> ().img = hearts[0].AddComponent<Image> ();
hearts[1].AddComponent<life2> ().img = hearts[1].AddComponent<Image> ();
hearts[2].AddComponent<life3> ().img = hearts[2].AddComponent<Image> ();
hearts[3].AddComponent<life4> ().img = hearts[3].AddComponent<Image> ();
hearts[4].AddComponent<life5> ().img = hearts[4].AddComponent<Image> ();

var lula = new GameObject ("lula");
lula.AddComponent<AudioSource> ();
var anim = lula.AddComponent<Animator> ();
var lulaController = lula.AddComponent<lulaAnimationController> ();
lulaController.sling = new AudioClip { name = "sling" };
var trail = new GameObject ("rastro");
var sprite = trail.AddComponent<SpriteRenderer> ();
trail.AddComponent<rastroBehaviours> ();

var objects = new[] { menu, retry, lula, trail }.Concat (hearts).ToArray ();
foreach (var o in objects) o.SendMessage ("Start");

var clock = Stopwatch.StartNew ();
string line;
while ((line = Console.ReadLine ()) != null) {
	Time.deltaTime = (float) clock.Elapsed.TotalSeconds;
	clock.Restart ();
	var flag = line.Split ('=');
	if (flag.Length == 2) typeof (lulaAnimationController).GetField (flag[0].Trim ()).SetValue (lulaController, bool.Parse (flag[1]));
	else if (line != "") { menu.SendMessage (line.Trim ()); retry.SendMessage (line.Trim ()); }
	foreach (var o in objects) o.SendMessage ("Update");

	var screen = new[] { menuUI.screen1, menuUI.screen2, menuUI.screen3 }.First (s => s.activeSelf).name;
	var lit = string.Join (" ", hearts.Select (h => h.GetComponent<Image> ().color.a == 1f ? "lit" : "dim"));
	Console.WriteLine ($"screen {screen}; hearts {lit}; grab {anim.GetBool ("grab")} fly {anim.GetBool ("fly")} crash {anim.GetBool ("crash")}; trail alpha {sprite.color.a:0.00}");
}
