/*
 * Builds the race scene and registers the prefabs it loads. prefabs first adds the holder entries
 * for the race panels to Filler.holders. It then registers two identical biker rigs, an explosion,
 * a physics material, and one level object, which is registered under every big and small level
 * index. build creates the named parts and lays out the race buttons. It assembles the bike by
 * hand and then calls Filler.fill on every object present, so only the fields left empty receive
 * blank objects. After filling, it hides the panels' pieces and adds the few components that the
 * filled objects need.
 */
using System.Collections.Generic;
using UnityEngine;

// Scene 1, the race: Controler and every part its fields name, the race screens, the bike, and one plain
// level along +z (start, two checkpoints, three coins, a fan, a bomb, the end) for every level index.
public static class RaceScene
{
    /// <summary>
    /// Each bone becomes two bodies: the bone itself and a "_Copy" twin.
    /// </summary>
    static readonly string[] BONES = { BaseBiker.ROOT, BaseBiker.LEFT_HIPS, BaseBiker.LEFT_KNEE, BaseBiker.LEFT_FOOT, BaseBiker.RIGHT_HIPS,
        BaseBiker.RIGHT_KNEE, BaseBiker.RIGHT_FOOT, BaseBiker.LEFT_ARM, BaseBiker.LEFT_ELBOW, BaseBiker.LEFT_HAND, BaseBiker.RIGHT_ARM,
        BaseBiker.RIGHT_ELBOW, BaseBiker.RIGHT_HAND, BaseBiker.MIDDLE_SPINE, BaseBiker.HEAD };
    /// <summary>
    /// The order matches the rows of places in build, and the first five entries get the larger 80
    /// px inset.
    /// </summary>
    static readonly string[] RACE_BUTTONS = { "acc", "brake", "pitchup", "pitchdown", "raise", "reset", "flamepush", "help" };
    // which panel object holds which pieces (the code shows a panel with SetActiveRecursively(true))
    static readonly string[][] HOLDERS = {
        new[] { "TeachUI.chooseModeObj", "modeGravityPic", "modeButtonPic", "okPic", "buttonDuihao", "gravityDuihao" },
        new[] { "TeachUI.accObj", "accFinger" }, new[] { "TeachUI.brakeObj", "brakeFinger" },
        new[] { "TeachUI.titlButtonobj", "titlFinger" }, new[] { "TeachUI.titlGravityobj", "titlGravity" },
        new[] { "TeachUI.nitroButtonObj", "nitroFinger" }, new[] { "TeachUI.nitroTipsObj", "nitroTipsPic", "nitroHandPic" },
        new[] { "TeachUI.pointObj", "pointPic", "pointTipsPic" },
        new[] { "TeachUI.handleButtonObj", "handleButtonFinger" }, new[] { "TeachUI.handleGravityObj", "handleGravityFinger" },
        new[] { "DieClickUI.limitObj", "checkButtonPic", "noButtonPic" },
        new[] { "PauseClickUI.skipObj", "skipNoButtonPic", "skipYesButtonPic" },
        new[] { "HelpUI.circleObj", "accCircle", "brakeCircle", "pitchDownCircle", "pitchUpCircle", "raiseCircle", "checkpointCircle" },
        new[] { "HelpUI.coinObj", "coinArrow", "coinText", "coinCircle", "checkPointArrow", "checkPointText" },
    };
    // the panels the scene keeps hidden until their code shows them
    static readonly string[] PANELS = { "TeachUI", "DieClickUI", "PauseClickUI", "HelpUI" };

    static GameObject body(string name, Transform parent, Vector3 position, bool trigger)
    {
        // Filler.make gives every body an Animation and a PauseButtonAnimation; the collider is
        // solid unless trigger is set.
        GameObject g = Filler.make(name, parent);
        g.transform.position = position;
        g.AddComponent<BoxCollider>().isTrigger = trigger;
        return g;
    }

    public static void prefabs()
    {
        foreach (string[] row in HOLDERS)
        {
            // The owner is the text before the first dot, so the row { "TeachUI.accObj",
            // "accFinger" } sets holders["TeachUI.accFinger"] = "TeachUI.accObj".
            string owner = row[0].Substring(0, row[0].IndexOf('.'));
            for (int i = 1; i < row.Length; i++) Filler.holders[owner + "." + row[i]] = row[0];
        }
        // This registers "Biker/biker0" and "Biker/biker1", built the same way.
        for (int i = 0; i < 2; i++)
        {
            Engine.prefab("Biker/biker" + i, () =>
            {
                GameObject rider = Filler.make("biker", null);
                Transform root = null;
                foreach (string bone in BONES)
                {
                    foreach (string name in new[] { bone, bone + "_Copy" })
                    {
                        // ROOT is made first under the rider and becomes root. Every later body,
                        // including ROOT's own copy, hangs directly under root in a flat list,
                        // each with its own Rigidbody.
                        GameObject b = body(name, root == null ? rider.transform : root, Vector3.zero, false);
                        b.AddComponent<Rigidbody>();
                        if (root == null) root = b.transform;
                    }
                }
                // The head copy is a body without a Rigidbody.
                body(BaseBiker.HEAD_COPY, root, Vector3.zero, false);
                return rider;
            });
        }
        Engine.prefab("Scene/Particle/explosion", () => Filler.add<ParticleSystem>("explosion", null).gameObject);
        Engine.registerResource("Scene/Physics/biker", new PhysicMaterial());
        GameObject level = Engine.prefab("Scene/Level/level", () =>
        {
            GameScene scene = Filler.add<GameScene>("level", null);
            scene.startPoint = Filler.make("start", scene.transform).transform;
            body("checkPoint0", scene.transform, new Vector3(0, 0, 100), true).AddComponent<CheckPoint>();
            body("coin0", scene.transform, new Vector3(0, 1, 60), true).AddComponent<Coin>();
            body("coin1", scene.transform, new Vector3(0, 1, 140), true).AddComponent<Coin>();
            GameObject fan = body("fan", scene.transform, new Vector3(0, 0, 180), true);
            fan.AddComponent<Fan>();
            Filler.add<MainFanRotate>("fanBlade", fan.transform);
            // The bomb is a solid collider with a MeshRenderer, unlike the trigger bodies around
            // it.
            GameObject bomb = body("bomb", scene.transform, new Vector3(0, 0, 220), false);
            bomb.AddComponent<MeshRenderer>();
            bomb.AddComponent<Bomb>();
            body("checkPoint1", scene.transform, new Vector3(0, 0, 260), true).AddComponent<CheckPoint>();
            body("coin2", scene.transform, new Vector3(0, 1, 300), true).AddComponent<Coin>();
            body("end", scene.transform, new Vector3(0, 0, 400), true).AddComponent<EndPoint>();
            return scene.gameObject;
        });
        // Every level_big_small resource is the same object, so each level index loads this
        // layout, registered BIG_MAP_COUNT × SMALL_MAP_COUNT times.
        for (int big = 0; big < AdjustData.BIG_MAP_COUNT; big++)
            for (int small = 0; small < AdjustData.SMALL_MAP_COUNT; small++)
                Engine.registerResource("Scene/Level/level_" + big + "_" + small, level);
    }

    /// <summary>
    /// Parts are top-level objects whose name matches their role.
    /// </summary>
    static T part<T>(string name) where T : Component { return Filler.add<T>(name, null); }

    public static void build()
    {
        // Clips is added to a plain GameObject rather than one from Filler.make, so it gets no
        // Animation.
        new GameObject("Clips").AddComponent<Clips>();
        // A solid body at the origin, with no parent.
        body("ground", null, Vector3.zero, false);
        GamingClickUI click = part<GamingClickUI>("GamingClickUI");
        PlayGameUIPosition layout = click.gameObject.AddComponent<PlayGameUIPosition>();
        Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
        // on the 800 x 480 layout: pitch buttons bottom left, brake and accelerate bottom right, boost above them,
        // help and pause top right (GamingClickUI puts raise at its own height)
        float[,] places = { { 0.88f, 0.03f }, { 0.74f, 0.03f }, { 0.02f, 0.03f }, { 0.14f, 0.03f }, { 0.02f, 0.22f },
            { 0.92f, 0.86f }, { 0.88f, 0.25f }, { 0.84f, 0.86f } };
        for (int i = 0; i < RACE_BUTTONS.Length; i++)
        {
            string name = RACE_BUTTONS[i];
            buttons[name] = Filler.make(name, click.transform);
            buttons[name].transform.position = new Vector3(places[i, 0], places[i, 1], 0);
            // For example, i = 0 places "acc" at (0.88, 0.03) with an 80 x 80 inset, and i = 5
            // places "reset" at (0.92, 0.86) with a 50 x 50 inset.
            buttons[name].AddComponent<GUITexture>().pixelInset = i < 5 ? new Rect(0, 0, 80, 80) : new Rect(0, 0, 50, 50);
        }
        // PlayGameUIPosition gets only the five driving buttons; show reads their screen rects.
        layout.acc = buttons["acc"]; layout.brake = buttons["brake"]; layout.pitchUp = buttons["pitchup"];
        layout.pitchDown = buttons["pitchdown"]; layout.raise = buttons["raise"];
        part<GamingDisplayUI>("GamingDisplayUI");
        part<TeachUI>("TeachUI");
        part<DieClickUI>("DieClickUI");
        part<PauseClickUI>("PauseClickUI");
        // CT_Mission shares the LoadingUI object.
        part<LoadingUI>("LoadingUI").gameObject.AddComponent<CT_Mission>();
        part<HelpUI>("HelpUI");
        part<CT_MotorCheck>("CT_MotorCheck");
        CT_Particle particles = part<CT_Particle>("CT_Particle");

        // the bike: one body with the only Rigidbody, two wheels
        GameObject bike = body("bike", null, Vector3.zero, false);
        Rigidbody rigid = bike.AddComponent<Rigidbody>();
        Motor motor = bike.AddComponent<Motor>();
        // Both collider fields point at the same ContactCheck.
        motor.motorBody = motor.motorBoxCollider = bike.AddComponent<ContactCheck>();
        // Likewise, both Rigidbody fields share the one body.
        motor.motorRigidbody = motor.motorAllRigidbody = rigid;
        bike.AddComponent<Motor_Biker>();
        motor.frontWheel = body("frontWheel", bike.transform, new Vector3(0, 0, 1), false).AddComponent<Wheel>();
        motor.backWheel = body("backWheel", bike.transform, new Vector3(0, 0, -1), false).AddComponent<Wheel>();
        // The wheels have no Rigidbody of their own and point at the bike's.
        motor.frontWheel.wheelRigidbody = motor.backWheel.wheelRigidbody = rigid;
        Func.setLayer(bike, "motor");
        CT_Motor ct_motor = part<CT_Motor>("CT_Motor");
        ct_motor.motorParent = bike;
        part<CT_Biker>("CT_Biker").gameObject.AddComponent<BaseBiker>();
        part<CT_Game>("CT_Game").gameObject.AddComponent<CT_Pause>();
        part<CT_Audio>("CT_Audio");
        part<CT_BikerAnimation>("CT_BikerAnimation");
        part<FollowMotor>("FollowMotor");
        part<Audio>("Audio");
        foreach (BaseParticle effect in new BaseParticle[] { Filler.add<MotorDirtParticle>("dirt", particles.transform), Filler.add<FlushFlameParticle>("flame", particles.transform),
            Filler.add<GasParticle>("gas", particles.transform), Filler.add<SplashParticle>("splash", particles.transform),
            Filler.add<SplashSmokeParticle>("splashSmoke", particles.transform), Filler.add<MarshParticle>("marsh", particles.transform),
            Filler.add<SnowParticle>("snow", particles.transform), Filler.add<YuParticle>("rain", particles.transform) })
        {
            effect.gameObject.AddComponent<ParticleSystem>();
            effect.gameObject.AddComponent<ParticleEmitter>();
            // Each effect emits from its own object and starts at the bike.
            effect.particle = effect.gameObject;
            effect.startTransform = bike.transform;
        }
        // The over effect is not given this setup.
        Filler.add<OverParticle>("over", particles.transform);
        part<Controler>("Controler");
        // The list is copied, so the roots are exactly the objects present at this point. The
        // blanks made while filling are parented under their owner or holder, so they are not
        // treated as roots.
        Filler.fill(new List<GameObject>(Engine.objects).ToArray());
        // Only each panel's direct children are switched off, recursively; the panel object itself
        // stays active.
        foreach (string panel in PANELS)
            foreach (Transform piece in GameObject.Find(panel).transform) piece.gameObject.SetActiveRecursively(false);

        GamingDisplayUI display = Object.FindObjectOfType<GamingDisplayUI>();
        // Filler gave checkPoint and coin one element each (the sizes come from Scenes.table);
        // show reads the checkpoint's renderer.
        display.checkPoint[0].AddComponent<MeshRenderer>();
        display.coin[0].AddComponent<MeshRenderer>();
        // The flame plane's mesh gets four vertices.
        display.flamePlane.AddComponent<MeshFilter>().mesh.vertices = new Vector3[4];
        Object.FindObjectOfType<CT_Biker>().bikerParent = Filler.make("bikerParent", null);
        // the skip button sits top right, clear of the driving buttons' widened touch areas
        Object.FindObjectOfType<GamingClickUI>().skipPic.transform.position = new Vector3(0.9f, 0.85f, 0);
    }
}
