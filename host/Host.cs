// The start: does the engine's part (stubs/UnityEngine stands in for Unity). It builds each scene in
// code, wired as Unity's loader would, and turns each line typed into what the player does or meets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game from the console. A builder for each scene, registered with SceneManager, makes
/// and wires that scene's objects, and it also sets the commands a typed line can call and the
/// status line printed after each one. Start wipes every object, makes a fresh mixer, loads and
/// wakes the scene, runs one frame and, in the gameplay scene only, lands the player. Do runs a
/// command of one or two words and prints the status. Time moves only through wait; every other
/// command acts within one instant.
/// </summary>
public static class Host
{
    private static AudioMixer _mixer;
    /// <summary>
    /// Each scene builder replaces this, so once the game itself loads the final menu mid-run, the
    /// next typed line is matched against that scene's commands.
    /// </summary>
    private static Dictionary<string, Action<float>> _commands;
    private static Func<string> _status;

    static Host()
    {
        SceneManager.scenes[Tags.GAMEPLAYSCENE] = Brasilia;
        SceneManager.scenes[Tags.MAINMENU] = MainMenu;
        SceneManager.scenes[Tags.FINALMENU] = FinalMenu;
    }

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : Tags.GAMEPLAYSCENE);
        for (string line; (line = Console.ReadLine()) != null;)
            Do(line);
    }

    // Builds the scene afresh and runs a frame; in Brasilia the player then lands, as physics would.
    public static void Start(string scene)
    {
        // Invariant culture makes Status print and Do parse numbers with a point, so "wait 0.5"
        // and "time 1.00" mean the same on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset destroys the DontDestroyOnLoad objects too, so a GameManager left from an earlier
        // run compares equal to null and the new scene's one takes its place.
        Engine.Reset();
        _mixer = new AudioMixer();
        SceneManager.LoadScene(scene);
        // This frame runs every active Start and one Update, so each scroller's offset already
        // reads 0.1 × 0.02 = 0.002 in the first status line.
        Engine.Frame();
        // Only the gameplay builder defines land, which puts the player on the street before the
        // first status line.
        if (_commands.TryGetValue("land", out Action<float> land))
            land(0f);
        Console.WriteLine(_status());
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float value = 0f;
        // A known first word is accepted alone, with value 0, or followed by a float, as in "wait
        // 1.5" or "music -10". "wait x", three words or an unknown word only print the not-known
        // line, and keys match case-sensitively.
        if (words.Length is 1 or 2 && _commands.TryGetValue(words[0], out Action<float> command)
            && (words.Length == 1 || float.TryParse(words[1], out value)))
        {
            command(value);
            Console.WriteLine(_status());
        }
        else
            Console.WriteLine("not known here: " + line);
    }

    private static void Wait(float seconds)
    {
        // One frame is 1/50 s of scaled time, so "wait 1.8" runs 90 frames. At time scale 0 the
        // frames still run, but the clock and every timer stand still.
        for (int i = 0; i < Math.Round(seconds * 50f); i++)
            Engine.Frame();
    }

    private static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    private static T Make<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

    // Sets serialized fields by name, and gives each clip field left empty a clip of its name.
    private static T Wire<T>(T component, params object[] fields) where T : Component
    {
        // Arguments come as name, value pairs. A name for which T has no instance field makes
        // GetField return null, and the assignment then throws.
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        // Only public AudioClip fields are filled, each with a clip named after the field, and
        // that name is what AudioSource prints: a field runDetective plays as "sound:
        // runDetective".
        foreach (FieldInfo clip in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip) && f.GetValue(component) == null))
            clip.SetValue(component, new AudioClip { name = clip.Name });
        return component;
    }

    // Each scene holds a GameManager, made first, on the game's one mixer.
    private static void GameManagerObject() => Wire(Make<GameManager>("GameManager"), "_audioMixer", _mixer);

    private static string Status(string scene, string rest)
    {
        _mixer.GetFloat("MusicVolume", out float music);
        _mixer.GetFloat("SFXVolume", out float sfx);
        return $"[{scene}] time {Time.time:0.00} timeScale {Time.timeScale} music {music} sfx {sfx} | {rest}";
    }

    private static void Brasilia()
    {
        GameManagerObject();

        GameObject controller = Make("Gameplay Controller");
        controller.AddComponent<AudioSource>();
        Wire(controller.AddComponent<CollectablesSound>());
        Text pao = Make<Text>("PaoText"), dolar = Make<Text>("DolarText"), lives = Make<Text>("LivesText");
        Wire(controller.AddComponent<GameplayController>(), "_paoText", pao, "_dolarText", dolar, "_livesText", lives);

        // Twelve inactive platforms make three levels of four. LevelGenerator's Start lines up the
        // first four from its own position at z 0, 30 apart: 1@0 to 4@90.
        GameObject[] platforms = Enumerable.Range(1, 12).Select(i => Make("Platform " + i, null, false)).ToArray();
        // LevelGenerator's Start puts this trigger 150 ahead of the generator, and each later move
        // sets it 150 further on: 150, then 300, 450 and 600.
        GameObject triggerBG = Make("BG Trigger", null, true, Tags.CHANGE_BG_TAG);
        Wire(Make<LevelGenerator>(Tags.LEVEL_GENERATOR_OBJ), "_platforms", platforms, "_triggerBG", triggerBG.transform);

        BGScroller[] scrollers = new[] { Tags.BGSCROLLER_FRONT_OBJ, Tags.BGSCROLLER_FRONTCORR_OBJ, Tags.BGSCROLLER_BACK_OBJ }.Select(name =>
        {
            Texture[] backgrounds = Enumerable.Range(1, 3).Select(i => new Texture { name = name + i }).ToArray();
            MeshRenderer renderer = Make<MeshRenderer>(name);
            renderer.material.mainTexture = backgrounds[0];
            return Wire(renderer.gameObject.AddComponent<BGScroller>(), "_backgrounds", backgrounds);
        }).ToArray();

        GameObject player = Make("Detective");
        Rigidbody body = player.AddComponent<Rigidbody>();
        Collider collider = player.AddComponent<Collider>();
        Animator animator = player.AddComponent<Animator>();
        AudioSource source = player.AddComponent<AudioSource>();
        Material[] materials = { new Material(), new Material() };
        Make("DetectiveMesh", player).AddComponent<SkinnedMeshRenderer>().materials = materials;
        GameObject kickBody = Make("KickBody", player, false), sliderBody = Make("SliderBody", player, false), spin = Make("Spin", player);
        // Feet first: the order in which a thing met reaches the player's parts.
        Collider[] parts = { kickBody.AddComponent<Collider>(), sliderBody.AddComponent<Collider>(), spin.AddComponent<Collider>(), collider };
        PlayerKick kick = Wire(kickBody.AddComponent<PlayerKick>(), "_myBody", body, "_kickBody", kickBody, "_detectiveAnimator", animator);
        PlayerSlider slider = Wire(sliderBody.AddComponent<PlayerSlider>(), "_sliderBody", sliderBody, "_detectiveCollider", collider);
        spin.AddComponent<PlayerSpin>();
        PlayerSound sound = Wire(player.AddComponent<PlayerSound>(), "canRun", true);
        PlayerMovement movement = Wire(player.AddComponent<PlayerMovement>(), "_playerKick", kick, "_playerSound", sound);
        // This must follow the Wire of PlayerSound, which filled runDetective with a clip of that
        // name.
        source.clip = sound.runDetective;
        PlayerAnimation animation = Wire(player.AddComponent<PlayerAnimation>(), "_playerMovement", movement, "_playerSound", sound, "_playerSlider", slider, "_playerKick", kick);
        player.AddComponent<PlayerHealthDamageShoot>();
        GameObject rua = Make("Rua", null, true, Tags.RUA);

        Slider musicSlider = Make<Slider>("MusicSlider"), sfxSlider = Make<Slider>("SFXSlider");
        musicSlider.value = sfxSlider.value = -80f;
        PauseMenuController pause = Wire(Make<PauseMenuController>("PauseMenu"), "_musicSlider", musicSlider, "_sfxSlider", sfxSlider,
            "_frontScroller", scrollers[0], "_frontScrollerCorrecao", scrollers[1], "_backScroller", scrollers[2], "_playerSound", sound);

        List<GameObject> zombies = new List<GameObject>();
        // music and sfx set the slider as well as calling the pause menu's handler, so the status
        // shows both the slider and the mixer. land sends OnCollisionEnter only to behaviours on
        // the player object itself, not to its children.
        _commands = new Dictionary<string, Action<float>>
        {
            ["wait"] = Wait,
            ["jump"] = _ => { animation.DetectiveJump(); movement.Jump(); sound.PlayDetectiveSFX("JumpDetective"); },
            ["slide"] = _ => { animation.DetectiveSlide(); slider.SwitchSliderBody(true); sound.PlayDetectiveSFX("SlideDetective"); },
            ["land"] = _ => player.SendMessage("OnCollisionEnter", new Collision { gameObject = rua }),
            ["pause"] = _ => pause.PauseGame(),
            ["resume"] = _ => pause.ResumeGame(),
            ["music"] = v => { musicSlider.value = v; pause.SetMusicVolume(v); },
            ["sfx"] = v => { sfxSlider.value = v; pause.SetSFXVolume(v); },
        };
        // Each tag listed here is also a command of the same name; ZombieMesh makes a whole zombie
        // but meets the player with its mesh child.
        string[] kinds = { Tags.MORE_PLATFORMS_TAG, Tags.CHANGE_BG_TAG, Tags.DEACTIVE_PLATFORM, Tags.COLLECTABLES, Tags.ENEMIES,
            Tags.BARREIRAS, Tags.BALAO, Tags.RUA, Tags.PAO, Tags.DOLAR, Tags.CLT, "ZombieMesh" };
        // foreach gives each lambda its own kind, and every call makes a fresh thing, so typing
        // Balao twice meets two balloons.
        foreach (string kind in kinds)
            _commands[kind] = _ => Meet(Thing(kind, zombies), parts);

        // Substring(9) drops "Platform " to leave each number. A destroyed zombie compares equal
        // to null and drops out of both zombie counts. Each scroller shows its flag, its offset
        // and its texture name.
        _status = () => Status(Tags.GAMEPLAYSCENE,
            $"pao {pao.text} dolar {dolar.text} lives {lives.text} | invincible {animation._Invincible} tint {materials[0].color}"
            + $" | grounded {movement.isGrounded} kick {kickBody.activeSelf} slider {sliderBody.activeSelf} collider {collider.enabled}"
            + $" anim {string.Join(",", new[] { "Jump", "Slide", "JumpUp" }.Where(animator.GetBool))} force {body.addedForce.y} sound {source.isPlaying}"
            + $" | zombies {zombies.Count(z => z != null)} dying {zombies.Count(z => z != null && z.GetComponent<Animator>().GetBool("ZombieDie"))}"
            + $" | platforms {string.Join(",", platforms.Where(p => p.activeSelf).Select(p => p.name.Substring(9) + "@" + p.transform.position.z))}"
            + $" triggerBG {triggerBG.transform.position.z} | "
            + string.Join(" ", scrollers.Select(s => (s.canScrool, m: s.GetComponent<Renderer>().material)).Select(s => $"{s.canScrool} {s.m.mainTextureOffset.x:0.000} {s.m.mainTexture.name}"))
            + $" | sliders {musicSlider.value} {sfxSlider.value}");
    }

    // A new thing of that kind; a zombie is tagged as a whole, with its walking mesh as a child.
    private static Collider Thing(string kind, List<GameObject> zombies)
    {
        if (kind != Tags.ENEMIES && kind != "ZombieMesh")
            return Make(kind, null, true, kind).AddComponent<Collider>();
        GameObject zombie = Make("Zombie", null, true, Tags.ENEMIES);
        Collider body = zombie.AddComponent<Collider>();
        zombie.AddComponent<Animator>();
        zombie.AddComponent<ZombieHealth>();
        GameObject mesh = Make("ZombieMesh", zombie);
        mesh.AddComponent<AudioSource>();
        Wire(mesh.AddComponent<ZombieSound>());
        zombies.Add(zombie);
        // The scene is already awake, so this wakes only the new zombie's behaviours; their Start
        // follows on the next frame.
        Engine.Awake();
        // The collider returned is the one that is met: the tagged body for an enemy, or a
        // collider on the untagged mesh child for ZombieMesh.
        return kind == Tags.ENEMIES ? body : mesh.AddComponent<Collider>();
    }

    // The thing's trigger reaches each part of the player whose body is active and whose collider
    // is on, while its own collider is on.
    private static void Meet(Collider thing, Collider[] parts)
    {
        // The checks are made for each part as its message goes out. A handler that disables the
        // thing's collider, or turns a later part on or off, therefore changes what the later
        // parts receive.
        foreach (Collider part in parts)
            if (part != null && part.gameObject.activeInHierarchy && part.enabled && thing.enabled)
                part.gameObject.SendMessage("OnTriggerEnter", thing);
    }

    private static void MainMenu()
    {
        GameManagerObject();
        Image[] images = Enumerable.Range(1, 5).Select(i => Make<Image>("Duvida " + i)).ToArray();
        foreach (Image image in images.Skip(1))
            image.enabled = false;
        Button next = Make<Button>("NextButton"), previous = Make<Button>("PreviousButton");
        Image nextImage = next.gameObject.AddComponent<Image>(), previousImage = previous.gameObject.AddComponent<Image>();
        previous.enabled = previousImage.enabled = false;
        DuvidaUI duvida = Wire(Make<DuvidaUI>("DuvidaUI"), "_nextImage", nextImage, "_previousImage", previousImage,
            "_nextButton", next, "_previousButton", previous, "_duvidaImages", images);

        // A disabled button takes no click.
        _commands = new Dictionary<string, Action<float>>
        {
            ["wait"] = Wait,
            ["next"] = _ => { if (next.enabled) duvida.NextImage(); },
            ["previous"] = _ => { if (previous.enabled) duvida.PreviousImage(); },
        };
        _status = () => Status(Tags.MAINMENU, $"help {string.Join(",", images.Where(i => i.enabled).Select(i => i.name.Substring(7)))}"
            + $" next {next.enabled} {nextImage.enabled} previous {previous.enabled} {previousImage.enabled}");
    }

    private static void FinalMenu()
    {
        GameManagerObject();
        GameObject button = Make("ButtonMainMenu", null, false);
        FinalUI final = Make<FinalUI>("FinalUI");
        final._buttonMainMenu = button;

        _commands = new Dictionary<string, Action<float>>
        {
            ["wait"] = Wait,
            // The final screen's animation event.
            ["AbleButton"] = _ => final.gameObject.SendMessage("AbleButton"),
        };
        _status = () => Status(Tags.FINALMENU, $"main menu button {button.activeSelf}");
    }
}
