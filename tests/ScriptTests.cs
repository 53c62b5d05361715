/*
 * xUnit tests that add each script to a new GameObject, drive the stub engine with Engine.Frame or
 * Engine.Play, and check the transform, the console output or the script's fields. Engine.objects,
 * Engine.time and Input's held keys are static and never reset, so each test runs on top of every
 * object and clock left by the ones before it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests take the engine's frame loop in turn.
public class ScriptTests {
	/// <summary>
	/// The GameObject constructor registers the object in Engine.objects, so the script gets Start,
	/// Update and other calls on every later frame.
	/// </summary>
	static T Add<T>() where T : Component => new GameObject().AddComponent<T>();

	static string At(Component c) => c.transform.position.ToString();

	/// <summary>
	/// Each key is held for Round(0.04 / 0.02) = 2 frames. Hold("") runs no frame, so in "aa" the
	/// second a finds Input's last keys still "a" and adds nothing to inputString.
	/// </summary>
	static void Press(string keys) {
		foreach (char key in keys) {
			Input.Hold(key.ToString());
			Engine.Play(0.04f);
			Input.Hold("");
		}
	}

	[Fact]
	public void SmoothFollow() {
		var follow = Add<SmoothFollow>();
		Engine.Play(1);
		Assert.Equal("(0.00, 0.00, 0.00)", At(follow));
		follow.target = new GameObject().transform;
		follow.target.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Play(5);
		Assert.StartsWith("(-10.00, 5.00, ", At(follow));
		Assert.Equal(90, follow.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void SmoothLookAt() {
		var look = Add<SmoothLookAt>();
		look.target = new GameObject().transform;
		look.target.position = new Vector3(5, 0, 0);
		Engine.Frame();
		Assert.InRange(look.transform.eulerAngles.y, 1, 80);
		Engine.Play(2);
		Assert.Equal(90, look.transform.eulerAngles.y, 1);
		look.smooth = false;
		Engine.Frame();
		Assert.Equal(270, look.transform.eulerAngles.y, 1);
		look.target.position = new Vector3(0, 0, 5);
		Engine.Frame();
		Assert.Equal(180, look.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void ButtonMash() {
		var output = new StringWriter();
		// Debug.Log and the stub Animator.SetTrigger both write to Console, so this writer
		// collects all of their lines.
		Console.SetOut(output);
		var mash = Add<ButtonMash>();
		mash.key = "a";
		mash.key_press_goal = 2;
		mash.anim = Add<Animator>();
		Press("abaa");
		var punished = Add<ButtonMash>();
		punished.key = "a";
		punished.key_press_goal = 1;
		punished.punish = true;
		Press("ba");
		// Split gives one piece more than there are matches, so 3 pieces means two SetTrigger
		// pressKey lines and 2 pieces means one YOU WIN~.
		Assert.Equal(3, output.ToString().Split("SetTrigger pressKey").Length);
		Assert.Equal(2, output.ToString().Split("YOU WIN~").Length);
		Assert.Contains("You pressed: b, instead.\nYOU FAIL :(", output.ToString());
	}

	[Fact]
	public void HoldDownButton() {
		var hold = Add<HoldDownButton>();
		hold.key = "x";
		Input.Hold("x");
		Engine.Play(1);
		Input.Hold("");
		Engine.Play(1);
		// Holding x covers Engine.Play(1), Round(1 / 0.02) = 50 frames of 0.02 s. The timer is
		// checked to three decimal places against 1 after a second of release.
		Assert.Equal(1, hold.key_down_timer, 3);
	}

	[Fact]
	public void Buttons() {
		var output = new StringWriter();
		Console.SetOut(output);
		Add<Buttons>().onClick();
		Assert.Equal("Clicked UI button\n", output.ToString());
	}

	[Fact]
	public void CameraSpin() {
		var spin = Add<CameraSpin>();
		// 3.9 s is Round(195) = 195 frames, and the 1.6 s after it adds 80 more.
		Engine.Play(3.9f);
		Assert.Equal("(0.00, 0.00, 0.00)", At(spin));
		Engine.Play(1.6f);
		Assert.Equal("(3.00, 0.00, -0.01)", At(spin));
	}

	[Fact]
	public void CircularMovement() {
		var circle = Add<CircularMovement>();
		Engine.Play(0.9f);
		Assert.Equal("(0.00, 0.00, 0.00)", At(circle));
		Engine.Play(0.2f);
		Assert.Equal("(3.00, 0.00, 0.00)", At(circle));
		Engine.Play(5);
		Assert.Equal("(-1.50, 0.00, 2.60)", At(circle));
	}

	[Fact]
	public void CurtainMovement() {
		var curtain = Add<CurtainMovement>();
		Engine.Play(0.9f);
		Assert.Equal("(0.00, 0.00, 0.00)", At(curtain));
		Engine.Play(3.6f);
		Assert.Equal("(0.00, 1.00, 0.00)", At(curtain));
		Engine.Play(2.5f);
		Assert.Equal(0, curtain.transform.position.y, 1);
	}

	[Fact]
	public void GlobalVariableContainer() {
		Add<GlobalVariableContainer>();
		Engine.Play(7.9f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Play(0.2f);
		Assert.InRange(Application.loadedLevel, 1, 2);
	}
}
