/*
 * Describes the game's scenes in code and registers them. register resets Filler's cell counter
 * and fills Filler's and Clips' static tables: array sizes, the holder of each piece, panels that
 * start hidden, and objects kept off screen. It then registers the prefabs and scenes 0, 2 and 1.
 * The tables are filled first because the prefab and scene builders call Filler.fill, which reads
 * them. Running register again rewrites the same keys and re-adds the same set entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The scenes' objects, built in code with blank placeholders: 0 menu, 2 the middle scene, 1 the race;
// and the prefabs that Resources.Load asks for.
public static class Scenes
{
    public static void register()
    {
        // Blanks are placed from the first cell again, so each session lays them out the same way.
        Filler.reset();
        table();
        prefabs();
        Engine.registerScene(0, menu);
        // Scene 2 holds only an ApplicationLevel.
        Engine.registerScene(2, () => new GameObject("ApplicationLevel").AddComponent<ApplicationLevel>());
        Engine.registerScene(1, RaceScene.build);
    }

    // what the code alone can't tell: array sizes, and which panel holds which piece
    static void table()
    {
        // All three owners get the same sizes: "LoadingUI.missionText" → 3 and
        // "DieClickUI.tipsText" → 2.
        foreach (string owner in new[] { "LoadingUI", "DieClickUI", "PauseClickUI" })
        {
            Filler.sizes[owner + ".completeSituation"] = Filler.sizes[owner + ".missionText"] = Filler.sizes[owner + ".missionIsDone"] = 3;
            Filler.sizes[owner + ".missionPic"] = Filler.sizes[owner + ".tipsText"] = 2;
        }
        // Given by bare field name, so commonClickObj is left alone on every owner.
        Filler.skip.Add("commonClickObj");
        Filler.sizes["GamingDisplayUI.checkPoint"] = Filler.sizes["GamingDisplayUI.coin"] = 1;
        Filler.sizes["ChooseLevelList.myCurveSpeedMessage"] = 61;
        Filler.sizes["LoadingUI.levelMapPic"] = 9;
        Filler.sizes["StoreUI.coinAdd"] = 6;
        Filler.sizes["StoreUI.purchasePic"] = Filler.sizes["StoreUI.purchaseButton"] = 6;
        // One clip per enum value, so the array can be indexed by any STATE_AUDIO_NAME.
        Filler.sizes["Audio.audioClip"] = Enum.GetValues(typeof(Audio.STATE_AUDIO_NAME)).Length;
        Filler.sizes["CT_Audio.audioClip"] = Enum.GetValues(typeof(STATE_AUDIO_NAME)).Length;
        Filler.sizes["GarageClickUI.leveUpPic"] = 8;
        Filler.sizes["GarageDisplayUI.motor"] = 5;
        Filler.sizes["GarageDisplayUI.levelText"] = 4;
        Filler.sizes["SettingClickUI.handlePic"] = Filler.sizes["SettingClickUI.soundPic"] = Filler.sizes["BoundsUI.loginDayTexture"] = 2;
        Filler.sizes["BoundsUI.boundsPay"] = Filler.sizes["BoundsUI.loginDayPic"] = 7;
        Filler.sizes["BoundsUI.addBoundText"] = Filler.sizes["BoundsUI.addBoundPic"] = 4;
        // For example, holders["MainUI.playPic"] = "MainUI.up".
        hold("MainUI.up", "playPic", "garagePic", "settingPic", "limitPic");
        hold("StoreUI.right", "purchasePic0", "purchasePic1", "purchasePic2", "purchasePic3", "purchasePic4", "purchasePic5", "exitPic");
        hold("LoadingUI.up", "exitPic");
        hold("LoadingUI.right", "nextPic", "nextText", "sign", "rightMission", "rightTipsBackground", "rightBackground", "levelMap", "levelName",
            "loading", "background", "isAllScreenBackground");
        hold("LoadingUI.rightMission", "missionText0", "missionText1", "missionText2", "missionIsDone0", "missionIsDone1", "missionIsDone2");
        hold("LoadingUI.rightTipsBackground", "tipsText0", "tipsText1");
        // right carries only the pages (it is laid out at the origin, page n at x = -n, and starts empty: the tiles come
        // on the first display); the drag area shows with listBackground
        hold("ChooseLevelDisplay.right", "ChooseLevelList.listParent");
        // "background" becomes "ChooseLevelDisplay.background", while the dotted piece stays
        // ChooseLevelList's.
        hold("ChooseLevelDisplay.listBackground", "background", "ChooseLevelList.listBackgroundPic");
        hold("ChooseLevelDisplay.up", "ChooseLevelList.exitPic", "smallMapText");
        hold("ChooseLevelDisplay.down", "downListIndex0", "downListIndex1", "downListIndex2", "downListIndex3", "leftPic", "rightPic",
            "ChooseLevelList.beforeIndexListPic", "ChooseLevelList.nextIndexListPic");
        hold("ChooseLevelList.tipsBackground", "tipsText");
        hold("ExitUI.showScreenViewObj", "yesPic", "noPic", "moreGamePic");
        hold("ExitUI.noShowScreenViewObj", "yesPicNoScreen", "noPicNoScreen", "moreGamePicNoScreen");
        hold("GarageDisplayUI.garage", "GarageClickUI.nextPic", "GarageClickUI.beforePic", "GarageClickUI.upgragePic", "GarageClickUI.exitPic",
            "GarageClickUI.ok_nextPic", "GarageClickUI.buyMotorPic", "GarageClickUI.motorBackgroundPic", "priceText", "upgrade",
            "motor0", "motor1", "motor2", "motor3", "motor4");
        hold("GarageDisplayUI.upgrade", "GarageClickUI.leveUpPic0", "GarageClickUI.leveUpPic1", "GarageClickUI.leveUpPic2", "GarageClickUI.leveUpPic3",
            "GarageClickUI.leveUpPic4", "GarageClickUI.leveUpPic5", "GarageClickUI.leveUpPic6", "GarageClickUI.leveUpPic7", "costText",
            "levelText0", "levelText1", "levelText2", "levelText3");
        hold("SettingClickUI.right", "backButtonPic", "gravityButtonPic", "handleButtonPic", "soundButtonPic", "musicButtonPic", "peoplePic", "signObj",
            "gravityPic", "buttonClickPic", "gravityText", "handleText", "bounds");
        hold("SettingClickUI.peopleObj", "creditBackPic");
        hold("LimitUI.right", "exitPic", "okPic", "timeLeftTime", "starLight");
        hold("BoundsUI.background", "exitPic", "okPic", "loginThisDay", "loginTips1", "loginTips2", "loginDayPic0", "loginDayPic1", "loginDayPic2",
            "loginDayPic3", "loginDayPic4", "loginDayPic5", "loginDayPic6", "addBoundText0", "addBoundText1", "addBoundText2", "addBoundText3",
            "addBoundPic0", "addBoundPic1", "addBoundPic2", "addBoundPic3");
        // the panels a scene starts with hidden (each is shown by its own code)
        foreach (string h in new[] { "LoadingUI.up", "LoadingUI.down", "LoadingUI.right", "ChooseLevelDisplay.listBackground", "ChooseLevelDisplay.up",
            "ChooseLevelDisplay.down", "ChooseLevelList.tipsBackground", "GarageDisplayUI.garage", "GarageDisplayUI.upgrade", "SettingClickUI.right",
            "SettingClickUI.peopleObj", "ExitUI.showScreenViewObj", "ExitUI.noShowScreenViewObj", "LimitUI.right", "BoundsUI.background" })
            Filler.hidden.Add(h);
        // These names match the objects built in the Common prefab, so Clips keeps them off screen
        // until a clip moves them.
        Clips.offScreen.Add("StoreUI.background");
        Clips.offScreen.Add("StoreUI.right");
    }

    // pieces named "Owner.field" (or "Other.field" when given with its owner) are held by holder
    static void hold(string holder, params string[] pieces)
    {
        // Every holder passed here has a dot; a holder without one would make Substring throw
        // ArgumentOutOfRangeException.
        string owner = holder.Substring(0, holder.IndexOf('.'));
        foreach (string p in pieces) Filler.holders[p.Contains(".") ? p : owner + "." + p] = holder;
    }

    static T part<T>(string name) where T : Component { return Filler.add<T>(name, null); }

    static void prefabs()
    {
        Engine.prefab("GUI/Common/Common", () =>
        {
            // Common is built before its store so the store can be parented under it, and the two
            // are linked both ways before filling.
            CommonClickUI bar = part<CommonClickUI>("Common");
            bar.transform.position = new Vector3(0, 0.08f, 0);   // where its owners put it
            StoreUI store = Filler.add<StoreUI>("Store", bar.transform);
            bar.storeUi = store;
            store.commonClickUi = bar;
            // These names match the Clips.offScreen entries added in table.
            store.background = Filler.make("StoreUI.background", store.transform);
            store.right = Filler.make("StoreUI.right", store.transform);
            // Only the bar's own subtree is filled.
            Filler.fill(bar.gameObject);
            return bar.gameObject;
        });
        Engine.prefab("GUI/Common/SettingUI", () =>
        {
            SettingClickUI setting = part<SettingClickUI>("SettingUI");
            Filler.fill(setting.gameObject);
            // loaded by the race's pause screen, which shows the buttons one by one: the panel up, its pieces hidden
            setting.right.SetActive(true);
            foreach (Transform piece in setting.right.transform) piece.gameObject.SetActive(false);
            return setting.gameObject;
        });
        Engine.prefab("Level/smallLevel", () =>
        {
            SmallLevelUnit unit = part<SmallLevelUnit>("smallLevel");
            GameObject background = Filler.make("background", unit.transform);
            // The inset is centred on the tile: −15 to 15 px across and −10 to 10 px up.
            background.AddComponent<GUITexture>().pixelInset = new Rect(-15, -10, 30, 20);
            background.AddComponent<SmallLevelCheckAppear>().unit = unit;
            GameObject mesh = Filler.make("mesh", unit.transform);
            mesh.AddComponent<MeshRenderer>();
            unit.backgroundUi = background;
            unit.backgroundMesh = mesh;
            unit.backgroundMeshReflect = mesh.AddComponent<CameraReflect>();
            unit.starReflect = new CameraReflect[3];
            for (int i = 0; i < 3; i++) unit.starReflect[i] = Filler.add<CameraReflect>("star" + i, unit.transform);
            // Every CameraReflect under the unit, both the mesh's and the three stars', reflects
            // the background.
            foreach (CameraReflect r in unit.GetComponentsInChildren<CameraReflect>(true)) r.reflectObj = background;
            unit.transform.position = new Vector3(0.49825f, 0.4999166f, 0);   // its children sit at its place
            return unit.gameObject;
        });
        // The race prefabs are registered after these, with the same Filler tables.
        RaceScene.prefabs();
    }

    static void menu()
    {
        new GameObject("Clips").AddComponent<Clips>();
        MainUI main = part<MainUI>("MainUI");
        // Audio shares the MainUI object.
        main.gameObject.AddComponent<Audio>();
        ChooseLevelDisplay choose = part<ChooseLevelDisplay>("ChooseLevelDisplay");
        ChooseLevelList list = part<ChooseLevelList>("ChooseLevelList");
        list.myCurve = list.gameObject.AddComponent<Curve>();
        // Loaded from the prefab registered by prefabs, so register must have run first.
        choose.smallLevelPrefab = Resources.Load("Level/smallLevel") as GameObject;
        LoadingUI loading = part<LoadingUI>("LoadingUI");
        loading.gameObject.AddComponent<CT_Mission>();
        GarageClickUI garage = part<GarageClickUI>("Garage");
        garage.gameObject.AddComponent<GarageDisplayUI>();
        part<SettingClickUI>("SettingClickUI");
        part<ExitUI>("ExitUI");
        part<BoundsUI>("BoundsUI");
        part<LimitUI>("LimitUI");
        // Filled after every part exists, so fields that point at a game type find that part's
        // instance.
        Filler.fill(new List<GameObject>(Engine.objects).ToArray());
        // Both objects are set to the origin after filling, before the pages are hung from
        // listParent.
        choose.right.transform.position = list.listParent.transform.position = Vector3.zero;
        for (int i = 0; i < choose.parent.Length; i++)
        {
            choose.parent[i].transform.parent = list.listParent.transform;
            // Page i sits at local x = i under listParent: page 2 is at x 2.
            choose.parent[i].transform.localPosition = new Vector3(i, 0, 0);
        }
    }
}
