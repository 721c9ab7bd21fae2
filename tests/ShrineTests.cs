/*
 * Checks the click-driven parts of the level: clicks on the relic, items, doors and furniture, the
 * popups they open, the fence that closes behind the player, and the dialogue lines that follow.
 * Room builds the shared base: a camera, the player at x -10, the item counter and a TouchAction
 * holding three sounds. Shrine adds the fence, its blockers and the lines, and Items adds two
 * collectables. The collection and enemy counts are static, so some tests set them directly before
 * the first frame to stand for earlier play. One test ends by checking that count_reset zeroes
 * them all.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

/// <summary>Clicking things: the relic and the fence, popups, items, doors and drawers.</summary>
public class ShrineTests
{
    static bool Controlled()
    {
        // Player control is judged by whether FirstPersonController is enabled; opening a popup
        // turns it off, and closing one turns it back on.
        return World.Get<FirstPersonController>("FPSController").enabled;
    }

    /// <summary>Camera, player, the item count and the script that handles clicks, on toucher.</summary>
    static TouchAction Room(string toucher = "Toucher")
    {
        World.New();
        World.MainCamera();
        GameObject player = World.Player(-10, 0, 0);
        Text count = World.Line("count");
        count.gameObject.AddComponent<Collection_count>();
        World.Picture("Count_icon").gameObject.AddComponent<count_icon>();
        World.Picture("Book_on");
        // The default Toucher is a plain object at x -20, away from every click point. Any other
        // name makes it a clickable thing at x 0, which is how Shrine makes the relic handle its
        // own click.
        GameObject go = toucher == "Toucher" ? World.Make(toucher, -20) : World.Thing(toucher, 0);
        go.AddComponent<AudioSource>();
        TouchAction touch = go.AddComponent<TouchAction>();
        touch.fps = player;
        // The click handler and the count line share one Collection_count, so the count the
        // handler updates is the one the tests read.
        touch.i_Count = count.GetComponent<Collection_count>();
        touch.hasami = World.Sound("hasami");
        touch.kishimi = World.Sound("kishimi");
        touch.husuma = World.Sound("husuma");
        return touch;
    }

    /// <summary>The relic at (0, 0), the fence and its blockers, the lines and the closing key.</summary>
    static void Shrine()
    {
        TouchAction touch = Room("Goshintai");
        GameObject fence = World.Make("fence", 50);
        World.Clips(fence, "fence_open");
        fence.AddComponent<AudioSource>();
        DoorContlor door = fence.AddComponent<DoorContlor>();
        door.OpenSound = World.Sound("open");
        door.CloseSound = World.Sound("close");
        touch.StartObj = fence;
        // The blockers at x 20 and 30 and the key trigger at x 40 lie between the relic and the
        // fence at 50. Opening the fence disables both blockers, and stepping onto the key closes
        // the fence again.
        World.Make("ClosedDoorBox", 20).AddComponent<BoxCollider>();
        GameObject.Find("ClosedDoorBox").AddComponent<ClosedDoorConrlor>();
        World.Make("ClosedDoorBox2", 30).AddComponent<BoxCollider>();
        GameObject.Find("ClosedDoorBox2").AddComponent<ClosedDoorConrlor2>();
        GameObject key = World.Make("DoorCloseKey", 40);
        key.AddComponent<BoxCollider>().isTrigger = true;
        // The key and the relic both point at the fence, whose animation and sounds they drive.
        key.AddComponent<DoorCloseKey>().StartObj = fence;
        foreach (string line in new[] { "Serif1", "Serif2", "Serif3", "Serif_ItemPopup" })
            World.Serif(line);
        World.Popup("ItemPopup", 3, false, "Untagged");
        Host.Step();
    }

    /// <summary>
    /// One click on the relic plays hasami, turns off both blockers, starts fence_open from its
    /// beginning with the open sound, and counts it as item 8 and as the first of the collection.
    /// It also shows the counter and opens the item popup, which takes control and hides the
    /// cursor.
    /// </summary>
    [Fact]
    public void RelicOpensFenceCountsShowsPopupAndStopsPlayer()
    {
        Shrine();
        World.ClickAt(0, 0);
        AudioSource sound = World.Get<AudioSource>("Goshintai");
        Assert.True(sound.isPlaying && sound.clip.name == "hasami");
        Assert.False(World.Get<BoxCollider>("ClosedDoorBox").enabled || World.Get<Collider>("ClosedDoorBox2").enabled);
        Assert.True(World.Get<Animation>("fence").IsPlaying("fence_open"));
        Assert.True(World.Get<Animation>("fence")["fence_open"].time < 0.1f);
        Assert.Equal("open", World.Get<AudioSource>("fence").clip.name);
        Assert.Equal(1, Collection_count.Collect_Count);
        Assert.Equal(1, Collection_count.Collect8);
        Assert.True(World.Get<Text>("count").enabled);
        Assert.Equal("1", World.Get<Text>("count").text);
        Assert.True(World.Get<Image>("Count_icon").enabled);
        Assert.True(World.Get<Canvas>("ItemPopup").enabled && World.Get<BoxCollider2D>("ItemPopup").enabled);
        Assert.False(Controlled());
        Assert.False(UnityEngine.Cursor.visible);
    }

    /// <summary>
    /// Clicking the key popup at x 3 closes it, starts its own line Serif_ItemPopup_key, and gives
    /// back the control and the cursor that were taken away beforehand.
    /// </summary>
    [Fact]
    public void ClosingPopupStartsItsLineAndGivesControlBack()
    {
        Room();
        Canvas popup = World.Popup("ItemPopup_key", 3, true);
        Text line = World.Serif("Serif_ItemPopup_key");
        World.Make("Popups").AddComponent<TouchAction2D>().fps = GameObject.Find("FPSController");
        Host.Step();
        GameObject.Find("FPSController").SendMessage("stop_Control");
        UnityEngine.Cursor.visible = false;

        World.ClickAt(3, 0);
        Assert.False(popup.enabled || popup.GetComponent<BoxCollider2D>().enabled);
        Assert.True(line.enabled);
        Assert.True(Controlled());
        Assert.True(UnityEngine.Cursor.visible);
    }

    /// <summary>
    /// Standing on the key at x 40 plays fence_open backwards from near its end with the close
    /// sound, and turns both blockers back on, the second one as a trigger. It also removes
    /// DoorCloseKey from its object, so the key cannot close the fence a second time.
    /// </summary>
    [Fact]
    public void FenceClosesBehindPlayerAndBlockersTurnOn()
    {
        Shrine();
        GameObject.Find("FPSController").transform.position = new Vector3(40, 0, 0);
        Host.Step();
        Animation fence = World.Get<Animation>("fence");
        Assert.True(fence.IsPlaying("fence_open"));
        Assert.Equal(-1, fence["fence_open"].speed);
        Assert.True(fence["fence_open"].time > 0.9f);
        Assert.Equal("close", World.Get<AudioSource>("fence").clip.name);
        Assert.True(World.Get<BoxCollider>("ClosedDoorBox").enabled);
        Assert.True(World.Get<Collider>("ClosedDoorBox2").enabled && World.Get<Collider>("ClosedDoorBox2").isTrigger);
        Assert.Null(GameObject.Find("DoorCloseKey").GetComponent<DoorCloseKey>());
    }

    /// <summary>
    /// Serif1 gives way to Serif2 between 0.9 and 1.1 seconds after the fence closes. Stepping into
    /// the second blocker's trigger at x 30 then moves on to Serif3 within 0.1 seconds.
    /// </summary>
    [Fact]
    public void DialogueMovesOnAfterFenceClosesAndAtSecondBox()
    {
        Shrine();
        World.Get<TextController>("Serif1").enabled = true;
        Host.Step();
        Assert.True(World.Get<Text>("Serif1").enabled);
        GameObject player = GameObject.Find("FPSController");
        player.transform.position = new Vector3(40, 0, 0);
        Host.Run(0.9f);
        Assert.True(World.Get<Text>("Serif1").enabled);
        Assert.False(World.Get<Text>("Serif2").enabled);
        Host.Run(0.2f);
        Assert.False(World.Get<Text>("Serif1").enabled);
        Assert.True(World.Get<Text>("Serif2").enabled);

        player.transform.position = new Vector3(30, 0, 0);
        Host.Run(0.1f);
        Assert.False(World.Get<Text>("Serif2").enabled);
        Assert.True(World.Get<Text>("Serif3").enabled);
    }

    /// <summary>
    /// The key at x 0 and the syringe at x 2 are picked up in turn. Control is restored before each
    /// click because the previous popup takes it away. Each pickup hides the object's renderer and
    /// collider, shows its inventory picture and opens its popup, but neither adds to the
    /// collection count.
    /// </summary>
    [Fact]
    public void KeyAndSyringeHideShowInInventoryAndOpenPopups()
    {
        Room();
        foreach (string item in new[] { "Key", "Syringe" })
        {
            World.Thing(item + "_obj", item == "Key" ? 0 : 2);
            World.Picture(item + "_on");
            World.Popup("ItemPopup_" + item.ToLower(), 5, false);
        }
        Host.Step();
        foreach (string item in new[] { "Key", "Syringe" })
        {
            GameObject.Find("FPSController").SendMessage("start_Control");
            World.ClickAt(item == "Key" ? 0 : 2, 0);
            Assert.False(World.Get<Renderer>(item + "_obj").enabled || World.Get<BoxCollider>(item + "_obj").enabled);
            Assert.True(World.Get<Image>(item + "_on").enabled);
            Assert.True(World.Get<Canvas>("ItemPopup_" + item.ToLower()).enabled);
            Assert.True(World.Get<BoxCollider2D>("ItemPopup_" + item.ToLower()).enabled);
            Assert.False(Controlled());
        }
        Assert.Equal(0, Collection_count.Collect_Count);
    }

    /// <summary>Items Comp1 at x 0 and Comp3 at x 2, with their popups and Collection scripts.</summary>
    static void Items()
    {
        Room();
        World.Line("Collect").gameObject.AddComponent<Collect_count>();
        World.Thing("Comp1", 0, "Comp").AddComponent<Collection1>();
        World.Thing("Comp3", 2, "Comp").AddComponent<Collection3>();
        World.Popup("ItemPopup_Comp1", 5, false);
        World.Popup("ItemPopup_Comp3", 6, false);
    }

    /// <summary>
    /// The counter stays hidden while nothing is collected and appears with the first item. A
    /// second click on the now-hidden Comp3 leaves the count at 1, because its collider is off.
    /// count_reset then zeroes the collection, the deaths, the finds and the play time in its first
    /// frame.
    /// </summary>
    [Fact]
    public void ItemHidesCountsOnceAndOpensItsPopupAndResetZeroesAll()
    {
        Items();
        Host.Step();
        Assert.False(World.Get<Text>("count").enabled || World.Get<Image>("Count_icon").enabled);
        World.ClickAt(2, 0);
        Assert.False(World.Get<Renderer>("Comp3").enabled || World.Get<BoxCollider>("Comp3").enabled);
        Assert.Equal(1, Collection_count.Collect_Count);
        Assert.Equal(1, Collection_count.Collect3);
        Assert.True(World.Get<Canvas>("ItemPopup_Comp3").enabled);
        Assert.True(World.Get<Text>("count").enabled && World.Get<Image>("Count_icon").enabled);
        Assert.False(Controlled());
        World.ClickAt(2, 0);
        Assert.Equal(1, Collection_count.Collect_Count);

        Enemy.Dead = 2;
        Enemy.Found = 3;
        Total_clear_time.total_timer = 60;
        World.Make("Reset").AddComponent<count_reset>();
        Host.Step();
        Assert.Equal(0, Collection_count.Collect_Count + Collection_count.Collect3 + Enemy.Dead + Enemy.Found);
        Assert.Equal(0, Total_clear_time.total_timer);
    }

    /// <summary>
    /// Setting Collect3 before the first frame makes Collection3 hide its item as already taken,
    /// while Comp1 stays. Collect_count shows 7, and clicking Comp1 makes the eighth item, which
    /// reveals Book_on.
    /// </summary>
    [Fact]
    public void TakenItemsStayHiddenCountShowsAndEighthItemShowsBook()
    {
        Items();
        Collection_count.Collect_Count = 7;
        Collection_count.Collect3 = 1;
        Host.Step();
        Assert.False(World.Get<Renderer>("Comp3").enabled || World.Get<BoxCollider>("Comp3").enabled);
        Assert.True(World.Get<Renderer>("Comp1").enabled && World.Get<BoxCollider>("Comp1").enabled);
        Assert.True(World.Get<Text>("count").enabled && World.Get<Image>("Count_icon").enabled);
        Assert.Equal("7", World.Get<Text>("Collect").text);
        Assert.False(World.Get<Image>("Book_on").enabled);
        World.ClickAt(0, 0);
        Assert.Equal(8, Collection_count.Collect_Count);
        Assert.True(World.Get<Image>("Book_on").enabled);
    }

    [Fact]
    public void DoorsAndFurnitureOpenOnceWithTheirSoundsAndNothingShowsASecond()
    {
        TouchAction touch = Room();
        // Each entry becomes a clickable thing at x 0, 2, 4 and 6, with its own tag, an optional
        // mesh and a clip named after it. Clicking it must play that clip, play the listed sound
        // from the Toucher's source, and disable its collider so it opens only once.
        var things = new[]
        {
            new { name = "office_door", tag = "Untagged", mesh = false, sound = "husuma" },
            new { name = "tansu", tag = "TouchObj", mesh = false, sound = "kishimi" },
            new { name = "fusuma", tag = "TouchObj2", mesh = true, sound = "husuma" },
            new { name = "drawer", tag = "chest_drawer_l", mesh = true, sound = "husuma" },
        };
        for (int i = 0; i < things.Length; i++)
            World.Clips(World.Thing(things[i].name, 2 * i, things[i].tag, things[i].mesh), things[i].name);
        // The shrine door handles its own sound through DoorObj_open; clicking it plays Anim1 with
        // kishimi and disables its box.
        GameObject shrineDoor = World.Thing("jinjya_door_both", 10);
        World.Clips(shrineDoor, "Anim1");
        shrineDoor.AddComponent<AudioSource>();
        shrineDoor.AddComponent<DoorObj_open>().kishimi = World.Sound("kishimi");
        touch.jinjya = shrineDoor;
        // empty_box carries the Nothing tag: clicking it shows the nothing canvas, and
        // Collection_list_popup hides that canvas again within a second.
        World.Thing("empty_box", 12, "Nothing");
        GameObject nothing = World.Make("Nothing");
        touch.nothing = nothing.AddComponent<Canvas>();
        nothing.AddComponent<Collection_list_popup>();
        Host.Step();

        for (int i = 0; i < things.Length; i++)
        {
            World.ClickAt(2 * i, 0);
            Assert.True(World.Get<Animation>(things[i].name).IsPlaying(things[i].name));
            Assert.True(World.Get<AudioSource>("Toucher").isPlaying);
            Assert.Equal(things[i].sound, World.Get<AudioSource>("Toucher").clip.name);
            Assert.False(World.Get<Collider>(things[i].name).enabled);
        }
        World.ClickAt(10, 0);
        Assert.True(shrineDoor.GetComponent<Animation>().IsPlaying("Anim1"));
        Assert.Equal("kishimi", shrineDoor.GetComponent<AudioSource>().clip.name);
        Assert.False(shrineDoor.GetComponent<BoxCollider>().enabled);

        Assert.False(touch.nothing.enabled);
        World.ClickAt(12, 0);
        Assert.True(touch.nothing.enabled);
        Host.Run(1);
        Assert.False(touch.nothing.enabled);
    }

    /// <summary>
    /// The clip lives on the chest while the click lands on its child drawer. The first click plays
    /// the clip forward from 0 with the husuma sound. Once it has finished, the second click plays
    /// it backwards from near its end.
    /// </summary>
    [Fact]
    public void DrawerOpensThenClosesBackwardsFromItsEnd()
    {
        World.New();
        World.MainCamera();
        GameObject chest = World.Make("chest");
        AnimationState drawer = World.Clips(chest, "chest_drawer_l")["chest_drawer_l"];
        // The clickable drawer is a child of the chest, so the animation that must play is the
        // parent's and not the clicked object's.
        World.Thing("drawer_l", 0, "chest_drawer_l", true).transform.parent = chest.transform;
        GameObject hand = World.Make("Hand");
        AudioSource sound = hand.AddComponent<AudioSource>();
        hand.AddComponent<chest_dwaw>().husuma = World.Sound("husuma");
        Host.Step();

        World.ClickAt(0, 0);
        Assert.True(chest.GetComponent<Animation>().IsPlaying("chest_drawer_l"));
        Assert.Equal(1, drawer.speed);
        Assert.True(drawer.time < 0.1f);
        Assert.True(sound.isPlaying);
        Host.Run(1);
        Assert.False(chest.GetComponent<Animation>().IsPlaying("chest_drawer_l"));

        World.ClickAt(0, 0);
        Assert.True(chest.GetComponent<Animation>().IsPlaying("chest_drawer_l"));
        Assert.Equal(-1, drawer.speed);
        Assert.True(drawer.time > 0.9f);
    }
}
