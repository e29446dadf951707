/*
 * Checks each game script on its own by building a small scene of stub objects and driving it
 * through Scene's helpers: trigger messages, E presses and frames of 0.02 s. It then asserts on
 * MySingleton's flags, audio, animation states, what OnGUI drew and which level loaded. A script's
 * Start runs in the first Engine.Step after it is added, and Destroy takes effect only at the end
 * of a Step, so many asserts come one frame later. Static state kept outside MySingleton and the
 * engine, such as pieces_control's flags, has to be reset by the test that uses it.
 */
using UnityEngine;
using Xunit;

public class ScriptTests : Scene
{
    [Fact]
    public void Attic_access_climbs_to_the_attic()
    {
        attic_access access = Add<attic_access>("attic");
        access.guitext = Add<GUIText>("prompt");
        State.On_fear = State.Lantern_on = true;
        Stay(access, true, other);
        Assert.Null(access.guitext.text);
        Stay(access, true);
        // The prompt sits at -Screen.height / 2.5, which is -432 for 1080 rows.
        Assert.True(access.guitext.text == "Press 'E' to climb." && access.guitext.pixelOffset.y == -Screen.height / 2.5f);
        Assert.True(State.Name_scene == "attic" && !State.On_fear && !State.Lantern_on);
        // The exit is sent with the other collider, and the test expects it to hide the prompt
        // anyway.
        Send(access, "OnTriggerExit", other);
        Assert.False(access.guitext.enabled);
        // 1.1 s is 55 frames of 0.02 s, which covers the fade-out that comes before the load to
        // "loading".
        Run(1.1f);
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void Beenin_2ndfloor_remembers_the_floor_and_goes()
    {
        beenin_2ndfloor trigger = Add<beenin_2ndfloor>("trigger");
        Send(trigger, "OnTriggerEnter");
        Send(trigger, "OnTriggerExit");
        Engine.Step();
        // The destroy takes effect at the end of this Step, and after that Object's == makes the
        // destroyed script equal null.
        Assert.True(State.Been_in_2nd_floor && trigger == null);
    }

    [Fact]
    public void Blink_renderer_and_blinking_light_flicker()
    {
        Renderer renderer = Add<Renderer>("mesh");
        Light light = Add<Light>("lamp");
        renderer.gameObject.AddComponent<blink_renderer>();
        light.gameObject.AddComponent<blinking_light>();
        Engine.Step();
        Assert.False(renderer.enabled || light.enabled);
        bool shown = false, lit = false;
        // The loop's third part ORs in each frame's state after every Step, so shown and lit
        // record whether either one came back on in any of the roughly 21 frames in 0.41 s.
        for (float end = Time.time + 0.41f; Time.time < end; shown |= renderer.enabled, lit |= light.enabled)
            Engine.Step();
        Assert.True(shown && lit);
    }

    [Fact]
    public void Door_attic_open_stays_open_once_set()
    {
        GameObject col = new GameObject("col");
        // col is shared by both passes: with the flag false it has to survive the first door, and
        // with it true the second door destroys it in its first frame.
        foreach (bool open in new[] { false, true })
        {
            State.Door_attic_open = open;
            GameObject door = new GameObject("door");
            Clips(door, "open");
            door.AddComponent<AudioSource>();
            door.AddComponent<door_attic_open>().col = col;
            Engine.Step();
            Assert.True(door.animation.isPlaying == open && door.audio.isPlaying == open && (col == null) == open);
        }
    }

    [Theory]
    [InlineData("old_restaurant_entry", null, "old_restaurant")]
    [InlineData("1st_floor_entry", "Key2", "1st_floor")]
    [InlineData("2nd_floor_entry", "Key1", "2nd_floor")]
    [InlineData("3rd_floor_entry", "Key3", "Ildefonse")]
    public void Door_collider_enters_with_its_key(string entry, string key, string scene)
    {
        // The door's object takes the entry's name, so each row builds a differently named door,
        // and the expected key and scene follow that name.
        AudioSource audio = Add<AudioSource>(entry);
        door_collider door = audio.gameObject.AddComponent<door_collider>();
        door.door_sound = new AudioClip();
        door.door_open = new AudioClip();
        door.key = Add<GUITexture>("icon");
        door.key.enabled = false;
        State.Is_running = State.Lantern_on = true;
        // The old_restaurant row needs no key, so its first E already enters and the icon stays
        // off.
        if (key != null)
        {
            Stay(door, true);
            Assert.True(audio.clip == door.door_sound && State.Name_scene == null && !door.key.enabled);
            // The row names the MySingleton property to set, and it is set through reflection.
            typeof(MySingleton).GetProperty(key).SetValue(State, true);
        }
        Stay(door, true);
        // The icon shows only on doors that needed a key, and the clip changes from door_sound to
        // door_open.
        Assert.True(door.key.enabled == (key != null) && audio.clip == door.door_open && audio.isPlaying);
        Assert.True(State.Name_scene == scene && !State.Is_running && !State.Lantern_on);
        // The exit is sent with the other collider and still hides the icon.
        Send(door, "OnTriggerExit", other);
        Assert.False(door.key.enabled);
        Run(1.1f);
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void Door_fall_anim_knocks_the_door_down_for_good()
    {
        door_fall_anim door = Add<door_fall_anim>("door");
        Clips(door.gameObject, "fall");
        door.gameObject.AddComponent<AudioSource>();
        Engine.Step();
        // With Door_already_fall still false, the first frame leaves the door still.
        Assert.False(door.animation.isPlaying);
        Stay(door, true);
        Assert.True(State.Door_already_fall && door.animation.isPlaying && door.audio.isPlaying);
        // Once the flag is set, a new door plays its fall in its first frame, with no E pressed
        // and no AudioSource on it.
        door_fall_anim fallen = Add<door_fall_anim>("fallen");
        Clips(fallen.gameObject, "fall");
        Engine.Step();
        Assert.True(fallen.animation.isPlaying);
    }

    [Fact]
    public void Door_metal_anim_opens_and_closes_with_key4()
    {
        door_metal_anim door = Add<door_metal_anim>("metal_door");
        Clips(door.gameObject, "metal_door_open");
        door.audio1 = Add<AudioSource>("a1");
        door.audio2 = Add<AudioSource>("a2");
        door.audio3 = Add<AudioSource>("a3");
        // Without Key4 only audio3 plays, and the door neither moves nor plays audio1.
        Stay(door, true);
        Assert.True(door.audio3.isPlaying && !door.animation.isPlaying && !door.audio1.isPlaying);
        State.Key4 = true;
        // Open_close requires the state's time to stay above 0.9 after the closing frame; at speed
        // -1.5 that frame takes 0.03 s off, so a close starting at the clip's end of 1 leaves
        // 0.97.
        Open_close(door, "metal_door_open", -1.5f, door.audio1, door.audio2);
    }

    [Fact]
    public void Door_open_anim_opens_and_closes()
    {
        door_open_anim door = Add<door_open_anim>("door");
        Clips(door.gameObject, "door_anim");
        door.audio1 = Add<AudioSource>("a1");
        door.audio2 = Add<AudioSource>("a2");
        // The other collider pressing E leaves the door shut.
        Stay(door, true, other);
        Assert.False(door.animation.isPlaying);
        Open_close(door, "door_anim", -1, door.audio1, door.audio2);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Draw_doors_sewers_shows_the_courtyard_state(bool after)
    {
        draw_doors_sewers yard = Add<draw_doors_sewers>("yard");
        yard.gameObject.AddComponent<Renderer>();
        yard.gameObject.AddComponent<AudioSource>();
        yard.colider = new GameObject("colider");
        (yard.sound_smoke = new GameObject("smoke")).SetActive(false);
        yard.dirt = Add<Renderer>("dirt").gameObject;
        (yard.broke_door = Add<Renderer>("broke_door").gameObject).renderer.enabled = false;
        (yard.col_no_sewers = Add<Collider>("col").gameObject).collider.isTrigger = true;
        // Both flags follow after, so the two runs show the yard before and after. When after is
        // true, the first frame hides the yard's renderer and the dirt, shows broke_door, turns
        // off isTrigger, destroys colider and activates the smoke; when it is false, each part
        // stays the other way.
        State.Sewers = State.Been_in_2nd_floor = after;
        Engine.Step();
        Assert.True(yard.renderer.enabled != after && yard.dirt.renderer.enabled != after && yard.broke_door.renderer.enabled == after);
        Assert.True(yard.col_no_sewers.collider.isTrigger != after && (yard.colider == null) == after && yard.sound_smoke.activeSelf == after);
        // Entering with the other collider makes no sound, while the player makes it in both
        // cases.
        Send(yard, "OnTriggerEnter", other);
        Assert.False(yard.audio.isPlaying);
        Send(yard, "OnTriggerEnter");
        Assert.True(yard.audio.isPlaying);
    }

    [Fact]
    public void Drawer_open_anim_prompts_opens_and_closes()
    {
        drawer_open_anim drawer = Add<drawer_open_anim>("drawer");
        Clips(drawer.gameObject, "open_drawer");
        drawer.guitext = Add<GUIText>("prompt");
        drawer.audio1 = Add<AudioSource>("a1");
        drawer.audio2 = Add<AudioSource>("a2");
        Open_close(drawer, "open_drawer", -1, drawer.audio1, drawer.audio2);
        // After Open_close's three presses the prompt is still shown with its text; only the exit
        // hides it.
        Assert.True(drawer.guitext.enabled && drawer.guitext.text == "Press 'E' to open/close drawer.");
        Send(drawer, "OnTriggerExit");
        Assert.False(drawer.guitext.enabled);
    }

    [Theory]
    [InlineData("loading")]
    [InlineData("old_restaurant")]
    public void Floor_exit_and_sewers_exit_leave_unless_afraid(string level)
    {
        // The loading row tests floor_exit and the old_restaurant row tests sewers_exit; only
        // sewers_exit is given the prompt.
        Component exit = level == "loading" ? Add<floor_exit>("exit") : Add<sewers_exit>("exit");
        GUIText prompt = Add<GUIText>("prompt");
        prompt.enabled = false;
        if (exit is sewers_exit sewers)
            sewers.guitext = prompt;
        State.On_fear = State.Is_running = State.Lantern_on = true;
        Stay(exit, true);
        Run(1.1f);
        // While afraid, E changes nothing, and no level loads even after the 1.1 s that a fade-out
        // would take.
        Assert.True(!State.Stairs && State.Is_running && State.Lantern_on && Application.loadedLevelName == null);
        State.On_fear = false;
        Stay(exit, true);
        // Only floor_exit sets Stairs.
        Assert.True(State.Stairs == (level == "loading") && !State.Is_running && !State.Lantern_on);
        Assert.Equal(level == "old_restaurant", prompt.text == "Press 'E' to climb.");
        Send(exit, "OnTriggerExit");
        // For floor_exit the prompt was disabled at the start and never given to it, so this
        // assert holds for both rows.
        Assert.False(prompt.enabled);
        Run(1.1f);
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Fact]
    public void Follow_player_idles_near_and_walks_to_the_player()
    {
        player.transform.position = new Vector3(2, 0, 0);
        follow_player follower = Add<follow_player>("follower");
        Clips(follower.maid = new GameObject("maid"), "idle", "walk");
        follower.gameObject.AddComponent<AudioSource>().Play();
        NavMeshAgent agent = follower.gameObject.AddComponent<NavMeshAgent>();
        // The follower is 1 unit from the player at x 2, which counts as near: the maid idles at
        // 0.6 and the follower's sound is stopped.
        follower.transform.position = new Vector3(2, 0, 1);
        Engine.Step();
        Assert.True(follower.maid.animation.IsPlaying("idle") && follower.maid.animation["idle"].speed == 0.6f && !follower.audio.isPlaying);
        // At 5 units away the maid walks, and the agent is sent to the player's x of 2.
        follower.transform.position = new Vector3(2, 0, 5);
        Engine.Step();
        Assert.True(follower.maid.animation.IsPlaying("walk") && agent.destination.x == 2);
    }

    [Fact]
    public void Letters_manager_shows_the_letter_while_e_is_held()
    {
        Texture first = new Texture(), second = new Texture();
        letters_manager note = Add<letters_manager>("note"), letter = Add<letters_manager>("letter2");
        foreach (letters_manager manager in new[] { note, letter })
        {
            manager.gameObject.AddComponent<AudioSource>();
            manager.guitext = Add<GUIText>("prompt");
            // Both objects get the same two textures; the one named letter2 is expected to draw
            // the second and the one named note to draw none.
            manager.letters = new[] { first, second };
        }
        Stay(note, true);
        // GUI.drawn is cleared in each Step before OnGUI, so its count covers that frame only.
        Assert.True(note.guitext.text == "Press and hold 'E' to read." && GUI.drawn.Count == 0);
        Stay(letter, true);
        Assert.True(GUI.drawn.Count == 1 && GUI.drawn[0] == second && letter.audio.isPlaying);
        // Input.up keeps the release for the next Step only, just as PressKey does for down; with
        // no E in that frame the letter is no longer drawn.
        Input.ReleaseKey(KeyCode.E);
        Stay(letter);
        Assert.Empty(GUI.drawn);
        // E is pressed again and the exit comes in the following frame, after which nothing is
        // drawn and the prompt is hidden.
        Stay(letter, true);
        Send(letter, "OnTriggerExit");
        Engine.Step();
        Assert.True(GUI.drawn.Count == 0 && !letter.guitext.enabled);
    }

    [Fact]
    public void Non_opening_doors_sound_plays_on_e()
    {
        AudioSource audio = Add<AudioSource>("door");
        audio.gameObject.AddComponent<non_opening_doors_sound>();
        // The other collider pressing E plays no sound.
        Stay(audio, true, other);
        Assert.False(audio.isPlaying);
        Stay(audio, true);
        Assert.True(audio.isPlaying);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Oldrestaurant_spawnpoint_spawns_in_the_bathroom_after_the_sewers(bool been_in_sewers)
    {
        // MySingleton keeps the fall across the level load.
        if (been_in_sewers)
            Send(Add<sewers_fall>("hole"), "OnTriggerEnter");
        // 0.3 s goes past the load, which the AutoFade test puts within 0.25 s, so the spawn point
        // is added after the load; the load destroyed the player's object, but its Transform is
        // still passed in and copied.
        Run(0.3f);
        oldrestaurant_spawnpoint spawn = Add<oldrestaurant_spawnpoint>("spawn");
        spawn.player = player.transform;
        spawn.spawn_point_default = At(1);
        spawn.spawn_point_bathroom = At(2);
        // Spawned_x runs the spawn point's first frame and reads where the player's copy stands: 2
        // for the bathroom and 1 for the default.
        Assert.Equal(been_in_sewers ? 2 : 1, Spawned_x());
        // Been_in_sewers is cleared in both runs, while Name_scene becomes old_restaurant only
        // after the fall.
        Assert.True(!State.Been_in_sewers && State.Name_scene == (been_in_sewers ? "old_restaurant" : null) && Application.loadedLevelName == (been_in_sewers ? "loading" : null));
    }

    [Fact]
    public void Pickup_key_takes_the_key_but_not_a_held_or_unknown_one()
    {
        State.Key1 = true;
        pickup_key key = Add<pickup_key>("key3"), held = Add<pickup_key>("key1"), unknown = Add<pickup_key>("key5");
        foreach (pickup_key each in new[] { key, held, unknown })
        {
            each.gameObject.AddComponent<Renderer>();
            each.gameObject.AddComponent<AudioSource>();
            each.guitext = Add<GUIText>("prompt");
        }
        // In the first frame key1, whose Key1 is already held, is destroyed.
        Engine.Step();
        // Standing at key3 without pressing E only shows the prompt.
        Stay(key);
        Assert.True(held == null && key.guitext.text == "I found a key. Press 'E' to pickup.");
        Send(key, "OnTriggerExit");
        // MySingleton has no Key5, and key5 is not taken even with E: it stays shown, is not
        // destroyed, and Key3 stays unset.
        Stay(unknown, true);
        Send(unknown, "OnTriggerExit");
        Engine.Step();
        Assert.True(key != null && unknown != null && unknown.renderer.enabled && !State.Key3);
        Stay(key, true);
        // Taking the key sets Key3, hides the key and the prompt and plays the sound, but the
        // object lives on until the exit.
        Assert.True(State.Key3 && !key.renderer.enabled && !key.guitext.enabled && key.audio.isPlaying && key != null);
        Send(key, "OnTriggerExit");
        Engine.Step();
        Assert.True(key == null);
    }
    [Fact]
    public void Pickup_piece_carries_one_piece_at_a_time()
    {
        // These static flags sit outside MySingleton, so the Scene constructor does not clear them
        // and they are set false here.
        pieces_control.aspiece = pieces_control.alreadyworks = pieces_control.working_piece = false;
        pickup_piece[] pieces = { Add<pickup_piece>("piece_nr4"), Add<pickup_piece>("piece_nr1"), Add<pickup_piece>("piece_nr2") };
        foreach (pickup_piece piece in pieces)
            (piece.piece = Add<GUITexture>("icon")).enabled = false;
        Send(pieces[0], "OnTriggerEnter");
        Engine.Step();
        // The taken piece's object is destroyed, yet its icon field can still be read through the
        // reference, and that icon is shown.
        Assert.True(pieces[0] == null && pieces[0].piece.enabled && pieces_control.aspiece && pieces_control.working_piece);
        // While a piece is carried, piece_nr1 is expected to stay in place with its icon off.
        Send(pieces[1], "OnTriggerEnter");
        pieces_control.isworking(false);
        pieces_control.robot_working(true);
        Send(pieces[2], "OnTriggerEnter");
        Engine.Step();
        Assert.True(pieces[1] != null && pieces[2] != null && !pieces[1].piece.enabled && !pieces_control.aspiece);
    }

    player_anim Player_anim()
    {
        player_anim anim = Add<player_anim>("body");
        // run comes first, so it is the clip that Play() plays.
        Clips(anim.gameObject, "run", "walk", "idle", "stairs_up");
        Clips(anim.flashlight = new GameObject("flashlight"), "running_lantern", "toggle_flashlight");
        anim.cam = Add<Camera>("cam");
        anim.cam.fieldOfView = 80;
        return anim;
    }

    /// <summary>
    /// Each row gives panic, Run held, on stairs and Vertical, then the expected clip and speed.
    /// Moving back walks at -1.3 even in panic with Run held; without panic, Run held on stairs
    /// climbs; with no input the body idles at 0.8.
    /// </summary>
    [Theory]
    [InlineData(true, true, false, 1, "run", 1.5f)]
    [InlineData(true, true, true, -1, "walk", -1.3f)]
    [InlineData(false, true, true, 1, "stairs_up", 1.5f)]
    [InlineData(true, false, false, 1, "walk", 1.3f)]
    [InlineData(false, false, false, 0, "idle", 0.8f)]
    public void Player_anim_plays_by_priority(bool panic, bool run, bool onstairs, float vertical, string clip, float speed)
    {
        player_anim anim = Player_anim();
        State.Panic = panic;
        State.Onstairs = onstairs;
        Input.SetButton("Run", run);
        Input.SetAxis("Vertical", vertical);
        // Step advances animations before Update, so a speed or time set during this frame's
        // Update is read back unchanged.
        Engine.Step();
        Assert.True(anim.animation.IsPlaying(clip) && anim.animation[clip].speed == speed && State.Is_running == (clip == "run"));
        Assert.Equal(clip == "run", anim.flashlight.animation.IsPlaying("running_lantern"));
        // The reversed lantern clip starts from its end.
        Assert.Equal(clip == "run" ? 1 : 0, anim.flashlight.animation["running_lantern"].time);
        // One frame of running widens the view from 80 to 84, checked to three decimals.
        Assert.Equal(clip == "run" ? 84 : 80, anim.cam.fieldOfView, 3);
    }

    [Theory]
    [InlineData(true, 1.5f)]
    [InlineData(false, -1)]
    public void Player_anim_leaves_a_run(bool lantern_on, float toggle_speed)
    {
        player_anim anim = Player_anim();
        State.Panic = true;
        State.Lantern_on = lantern_on;
        Input.SetButton("Run", true);
        Input.SetAxis("Horizontal", -1);
        // 5 s is 250 frames with Run held and Horizontal at -1 under panic.
        Run(5);
        Input.SetButton("Run", false);
        Engine.Step();
        Assert.True(anim.animation.IsPlaying("walk") && !State.Is_running && anim.flashlight.animation.IsPlaying("toggle_flashlight"));
        // The toggle plays forward at 1.5 with the lantern on and backward at -1 with it off.
        Assert.Equal(toggle_speed, anim.flashlight.animation["toggle_flashlight"].speed);
        // By then the view has reached 90, checked to whole degrees.
        Assert.Equal(90, anim.cam.fieldOfView, 0);
    }

    [Fact]
    public void Player_see_me_screams_at_a_spirit_in_sight()
    {
        // The main camera sits at the origin facing +z with the default 60 degree view.
        new GameObject("cam") { tag = "MainCamera" }.AddComponent<Camera>();
        player_see_me see = Add<player_see_me>("eyes");
        see.audio_scream = see.gameObject.AddComponent<AudioSource>();
        (see.spirit = Add<Collider>("spirit").gameObject).transform.position = new Vector3(0, 0, 5);
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // In the first frame the camera aims at the spirit while it is still untagged, and there
        // is no scream.
        Engine.Step();
        see.spirit.tag = "Spirits";
        // From the corner pixel the ray's direction is about (-1.03, -0.58, 1) before it is
        // normalized. It passes the spirit about 3.2 along and 3.8 to the side, beyond Raycast's
        // 0.5 radius, so it misses.
        Input.mousePosition = new Vector3(0, 0, 0);
        Engine.Step();
        Assert.False(see.audio_scream.isPlaying || see.spirit == null);
        // From the centre pixel the ray runs straight along +z and passes through the spirit 5
        // ahead, so it hits: the scream plays and the spirit is destroyed.
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Engine.Step();
        Assert.True(see.audio_scream.isPlaying && see.spirit == null);
    }

    [Fact]
    public void Sewers_fall_drops_the_player_into_the_sewers()
    {
        sewers_fall hole = Add<sewers_fall>("hole");
        State.Is_running = State.Lantern_on = true;
        Send(hole, "OnTriggerEnter", other);
        Assert.Null(State.Name_scene);
        Send(hole, "OnTriggerEnter");
        // The other collider changed nothing; the player sets the sewers flags and clears running
        // and the lantern.
        Assert.True(State.Name_scene == "sewers" && State.Sewers && State.Been_in_sewers && !State.Is_running && !State.Lantern_on);
    }

    [Theory]
    [InlineData(null, 1)]
    [InlineData("old_restaurant", 2)]
    [InlineData("1st_floor", 3)]
    [InlineData("2nd_floor", 4)]
    [InlineData("Ildefonse", 4)]
    public void Stairs_spawnpoint_spawns_by_where_the_player_came_from(string scene, float x)
    {
        // With no scene the player spawns at the default of 1, old_restaurant gives 2, 1st_floor
        // gives 3, and 2nd_floor and Ildefonse share 4.
        State.Name_scene = scene;
        stairs_spawnpoint spawn = Add<stairs_spawnpoint>("spawn");
        spawn.player = player.transform;
        spawn.spawn_point_default = At(1);
        spawn.spawn_point_restaurant = At(2);
        spawn.spawn_point_1stfloor = At(3);
        spawn.spawn_point_2nd_3rdfloor = At(4);
        Assert.Equal(x, Spawned_x());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Third_floor_spawnpoint_spawns_at_the_door_once(bool door_lock)
    {
        State.Door_lock = door_lock;
        third_floor_spawnpoint spawn = Add<third_floor_spawnpoint>("spawn");
        spawn.player = player.transform;
        spawn.spawn_point_default = At(1);
        spawn.spawn_point_door = At(2);
        Assert.Equal(door_lock ? 2 : 1, Spawned_x());
        // Door_lock is cleared whichever point is used.
        Assert.False(State.Door_lock);
    }

    [Fact]
    public void Trigger_maid_jumps_once_after_the_sewers()
    {
        GameObject maid = new GameObject("maid"), movement = new GameObject("movement");
        Clips(maid, "idle", "jump");
        Clips(movement, "move");
        movement.AddComponent<AudioSource>();
        trigger_maid trigger = null;
        // Two triggers are made in turn, and the first stays in the scene. With Been_in_sewers
        // false, movement ends inactive; the second trigger, with it true, leaves movement active.
        foreach (bool after in new[] { false, true })
        {
            State.Been_in_sewers = after;
            trigger = Add<trigger_maid>("trigger");
            trigger.maid = maid;
            trigger.movement = movement;
            trigger.target = At(5);
            Engine.Step();
            Assert.Equal(after, movement.activeSelf);
        }
        Assert.Equal(0.6f, maid.animation["idle"].speed);
        Send(trigger, "OnTriggerEnter");
        // Quaternion has no tolerant ==, so this compares the four floats exactly; the expected
        // rotation uses the same LookRotation on the offset from movement at the origin to the
        // target at x 5.
        Assert.Equal(Quaternion.LookRotation(new Vector3(5, 0, 0)), movement.transform.rotation);
        Assert.True(maid.animation.IsPlaying("jump") && maid.animation["jump"].speed == 3 && movement.animation.isPlaying && movement.audio.isPlaying);
        movement.audio.Pause();
        // With the sound paused, a second entry does not start it again.
        Send(trigger, "OnTriggerEnter");
        Assert.False(movement.audio.isPlaying);
        // movement is still there after 1.1 s and gone by 1.3 s, while the trigger is destroyed
        // within the next 5 s.
        Run(1.1f);
        Assert.False(movement == null);
        Run(0.2f);
        Assert.True(movement == null && trigger != null);
        Run(5);
        Assert.True(trigger == null);
    }

    [Fact]
    public void AutoFade_loads_after_the_fade_out_and_goes_after_the_fade_in()
    {
        sewers_fall hole = Add<sewers_fall>("hole");
        Send(hole, "OnTriggerEnter");
        // At 0.15 s the level has not loaded yet, and the fade object's OnGUI has drawn the white
        // texture.
        Run(0.15f);
        Assert.True(Application.loadedLevelName == null && GUI.drawn[0] == Texture2D.whiteTexture);
        Run(0.1f);
        // By 0.25 s the level has loaded: the hole, which was not kept, is destroyed, and the kept
        // fade object survives.
        Assert.True(Application.loadedLevelName == "loading" && hole == null && GameObject.Find("AutoFade") != null);
        // The fade-in lasts more than another 0.9 s and ends within 1 s, when the fade object
        // destroys itself.
        Run(0.9f);
        Assert.NotNull(GameObject.Find("AutoFade"));
        Run(0.1f);
        Assert.Null(GameObject.Find("AutoFade"));
    }

}
