/*
 * Runs one engine frame per line read from standard input, the line naming the keys held in that
 * frame. After each frame it prints the frame count, keys, player position, animation state, jump
 * flag, camera position and target frame rate. Scene.Build makes a fresh scene and returns its
 * objects.
 */
using System;
using UnityEngine;

var (_, player, camera, _) = Scene.Build();
int frame = 0;
string keys;
while ((keys = Console.ReadLine()) != null)
{
    Engine.Frame(keys);
    Console.WriteLine($"{++frame} [{keys}] player {player.transform.position} {player.anim.state} isJumping {player.isJumping} camera {camera.transform.position} fps {Application.targetFrameRate}");
}

// Plays the scene's part: creates the objects and wires them as the scene's inspector does.
public static class Scene
{
    public static (GameObject ground, PlayerMovement player, FollowPlayer camera, ManagementGame manager) Build()
    {
        // NewScene empties the engine's object list, so a second Build leaves no old objects in
        // the frame loop.
        Engine.NewScene();
        var ground = new GameObject { tag = "Ground" };
        ground.AddComponent<Collider2D>();
        var body = new GameObject();
        body.AddComponent<Animator>();
        var player = body.AddComponent<PlayerMovement>();
        player.rb = body.AddComponent<Rigidbody2D>();
        body.AddComponent<PlayerCollision>();
        var camera = new GameObject().AddComponent<FollowPlayer>();
        camera.transform.position = new Vector3(0, 0, -3);
        camera.player = body.transform;
        return (ground, player, camera, new GameObject().AddComponent<ManagementGame>());
    }
}
