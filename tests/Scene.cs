using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and a cleared game state, with a player and another
/// collider, and plays the engine's part: trigger messages, key presses and frames.
/// </summary>
public abstract class Scene
{
    protected readonly Collider player, other;

    protected Scene()
    {
        Engine.Reset();
        foreach (PropertyInfo property in typeof(MySingleton).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            property.SetValue(MySingleton.Instance, property.PropertyType == typeof(bool) ? false : null);
        player = new GameObject("player") { tag = "Player" }.AddComponent<Collider>();
        other = new GameObject("crate").AddComponent<Collider>();
    }

    protected static MySingleton State => MySingleton.Instance;

    protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    protected static Transform At(float x) => new GameObject("spawn") { transform = { position = new Vector3(x, 0, 0) } }.transform;

    // Where the spawn point put the copy of the player.
    protected static float Spawned_x()
    {
        Engine.Step();
        return GameObject.Find("player(Clone)").transform.position.x;
    }

    // Clips of 1 s; the first is the one Play() plays.
    protected static void Clips(GameObject obj, params string[] names)
    {
        Animation animation = obj.AddComponent<Animation>();
        foreach (string name in names)
            animation.AddClip(new AnimationClip { name = name, length = 1 }, name);
        animation.clip = new AnimationClip { name = names[0] };
    }

    protected void Send(Component trigger, string message, Collider col = null) => trigger.gameObject.SendMessage(message, col ?? player);

    protected void Stay(Component trigger, bool press_e = false, Collider col = null)
    {
        if (press_e)
            Input.PressKey(KeyCode.E);
        Send(trigger, "OnTriggerStay", col);
        Engine.Step();
    }

    protected static void Run(float seconds)
    {
        for (float end = Time.time + seconds; Time.time < end; )
            Engine.Step();
    }

    // A door, drawer or metal door: E opens, E mid-animation does nothing, E after it closes.
    protected void Open_close(Component obj, string clip, float close_speed, AudioSource open, AudioSource close)
    {
        AnimationState state = obj.animation[clip];
        Stay(obj, true);
        Assert.True(obj.animation.IsPlaying(clip) && open.isPlaying && state.speed == 1);
        Stay(obj, true);
        Assert.False(close.isPlaying);
        Run(1);
        Assert.False(obj.animation.isPlaying);
        Stay(obj, true);
        Assert.True(obj.animation.IsPlaying(clip) && close.isPlaying);
        Assert.Equal(close_speed, state.speed);
        Assert.True(state.time > 0.9f);
    }
}
