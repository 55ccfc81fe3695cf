/*
 * Builds a player with an Animator and Walking component and a camera following it via
 * CameraController, then plays one frame per command-line argument, read as the held keys, and
 * prints the player and camera pose.
 */
using System;
using UnityEngine;

// The host's part: the scene a Unity project would load, and its frames played from the command line.
public class Scene
{
	public GameObject player = new GameObject();
	public GameObject camera = new GameObject();
	public Animator anim;

	public Scene()
	{
		anim = player.AddComponent<Animator>();
		player.AddComponent<Walking>().anim = anim;
		camera.transform.position = new Vector3(0, 3, -6);
		camera.AddComponent<CameraController>().target = player;
		// Input is static, so this clears keys an earlier scene left, letting the first frame see
		// every held key as newly pressed.
		Input.SetKeys("");
		Time.deltaTime = Time.fixedDeltaTime;
	}

	public void Play(string keys) => MonoBehaviour.PlayFrame(keys, player, camera);

	static void Main(string[] args)
	{
		Scene scene = new Scene();
		foreach (string keys in args)
		{
			scene.Play(keys);
			Transform player = scene.player.transform, camera = scene.camera.transform;
			Console.WriteLine(FormattableString.Invariant($"{keys} player {player.position} yaw {player.eulerAngles.y:F2} walking {scene.anim.GetBool("Walking")} camera {camera.position} {camera.eulerAngles}"));
		}
	}
}
