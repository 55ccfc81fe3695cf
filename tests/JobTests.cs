/*
 * Drives a Scene through frames of key strings and checks the player's movement, facing and
 * walking flag and the camera's follow position and angles against expected numbers.
 */
using System;
using UnityEngine;
using Xunit;

public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance per test, and the Scene constructor resets Time.deltaTime and the
	/// static key state, so the 0.01 step set in one test does not leak into others.
	/// </summary>
	Scene scene = new Scene();

	Vector3 Position => scene.player.transform.position;

	void Play(params string[] frames) => Array.ForEach(frames, scene.Play);

	static void Near(float expected, float actual) => Assert.Equal(expected, actual, 0.001f);

	[Fact]
	public void WalksForwardOnW()
	{
		Play("W", "W");
		Near(0, Position.x);
		// Two frames of 0.02 s giving 0.2 implies 5 units per second; two more at 0.01 s then add
		// 0.1.
		Near(0.2f, Position.z);
		Time.deltaTime = 0.01f;
		Play("W", "W");
		Near(0.3f, Position.z);
	}

	[Fact]
	public void FacesTheWayItWalks()
	{
		Play("A");
		Assert.Equal(342.91f, scene.player.transform.eulerAngles.y, 0.01f);
		for (int i = 0; i < 60; i++)
			Play("A");
		Assert.Equal(270, scene.player.transform.eulerAngles.y, 0.01f);
	}

	[Fact]
	public void WalkingFlagFollowsTheKeys()
	{
		Play("W");
		Assert.True(scene.anim.GetBool("Walking"));
		Play("WD", "D");
		Assert.False(scene.anim.GetBool("Walking"));
	}

	[Fact]
	public void CameraFollowsBehindAndLooksAtThePlayer()
	{
		Play("W", "A", "A");
		float yaw = scene.player.transform.eulerAngles.y * MathF.PI / 180;
		Vector3 camera = scene.camera.transform.position, look = scene.camera.transform.eulerAngles;
		Near(Position.x - 6 * MathF.Sin(yaw), camera.x);
		Near(3, camera.y);
		Near(Position.z - 6 * MathF.Cos(yaw), camera.z);
		// The camera sits 3 above and 6 behind the player, so its pitch is atan(3/6).
		Near(MathF.Atan(0.5f) * 180 / MathF.PI, look.x);
		Near(scene.player.transform.eulerAngles.y, look.y);
	}

	[Theory]
	[InlineData("-", "A", -1, 0)]
	[InlineData("-", "D", 1, 0)]
	[InlineData("-", "S", 0, -1)]
	[InlineData("D", "A", 0, 1)]
	[InlineData("D", "D", 0, -1)]
	[InlineData("D", "S", -1, 0)]
	[InlineData("S", "A", 1, 0)]
	[InlineData("S", "D", -1, 0)]
	[InlineData("S", "S", 0, 1)]
	[InlineData("A", "A", 0, -1)]
	[InlineData("A", "D", 0, 1)]
	[InlineData("A", "S", 1, 0)]
	public void TurnKeyPicksTheWalkAxis(string turnFirst, string key, float x, float z)
	{
		Play(turnFirst, "-");
		Vector3 before = Position;
		Play(key);
		Near(x * 0.1f, Position.x - before.x);
		Near(z * 0.1f, Position.z - before.z);
	}
}
