/*
 * Builds the play scene in code and hands its pieces to the components that run it. LevelHandler
 * gets the player, the partners and the inactive Environment, with six level roots and each
 * level's start points, routes, facing angles and targets. GamePlay gets every HUD label, button
 * and panel. The charge points, helicopter zone and parachute carry their own components, wired
 * back to these. Most panels and buttons start inactive. The kill and charge targets come from
 * Lay's tables, which the menu's mission screen also reads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static Lay;

/// <summary>
/// GamePlay as its scene file holds it: the player, camera, partners and six level layouts, two
/// charge points with their walls, the play screen's panels, and the helicopter, parachute and
/// effect objects.
/// </summary>
static class PlayScene
{
    public static void Build()
    {
        Sounds();
        var player = Obj("Player").At(0, 0, 0);
        player.tag = "Player";
        player.Box(1);
        player.With<FPSPlayer>();
        player.With<InputControl>();
        // The C4 hand animator sits on its own child of the player, beside Weapons, and is handed
        // to PlayerWeapons.
        var weapons = Obj("Weapons", player).With<PlayerWeapons>(w => w.C4anim = Obj("C4Hand", player).With<Animator>());
        var camera = Obj("MainCamera").At(0, 1, -10);
        camera.tag = "MainCamera";
        camera.With<Camera>();
        camera.With<LevelLoadFade>();
        camera.With<CameraControl>(c => c.playerObj = player);
        var fpsMain = Obj("FPSMain");

        var handler = Obj("LevelHandler").With<LevelHandler>();
        var world = Obj("Environment", null, false);
        handler.player = player;
        handler.FpsMain = fpsMain.transform;
        handler.Envirement = world;
        handler.partner_1 = Partner("Partner1");
        handler.partner_2 = Partner("Partner2");
        // Level i sits at x = 10·i, so level 3 is at x 30; the Environment and every level start
        // inactive.
        handler.levelObjectList = Enumerable.Range(0, 6).Select(i => Obj("Level" + i, world, false).At(i * 10, 0, 0)).ToArray();
        handler.playerPosition = handler.levelObjectList.Select(l => Obj("PlayerStart", l).At(l.transform.position.x, 0, 0).transform).ToArray();
        // Obj zeroes the local position and At then sets the world one, so for level 3 the player
        // starts at x 30, partner 1 at x 32 and partner 2 at x 28.
        handler.partner_1_Pos = handler.levelObjectList.Select(l => Obj("Partner1Start", l).At(l.transform.position.x + 2, 0, 0).transform).ToArray();
        handler.partner_2_Pos = handler.levelObjectList.Select(l => Obj("Partner2Start", l).At(l.transform.position.x - 2, 0, 0).transform).ToArray();
        handler.waypointGrop = handler.levelObjectList.Select((l, i) => Obj("Route" + i, l).With<WaypointGroup>()).ToArray();
        // One Y angle per level, index-aligned with levelObjectList.
        handler.Y_RotaionPlayer = new[] { 0f, 90, 180, 270, 45, 135 };
        // These are Lay's own arrays, not copies, so a change through the handler changes the
        // shared tables.
        handler.tagetkill = kills;
        handler.Numc4explosion = charges;

        var play = Obj("GamePlay").With<GamePlay>();
        // Chained assignment makes GameOn both the gameOn field and the parent of the HUD below.
        var on = play.gameOn = Obj("GameOn");
        Btn("btnPasue", on, () => play.BtnClick("btnPasue"));
        play.totalKillText = Label("Kills", on);
        play.targetKillText = Label("KillTarget", on);
        play.totalC4Text = Label("Charges", on);
        play.targetC4Text = Label("ChargeTarget", on);
        play.garnadText = Label("GrenadesUsed", on);
        play.playerUI = Obj("PlayerUI");
        var zones = new[] { "Look", "Fire", "Reload", "Jump", "Crouch", "Grenade", "Switch" };
        play.touchController = play.playerUI.With<TouchController>(t =>
        {
            t.sticks = new[] { new TouchableControl { name = "Move", enableGetAxis = true } };
            // Movement is a single axis stick; the seven action zones are buttons, one per name.
            t.touchZones = zones.Select(z => new TouchableControl { name = z, enableGetButton = true }).ToArray();
        });
        play.btnChangeToGunControll = Btn("btnChangeToGunControll", null, () => play.BtnClick("btnChangeToGunControll"), false).gameObject;
        // The lambda reads btnChangeToGunControll at click time, so it relies on the line above
        // having set it; each click also shows that button.
        play.c4ReadyBtn = Btn("btnC4Ready", null, () => { play.BtnClick("btnC4Ready"); play.btnChangeToGunControll.SetActive(true); }, false).gameObject;
        // This button gets no listener here.
        play.c4ActivationBtn = Btn("btnC4Activate", null, null, false).gameObject;
        play.TimerObj = Obj("Timer", null, false);
        play.timerText = Label("TimerText", play.TimerObj);
        play.txt = Obj("CodeText").With<TextMesh>();
        play.audioSourceType = play.gameObject.AddComponent<AudioSource>();
        play.typeSoundClip = Clip("type");
        play.anim = Obj("C4Drop", player).With<Animator>();
        // A prefab is kept out of the scene list, so Find and Screen never see it; only copies
        // made by Instantiate become live.
        play.C4Model = GameObject.Prefab("C4");
        play.coinsAddedSplash = Obj("CoinSplash", null, false);
        Label("CoinsAdded", play.coinsAddedSplash, "+1000");
        play.coinsAddedSplash.With<ScoreFlashOff>(s => s.gameplay = play);

        play.pauseMenu = Obj("PauseMenu", null, false);
        foreach (var name in new[] { "btnResume", "btnRetry", "btnMainMenu" }) Btn(name, play.pauseMenu, () => play.BtnClick(name));
        play.senstivity = Obj("SensitivitySlider", play.pauseMenu).With<Slider>(s => { s.minValue = 1; s.maxValue = 10; });
        play.gameOver = Panel(play, "GameOver", new[] { "btnRetry", "btnMainMenu" }, 1);
        play.gameSuccess = Panel(play, "GameSuccess", new[] { "btnNext", "btnMainMenu" }, 3);
        play.recoverHealthPannel = Panel(play, "RecoverHealth", new[] { "btnWatchVideoHealth", "btnNotNow" }, 0);
        play.recoverGarnadePannel = Panel(play, "RecoverGrenades", new[] { "btnWatchVideoGranade", "btnNotNow" }, 0);

        play.C4PointList = new GameObject[2];
        play.Walls = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            int id = i;
            // Charge point i is at x 10·i, z 50 with a trigger box of size 4; its wall stands at z
            // 53 with two kinematic pieces.
            play.C4PointList[i] = Obj("ChargePoint" + i).At(i * 10, 0, 50);
            play.C4PointList[i].Box(4, true);
            play.C4PointList[i].With<TargetPlace>(t => { t.id = id; t.C4Button = play.c4ReadyBtn; });
            play.Walls[i] = Obj("Wall" + i).At(i * 10, 0, 53);
            foreach (var piece in new[] { "PieceA", "PieceB" }) Obj(piece, play.Walls[i]).With<Rigidbody>(r => r.isKinematic = true);
        }

        var hints = Obj("Instructions").With<InstructionController>();
        hints.source = hints.gameObject.AddComponent<AudioSource>();
        hints.instructionclip = new[] { Clip("hint-kill"), Clip("hint-charges"), Clip("hint-partners") };

        var drop = Obj("HeliDrop").At(0, 0, 100);
        // The zone is a 10-unit trigger 20 units up, with a single entry of three Soldier prefab
        // copies positioned at HeliDrop.
        Obj("HeliZone").At(0, 20, 100).Box(10, true).gameObject.With<HeliGenObj>(h => h.ObjectActive = new[]
            { new HeliGenObj.Obj { genObject = GameObject.Prefab("Soldier"), genposition = drop.transform, numOfObject = 3 } });
        Obj("Helicopter").At(0, 20, 200).Box(2).gameObject.tag = "heli";

        var ground = Obj("Ground").At(50, -10, 50);
        ground.tag = "scene";
        ground.Box(20);
        var parachute = Obj("Parachute").At(50, 30, 50);
        var enemy = Obj("Enemy", parachute);
        // The enemy hangs under the parachute with its navigation, AI, damage and attack
        // components disabled, so none of them gets Update until something enables it.
        parachute.With<ParachuteController>(p =>
        {
            p.rigidBody = parachute.AddComponent<Rigidbody>();
            p.collider = parachute.Box(2, true);
            p.parachute = Obj("Canopy", parachute);
            p.Enemy = enemy.transform;
            p.agent = enemy.With<NavMeshAgent>(a => a.enabled = false);
            p.ai = enemy.With<AI>(a => a.enabled = false);
            p.characterDamage = enemy.With<CharacterDamage>(c => c.enabled = false);
            p.npcAttack = enemy.With<NPCAttack>(n => n.enabled = false);
        });

        Obj("Barrel").At(3, 1, 5).Box(1).gameObject.With<ClickOrTapToExplode>();
        Obj("Smoke").With<DestroyAfterTime>(d => d.waitTime = 5);
        Obj("FadeOverlay").With<DestroyOnFadeCompletion>();
        Obj("Sparks").With<particleCollisionDetection>();
        Obj("Reload").With<ReloadScene>();
    }

    /// <summary>
    /// Partners start inactive; LevelHandler holds each level's start points for them.
    /// </summary>
    static GameObject Partner(string name)
    {
        var partner = Obj(name, null, false);
        partner.With<AI>();
        partner.With<NavMeshAgent>();
        return partner;
    }

    /// <summary>An end or recovery panel with its buttons and, from slot on, two promotion slots.</summary>
    static GameObject Panel(GamePlay play, string name, string[] buttons, int slot)
    {
        var panel = Obj(name, null, false);
        foreach (var b in buttons) Btn(b, panel, () => play.BtnClick(b));
        // The slot > 0 test makes slot 0 mean no promotions: GameOver gets items 1 and 2,
        // GameSuccess gets 3 and 4, and the recovery panels get none.
        for (int i = slot; slot > 0 && i < slot + 2; i++)
        {
            var icon = Btn("MoreGames" + i, panel, null);
            // With runs its setter at once, so itemNumber takes the loop's current i.
            var more = icon.gameObject.With<MoreGamesForEnd>(m => m.itemNumber = i);
            icon.onClick.AddListener(more.ImageClicked);
        }
        return panel;
    }
}
