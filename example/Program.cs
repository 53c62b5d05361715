// The host's part: puts a script on an object, sets its fields, calls a method, plays frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Runs one script type, named by the first argument, on a new object: each later argument calls a
// method (no '='), sets the run length (seconds=N), puts a component field on its own object at
// "x,y,z", or converts text into a plain field. Frames then play, each holding the keys of one
// redirected input line. The invariant culture makes parsed and printed numbers use a point.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var type = typeof(Buttons).Assembly.GetType(args[0]);
var script = new GameObject().AddComponent(type);
float seconds = 10;
foreach (var arg in args.Skip(1)) {
	var pair = arg.Split('=');
	var field = type.GetField(pair[0]);
	if (pair.Length == 1) {
		type.GetMethod(arg).Invoke(script, null);
	} else if (pair[0] == "seconds") {
		seconds = float.Parse(pair[1]);
	} else if (typeof(Component).IsAssignableFrom(field.FieldType)) {
		var holder = new GameObject();
		var xyz = pair[1].Split(',').Select(s => float.Parse(s)).ToArray();
		holder.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
		// A Transform field takes the holder's own transform, since a second Transform would not
		// be the one the position was set on.
		field.SetValue(script, field.FieldType == typeof(Transform) ? holder.transform : holder.AddComponent(field.FieldType));
	} else {
		field.SetValue(script, Convert.ChangeType(pair[1], field.FieldType));
	}
}
// At the default 10 s this is Round(10 / 0.02) = 500 frames, with a report every 50 frames, once
// per simulated second.
for (int frame = 1; frame <= Math.Round(seconds / Time.deltaTime); frame++) {
	Input.Hold(Console.IsInputRedirected ? Console.ReadLine() ?? "" : "");
	Engine.Frame();
	if (frame % 50 == 0) {
		Console.WriteLine($"t={frame * Time.deltaTime:F2} position={script.transform.position} rotation={script.transform.eulerAngles} level={Application.loadedLevel} "
			+ string.Join(" ", type.GetFields().Select(f => f.Name + "=" + f.GetValue(script))));
	}
}
