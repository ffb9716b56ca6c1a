// The start: lays out the game's first scene, the object holding the boot script opener, runs
// two seconds of game time and shows the scenes the game loads and what it logs.
using System;
using UnityEngine;

Host.Reset();
Host.Layout(() => new GameObject("opener").AddComponent<opener>());
Host.Run(2);
Console.WriteLine("Scenes loaded: " + string.Join(", ", Host.loads));
