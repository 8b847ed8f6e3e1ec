/*
 * Builds each test scene in code when it loads: Build, hooked to scene loading, picks a builder by
 * scene name, and each builder makes a camera and plain GameObjects at fixed world positions, then
 * wires the game's scripts to them through their public fields. In the doctor scenes the tools
 * form a chain, each script naming the next tool, which is made locked, while objects such as the
 * stars, pointers and next button are single instances shared by several scripts. Tool, Spots and
 * Pan give every tool, its treated places and its pan the same shape, and Tip depends on the order
 * Tool makes children in.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds each scene's objects in code, as the scene files would hold them, with blank
/// placeholders for the art.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program accepts only these names, and Build needs a case for each; a name here without a
    /// case loads with nothing built.
    /// </summary>
    public static readonly string[] names = { "ambulance", "checkup", "wound", "spray" };

    /// <summary>
    /// Runs on every scene load, the first one and each later load command alike; a scene name with
    /// no case builds nothing.
    /// </summary>
    public static void Build(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "ambulance":
                Ambulance();
                break;
            case "checkup":
                Checkup();
                break;
            case "wound":
                Wound();
                break;
            case "spray":
                Spray();
                break;
        }
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // The parent is set before the position, so x and y are world coordinates even for a
        // child; a null parent leaves the object at the root.
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.position = new Vector3(x, y, 0f);
        // Set last; an inactive object hides its whole subtree, so the spots made under an
        // inactive Spots parent are inactive in the hierarchy although their own flag is on.
        gameObject.SetActive(active);
        return gameObject;
    }

    static SpriteRenderer Sprite(GameObject gameObject, float width, float height)
    {
        SpriteRenderer sprite = gameObject.AddComponent<SpriteRenderer>();
        // Only a size is given and no sprite, standing in for art of that size.
        sprite.size = new Vector2(width, height);
        return sprite;
    }

    static void MainCamera()
    {
        GameObject camera = Make("Main Camera", 0f, 0f);
        // Make only takes x and y, so z is set afterwards: the camera sits at z -10, away from the
        // z 0 plane every other object is made on.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
    }

    static void Ambulance()
    {
        MainCamera();
        GameObject main = Make("Main", 0f, 0f);
        // Loading is made inactive as a child of Main and handed to AmbulanceMain through its
        // field.
        main.AddComponent<AmbulanceMain>().Loading = Make("Loading", 0f, 0f, main, false);

        // Both backgrounds start at the same x of 13.9 and the same size; only Bg1 gets a BGMOve,
        // with Bg2 as its partner.
        GameObject bg2 = Make("Bg2", 13.9f, 0f);
        Sprite(bg2, 15.24f, 10f);
        GameObject bg1 = Make("Bg1", 13.9f, 0f);
        Sprite(bg1, 15.24f, 10f);
        bg1.AddComponent<BGMOve>().Bg2 = bg2;

        GameObject cloudStop = Make("CloudStop", 15f, 3f);
        // Cloud1 at y 2 and Cloud2 at y 3, both starting at x -10, each given the same CloudStop
        // at x 15.
        for (int i = 1; i <= 2; i++)
            Make("Cloud" + i, -10f, 1f + i).AddComponent<mycloud>().cloudStop = cloudStop.transform;

        GameObject road = Make("Road", 0f, -4f);
        ScrollingScript roadScrolling = road.AddComponent<ScrollingScript>();
        roadScrolling.isLooping = true;
        // Three 8-wide segments at x -8, 0 and 8, side by side from -12 to 12, as children of
        // Road, which holds the looping ScrollingScript.
        for (int i = 0; i < 3; i++)
            Sprite(Make("Road" + (i + 1), -8f + 8f * i, -4f, road), 8f, 2f);
        GameObject hills = Make("Hills", 0f, -2f);
        Sprite(hills, 30f, 3f);
        // Only the hills get a speed set here; the road's ScrollingScript keeps the speed it
        // starts with.
        hills.AddComponent<ScrollingScript>().speed = new Vector2(0.5f, 0.5f);

        GameObject music = Make("MusicController", 0f, 0f);
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicControllar>();

        Make("Data", 0f, 0f).AddComponent<Data>();
        AppController appController = Make("AppController", 0f, 0f).AddComponent<AppController>();
        // Two consumable and two non-consumable products; AppController's Awake copies this array
        // to MyIAPManager.purchaseIDController and sdkKey to Lovin.sdkKey.
        appController.purchaseIDController = new[]
        {
            Product("coins_100", ProductType.Consumable),
            Product("coins_200", ProductType.Consumable),
            Product("remove_ads", ProductType.NonConsumable),
            Product("unlock_all", ProductType.NonConsumable)
        };
        appController.sdkKey = "example-sdk-key";
        Make("MyIAPManager", 0f, 0f).AddComponent<MyIAPManager>();
        Make("Lovin", 0f, 0f).AddComponent<Lovin>();

        GameObject canvas = Make("Canvas", 0f, 0f);
        ShowAds showAds = canvas.AddComponent<ShowAds>();
        // Both ad objects are made inactive under Canvas.
        showAds.simple = Make("Simple", 0f, 0f, canvas, false);
        showAds.rewarded = Make("Rewarded", 0f, 0f, canvas, false);
        // Paired with inappNumbers by index, so both arrays must stay the same length: Buy100 gets
        // 0, Buy200 gets 1 and RemoveAds gets 5.
        string[] buttons = { "Buy100", "Buy200", "RemoveAds" };
        int[] inappNumbers = { 0, 1, 5 };
        for (int i = 0; i < buttons.Length; i++)
            Make(buttons[i], 0f, 0f, canvas).AddComponent<InAppPurchased>().inappNumber = inappNumbers[i];
    }

    static PurchaseID_Controller Product(string purchaseID, ProductType purchaseableType)
    {
        return new PurchaseID_Controller { purchaseID = purchaseID, purchaseableType = purchaseableType };
    }

    static GameObject Animated(string name, float x, float y)
    {
        GameObject gameObject = Make(name, x, y);
        gameObject.AddComponent<Animator>();
        return gameObject;
    }

    static void Pulse(GameObject gameObject, bool enabled)
    {
        // Every pulsing object gets the same three settings; enabled alone decides whether it
        // pulses from the start.
        DoctorScaleTo pulse = gameObject.AddComponent<DoctorScaleTo>();
        pulse.ScaleUp = 1f;
        pulse.ScaleDown = 0.9f;
        pulse.Speed = 0.005f;
        pulse.enabled = enabled;
    }

    /// <summary>
    /// A tool with its parts, in the order its script reads them, and its tip, the last child, 0.8
    /// below its centre. A locked tool's collider and pulse are off until the tool before it is done.
    /// </summary>
    static GameObject Tool(string name, float x, float y, bool unlocked, params bool[] parts)
    {
        GameObject tool = Make(name, x, y);
        for (int i = 0; i < parts.Length; i++)
            Make(name + "Part" + i, x, y, tool, parts[i]);
        // Made after all the parts, so the tip is the tool's last child, with a 0.3 box 0.8 below
        // the tool: a tool at y 1.15 has its tip at 0.35.
        Make(name + "Tip", x, y - 0.8f, tool).AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 1f);
        tool.AddComponent<BoxCollider>().enabled = unlocked;
        Pulse(tool, unlocked);
        return tool;
    }

    static GameObject Tip(GameObject tool)
    {
        // Correct only for objects from Tool, and only while nothing else has been parented to
        // them after the tip.
        return tool.transform.GetChild(tool.transform.childCount - 1).gameObject;
    }

    /// <summary>
    /// The places a tool treats, hidden until the tool is held: x and y of each spot in turn.
    /// </summary>
    static GameObject Spots(string name, params float[] places)
    {
        GameObject spots = Make(name, 0f, 0f, null, false);
        // Places are read in pairs, so an odd count throws on the last x. Spots are numbered from
        // 1: PillSpots given -0.3, 1.5, 0.3, 1.5 makes PillSpots1 at (-0.3, 1.5) and PillSpots2 at
        // (0.3, 1.5), each with a 0.4 box.
        for (int i = 0; i < places.Length; i += 2)
            Make(name + (i / 2 + 1), places[i], places[i + 1], spots).AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 1f);
        return spots;
    }

    static GameObject Pan(string name, float x, float y, bool pulsing)
    {
        // The pan goes 0.9 below the given y: MarkerPan at -2.46 lands at -3.36, the same y the
        // wound scene gives MarkerEmptyPan by hand.
        GameObject pan = Make(name, x, y - 0.9f);
        Pulse(pan, pulsing);
        return pan;
    }

    static void Checkup()
    {
        MainCamera();
        GameObject patient = Animated("Patient", 0f, 0f);
        GameObject doctor = Animated("Doctor", -5f, 0f);
        doctor.AddComponent<DoctorTrigger>();
        GameObject character = Animated("Character", -3f, 0f);
        Transform pillPosition = Make("PillPosition", 0f, -0.5f).transform;
        GameObject stars = Make("Stars", 0f, 2f, null, false);
        // Only the pill tool starts unlocked; the flags after that are its parts' active states,
        // here Part0 and Part1 on and Part2 off. The injection tool is made at the same place.
        GameObject pillTool = Tool("PillTool", 2.65f, 1.15f, true, true, true, false);
        GameObject injectionTool = Tool("InjectionTool", 2.65f, 1.15f, false, true, false);
        GameObject cottonTool = Tool("CottonTool", 4.059f, 1.05f, false, false, false, true);
        cottonTool.AddComponent<AudioSource>().enabled = false;

        DoctorPillsDrag pills = pillTool.AddComponent<DoctorPillsDrag>();
        pills.ToolPointer = Make("PillPointer", 2.65f, 2f);
        pills.NextTTool = injectionTool;
        // Each pointer made for a next tool is also that tool's own ToolPointer in the next
        // script, so one object serves both scripts.
        pills.NextTToolPointer = Make("InjectionPointer", 2.65f, 2f, null, false);
        pills.PillPosition = pillPosition;
        pills.Patient = patient;
        // The pill is an inactive child of the patient.
        pills.Pill = Make("Pill", 0f, 1f, patient, false);
        pills.Character = character;
        pills.StarPart = stars;
        // The tip is the collider the script works with; pimples is the hidden parent of the spot
        // colliders.
        pills.pimpleCollider = Tip(pillTool);
        pills.pimples = Spots("PillSpots", -0.3f, 1.5f, 0.3f, 1.5f);

        DoctorInjectionDrag injection = injectionTool.AddComponent<DoctorInjectionDrag>();
        injection.ToolPointer = pills.NextTToolPointer;
        injection.NextTTool = cottonTool;
        injection.NextTToolPointer = Make("CottonPointer", 4.059f, 2f, null, false);
        injection.injection = Make("Injection", 0f, 1f, null, false);
        injection.Character = character;
        injection.StarPart = stars;
        injection.pimpleCollider = Tip(injectionTool);
        injection.pimples = Spots("InjectionSpots", 0f, -1f, 0.6f, -1f);

        DoctorCottonDrag cotton = cottonTool.AddComponent<DoctorCottonDrag>();
        cotton.ToolPointer = injection.NextTToolPointer;
        cotton.PopupBg = Make("Popup", 0f, 0f, null, false);
        cotton.Doctor = doctor;
        cotton.Patient = patient;
        cotton.Cotton = Make("Cotton", 0f, 1f, null, false);
        cotton.Character = character;
        cotton.StarPart = stars;
        cotton.pimpleCollider = Tip(cottonTool);
        cotton.pimples = Spots("CottonSpots", 0f, 0.5f, 0.6f, 0.5f);
        // The cotton script gets the same PillPosition as the pill script.
        cotton.PillPosition = pillPosition;
    }

    static void Wound()
    {
        MainCamera();
        GameObject woundSkin = Make("WoundSkin", 0.9f, 1.2f, null, false);
        GameObject stars = Make("Stars", 0f, 2f, null, false);
        GameObject nextButton = Make("NextButton", 7f, -4f);
        // The next button's pulse starts off; the marker, picker and glue scripts share this one
        // button.
        Pulse(nextButton, false);
        GameObject markerTool = Tool("MarkerTool", -1.7045f, -2.46f, true, false, false);
        GameObject pickerTool = Tool("PickerTool", -0.56f, -2.36f, false, false, false);
        GameObject glueTool = Tool("GlueTool", -1.7045f, -2.46f, false, false);
        GameObject skinTool = Tool("SkinPieceTool", 1.831f, -2.35f, false, false);
        // Each of the four tools gets a disabled MeshRenderer; only the marker also gets an
        // Animator, disabled as well.
        foreach (GameObject tool in new[] { markerTool, pickerTool, glueTool, skinTool })
            tool.AddComponent<MeshRenderer>().enabled = false;
        markerTool.AddComponent<Animator>().enabled = false;

        DoctormarkerScript marker = markerTool.AddComponent<DoctormarkerScript>();
        // Only the marker's pan pulses at the start, and the marker is also the only unlocked
        // tool.
        marker.ToolPan = Pan("MarkerPan", -1.7045f, -2.46f, true);
        marker.EmptyPan = Make("MarkerEmptyPan", -1.7045f, -3.36f, null, false);
        marker.nextButton = nextButton;
        marker.Woundskin = woundSkin;
        marker.markerEffect = Make("MarkerEffect", -1.1f, 2.42f, null, false);
        // The chain runs marker, picker, glue, then skin piece.
        marker.NextTTool = pickerTool;
        marker.StarPart = stars;
        marker.pimpleCollider = Tip(markerTool);
        marker.pimples = Spots("MarkerSpots", -1f, 1.6f);

        DoctorPickerDrag picker = pickerTool.AddComponent<DoctorPickerDrag>();
        picker.ToolPan = Pan("PickerPan", -0.56f, -2.36f, false);
        picker.EmptyPan = Make("PickerEmptyPan", -0.56f, -3.26f, null, false);
        picker.nextButton = nextButton;
        picker.Woundskin = woundSkin;
        picker.markerEffect = Make("PickerEffect", 0.93f, 1.24f, null, false);
        picker.NextTTool = glueTool;
        picker.StarPart = stars;
        picker.pimpleCollider = Tip(pickerTool);
        picker.pimples = Spots("PickerSpots", 0.9f, 0.5f);

        DoctorGluGun glue = glueTool.AddComponent<DoctorGluGun>();
        // The glue tool and its pan sit at the marker's places.
        glue.ToolPan = Pan("GluePan", -1.7045f, -2.46f, false);
        glue.EmptyPan = Make("GlueEmptyPan", -1.7045f, -3.36f, null, false);
        glue.nextButton = nextButton;
        glue.GluEffect = Make("GlueEffect", 1.1f, 1.1f, null, false);
        // GlueEffect starts with zero width and height, keeping z at 1.
        glue.GluEffect.transform.localScale = new Vector3(0f, 0f, 1f);
        glue.NextTTool = skinTool;
        glue.StarPart = stars;
        glue.pimpleCollider = Tip(glueTool);
        glue.pimples = Spots("GlueSpots", 1.1f, 0.3f, 1.7f, 0.3f);

        // The skin piece ends the chain: it gets no NextTTool or nextButton but a popup, a balloon
        // and AfterCotton, which, unlike those two, starts active.
        DoctorSkinPieceDrag skin = skinTool.AddComponent<DoctorSkinPieceDrag>();
        skin.NextpopUp = Make("Popup", 0f, 0f, null, false);
        skin.baloonPart = Make("Balloon", 0f, 3f, null, false);
        skin.AfterCotton = Make("AfterCotton", 0.5f, 1.7f);
        skin.ToolPan = Pan("SkinPan", 1.831f, -2.35f, false);
        skin.EmptyPan = Make("SkinEmptyPan", 1.831f, -3.25f, null, false);
        skin.pimples = Spots("SkinSpots", 0.5f, 0.9f);
        skin.StarPart = stars;
        skin.pimpleCollider = Tip(skinTool);
    }

    static void Spray()
    {
        MainCamera();
        GameObject doctor = Animated("Doctor", -5f, 0f);
        // In this scene the next button starts hidden.
        GameObject nextButton = Make("NextButton", 7f, -4f, null, false);

        GameObject bottle = Make("SprayBottle", 0.1f, -4.66f);
        for (int i = 0; i < 3; i++)
            Make("SprayBottlePart" + i, 0.1f, -4.66f, bottle, i == 0);
        bottle.AddComponent<BoxCollider>();
        bottle.AddComponent<AudioSource>().enabled = false;
        PillDrugAction spray = bottle.AddComponent<PillDrugAction>();
        spray.Doctor = doctor;
        spray.CloseEye = Make("CloseEye", 0f, 1f, null, false);
        spray.Pimple = Make("PimpleMark", 0f, 0f, null, false);
        spray.Digin = Make("Digin", 0f, 0f, null, false);
        spray.lightEffect = Make("Light", 0f, 1f, null, false);
        // PillBottle starts hidden and PillBottleEquiped active, both at the bottle's place.
        spray.pillBottle = Make("PillBottle", 0.1f, -4.66f, null, false);
        spray.pillBottleEquiped = Make("PillBottleEquiped", 0.1f, -4.66f);
        spray.pimples = Make("Pimples", 0f, 0f);
        for (int i = 0; i < 12; i++)
            Sprite(Make("Pimple" + (i + 1), -1.1f + 0.2f * i, 1f + 0.1f * (i % 3), spray.pimples), 0.2f, 0.2f);
        spray.patientPimplesFace = Make("PimplesFace", 0f, 1f, null, false);
        spray.nextbutton = nextButton;

        GameObject drug = Make("DrugButton", 6f, -3f);
        Make("DrugButtonPart0", 6f, -3f, drug);
        // Part1 starts off here, as on the cotton mask below.
        Make("DrugButtonPart1", 6f, -3f, drug, false);
        drug.AddComponent<BoxCollider>();
        Pulse(drug, true);
        PillDrug pillDrug = drug.AddComponent<PillDrug>();
        pillDrug.Hands = Make("Hands", -3f, 0f);
        pillDrug.Character = Animated("Character", -3f, 0f);
        pillDrug.leftArrow = Make("LeftArrow", 5f, -3f);
        pillDrug.AdviceTool = Make("AdviceTool", 6f, 0f, null, false);
        pillDrug.SkinTool = Make("SkinTool", 6f, 0f);

        GameObject mask = Make("CottonMask", 6f, 2f);
        Make("CottonMaskPart0", 6f, 2f, mask);
        Make("CottonMaskPart1", 6f, 2f, mask, false);
        mask.AddComponent<BoxCollider>();
        Pulse(mask, true);
        DoctorTakeCottonMask cottonMask = mask.AddComponent<DoctorTakeCottonMask>();
        cottonMask.Doctor = doctor;
        cottonMask.Patient = Animated("Patient", 0f, 0f);
        cottonMask.Cotton = Make("Cotton", 0f, 1f, null, false);
        cottonMask.BgCollider = Make("BgCollider", 0f, 0f);
        cottonMask.NextButton = nextButton;

        GameObject glow = Make("Glow", 0f, 1f);
        // Alpha 0, so the glow starts invisible; show Glow reads this alpha from tk2dSprite, as
        // the object has no SpriteRenderer.
        glow.AddComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        DoctorFadeInOut fade = glow.AddComponent<DoctorFadeInOut>();
        fade.FadingIn = true;
        fade.alphaRate = 0.02f;
    }
}
