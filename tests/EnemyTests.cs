/*
 * Checks zombies, the boss and the result-screen counters by building each scene with World,
 * advancing simulated frames and time with Host, and asserting on enabled flags, playing clips and
 * sounds, agent destinations and the loaded scene name. Zombie and Boss put together the two enemy
 * kinds; Slot and SlotShows build and check one item row of the result screen. Enemy.Found,
 * Enemy.Dead and the Collection_count fields are static, so values set or counted earlier in a
 * test are still there for its later steps, and the order of those steps matters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

/// <summary>Zombies, the boss, and the result screen that counts what befell the player.</summary>
public class EnemyTests
{
    /// <summary>A zombie at the origin sensing 10 units around, the player on the z axis at playerZ.</summary>
    static Enemy Zombie(bool syringe, float playerZ)
    {
        World.New();
        GameObject player = World.Player(0, 0, playerZ);
        // The second argument decides whether Syringe_on starts shown; with it shown, a zombie in
        // reach starts the Count3, Count2, Count1 countdown checked in the syringe test.
        World.Picture("Syringe_on", syringe);
        // Each countdown picture carries an Animation with a Countdown clip, which the countdown
        // in the syringe test relies on.
        foreach (string count in new[] { "Count1", "Count2", "Count3" })
            World.Clips(World.Picture(count).gameObject, "Countdown");
        GameObject zombie = World.Make("Zombie");
        // A 20-unit trigger box centred on the zombie reaches 10 units each way, so the player at
        // z -9 is inside it and the player at -50 is not.
        zombie.AddComponent<BoxCollider>().size = new Vector3(20, 20, 20);
        zombie.GetComponent<BoxCollider>().isTrigger = true;
        // Speed 10 makes a short stretch of running move the zombie far enough from the origin to
        // be measured.
        zombie.AddComponent<NavMeshAgent>().speed = 10;
        World.Clips(zombie, "Zombie_Stop", "Zombie_Shout", "Zombie_Run").clip.wrapMode = WrapMode.Loop;
        zombie.AddComponent<AudioSource>();
        Enemy enemy = zombie.AddComponent<Enemy>();
        enemy.target = player;
        // The three sounds are told apart by clip name: shout when the zombie spots the player,
        // umeki when it is killed with U.
        enemy.ZombieShout = World.Sound("shout");
        enemy.ZombieVoice = World.Sound("voice");
        enemy.ZombieUmeki = World.Sound("umeki");
        // One frame runs so the enemy's start-up has taken effect before the caller asserts
        // anything.
        Host.Step();
        return enemy;
    }

    static bool Shown(string name)
    {
        return World.Get<Image>(name).enabled;
    }

    /// <summary>
    /// Spotting plays the shout, counts one find and turns off the trigger box so it cannot fire
    /// twice. The chase begins between 0.9 and 1.1 seconds later, and the destination then follows
    /// the player to z -30, even though the player has left the box.
    /// </summary>
    [Fact]
    public void ZombieIdlesUntilTouchedThenShoutsAndChasesASecondLater()
    {
        Enemy enemy = Zombie(false, -50);
        Animation animation = enemy.GetComponent<Animation>();
        Host.Run(0.5f);
        Assert.True(animation.IsPlaying("Zombie_Stop"));
        Assert.False(enemy.enabled);
        Assert.Equal(0, Enemy.Found);

        GameObject.Find("FPSController").transform.position = new Vector3(0, 0, -9);
        Host.Step();
        Assert.True(animation.IsPlaying("Zombie_Shout"));
        Assert.Equal("shout", enemy.GetComponent<AudioSource>().clip.name);
        Assert.Equal(1, Enemy.Found);
        Assert.False(enemy.GetComponent<BoxCollider>().enabled);
        Host.Run(0.9f);
        Assert.False(enemy.enabled);
        GameObject.Find("FPSController").transform.position = new Vector3(0, 0, -30);
        Host.Run(0.2f);
        Assert.True(enemy.enabled);
        Assert.True(animation.IsPlaying("Zombie_Run"));
        Assert.Equal(new Vector3(0, 0, -30), enemy.GetComponent<NavMeshAgent>().destination);
        // The zombie began at the origin, so a z below -0.5 shows it has actually moved toward the
        // player.
        Assert.True(enemy.transform.position.z < -0.5f);
    }

    /// <summary>
    /// At 150 away the glass noise does nothing; at 50 it counts a find and the chase starts within
    /// 1.1 seconds. With the player 200 away, one frame is enough for the zombie to give up: idle
    /// clip, trigger re-armed, and a destination equal to its own position, so the agent stays put.
    /// </summary>
    [Fact]
    public void ZombieHearsGlassOnlyWithin100AndGivesUpAt100()
    {
        Enemy enemy = Zombie(false, -150);
        enemy.glass_hit();
        Host.Run(1.1f);
        Assert.Equal(0, Enemy.Found);
        Assert.False(enemy.enabled);

        GameObject.Find("FPSController").transform.position = new Vector3(0, 0, -50);
        enemy.glass_hit();
        Assert.Equal(1, Enemy.Found);
        Host.Run(1.1f);
        Assert.True(enemy.enabled);

        GameObject.Find("FPSController").transform.position = new Vector3(0, 0, -200);
        Host.Step();
        Assert.False(enemy.enabled);
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("Zombie_Stop"));
        Assert.True(enemy.GetComponent<BoxCollider>().enabled && enemy.GetComponent<BoxCollider>().isTrigger);
        Assert.Equal(enemy.transform.position, enemy.GetComponent<NavMeshAgent>().destination);
    }

    /// <summary>
    /// With the syringe shown and the player 3 away, Count3 is shown by 2.1 seconds, Count2 by 3.1,
    /// Count1 by 4.1, and GameOver has loaded by 5.3, with one death counted. In the second run, U
    /// pressed at 3.5 seconds kills the zombie instead, and no game over follows.
    /// </summary>
    [Fact]
    public void SyringeCountdownEndsTheGameAtFourSecondsUnlessUKillsTheZombie()
    {
        Zombie(true, -3);
        Host.Run(2.1f);
        Assert.True(Shown("Count3"));
        Host.Run(1);
        Assert.True(Shown("Count2") && !Shown("Count3"));
        Host.Run(1);
        Assert.True(Shown("Count1") && !Shown("Count2"));
        Assert.Null(SceneManager.loadedSceneName);
        Host.Run(1.2f);
        Assert.Equal("GameOver", SceneManager.loadedSceneName);
        Assert.Equal(1, Enemy.Dead);

        Enemy enemy = Zombie(true, -3);
        Host.Run(3.5f);
        Host.PressKey(KeyCode.U);
        Host.Step();
        Assert.False(enemy.enabled);
        Assert.False(Shown("Syringe_on") || Shown("Count1") || Shown("Count2") || Shown("Count3"));
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("Zombie_Shout"));
        Assert.Equal("umeki", enemy.GetComponent<AudioSource>().clip.name);
        Host.Run(1.9f);
        // A destroyed Unity object tests as false, so these two checks bracket the removal between
        // 1.9 and 2.1 seconds after the kill.
        Assert.True(enemy);
        Host.Run(0.2f);
        Assert.False(enemy);
        Host.Run(2);
        Assert.Null(SceneManager.loadedSceneName);
        Assert.Equal(0, Enemy.Dead);
    }

    /// <summary>The boss, chasing the player from (x, y, z) once it moves.</summary>
    static GameObject Boss(GameObject player, float x, float y, float z)
    {
        GameObject boss = World.Make("Yakushin", x, y, z);
        boss.AddComponent<BoxCollider>().isTrigger = true;
        boss.AddComponent<NavMeshAgent>();
        World.Clips(boss, "Run_Yakushin");
        boss.AddComponent<AudioSource>();
        // Only the target is set here; the chase starts when the boss receives Move, either from
        // the popup event or directly, as in the death-count test.
        boss.AddComponent<Boss>().target = player;
        return boss;
    }

    [Fact]
    public void BossEventPlacesPlayerFreesHimThenBossChasesAndCatches()
    {
        World.New();
        // One collected item is set beforehand so the catch can be seen to reset the collection
        // count to 0.
        Collection_count.Collect_Count = 1;
        GameObject player = World.Player(0, 0, -20);
        GameObject eye = World.MainCamera();
        eye.transform.parent = player.transform;
        World.Serif("Serif_ItemPopup");
        GameObject boss = Boss(player, 463, 29, 186);
        Canvas popup = World.Popup("ItemPopup", 3, false, "Untagged");
        ItemPopup bossEvent = popup.gameObject.AddComponent<ItemPopup>();
        bossEvent.yakushin = boss;
        bossEvent.fps = player;
        bossEvent.fps_Chara = eye;
        GameObject handler = World.Make("Popups");
        AudioSource music = handler.AddComponent<AudioSource>();
        TouchAction2D touch = handler.AddComponent<TouchAction2D>();
        touch.PopUp = popup;
        touch.fps = player;
        touch.fps_Chara = eye;
        touch.boss_bgm = World.Sound("boss");
        Host.Step();
        // Find skips inactive objects, so a null here means the first frame left the boss inactive
        // until the event.
        Assert.Null(GameObject.Find("Yakushin"));
        popup.enabled = true;
        popup.GetComponent<BoxCollider2D>().enabled = true;
        // Control is taken away first, as an opened popup would do, so its later return can be
        // observed.
        player.SendMessage("stop_Control");

        World.ClickAt(3, 0);
        Assert.True(music.isPlaying && music.clip.name == "boss");
        // The player is placed 10 units along z from the boss's spawn point at (463, 29, 186).
        Assert.Equal(new Vector3(463, 29, 196), player.transform.position);
        Assert.Equal(Quaternion.Euler(360, 90, 0), player.transform.rotation);
        Assert.NotNull(GameObject.Find("Yakushin"));
        Assert.True(World.Get<Text>("Serif_ItemPopup").enabled);
        Assert.False(popup.enabled);
        // Measured from the click: the camera shake plays by 2 seconds, control returns between
        // 5.9 and 6.1, the boss is chasing by 8.1, and by 11.6 it has caught the player and loaded
        // GameOver.
        Host.Run(2);
        Assert.True(player.GetComponent<Animation>().IsPlaying("shake"));
        Host.Run(3.9f);
        Assert.False(player.GetComponent<FirstPersonController>().enabled);
        Host.Run(0.2f);
        Assert.True(player.GetComponent<FirstPersonController>().enabled);
        Assert.False(boss.GetComponent<Boss>().enabled);
        Host.Run(2);
        Assert.True(boss.GetComponent<Boss>().enabled);
        Assert.Equal(player.transform.position, boss.GetComponent<NavMeshAgent>().destination);
        Host.Run(3.5f);
        Assert.Equal("GameOver", SceneManager.loadedSceneName);
        Assert.Equal(0, Collection_count.Collect_Count);
    }

    [Fact]
    public void DeathsByZombieAndBossAreCountedAndShownOnResult()
    {
        // The player starts inside the zombie's box, so it is caught within 1.5 seconds and one
        // death is counted.
        Zombie(false, -3);
        Host.Run(1.5f);
        Assert.Equal("GameOver", SceneManager.loadedSceneName);
        Assert.Equal(1, Enemy.Dead);

        // No fresh world is built, so the static Dead count goes on from 1 to 2. SetActive and
        // Move start the boss's chase by hand, 3 units from the player, without the popup event.
        GameObject boss = Boss(World.Player(0, 0, 0), 0, 0, 3);
        Host.Step();
        boss.SetActive(true);
        boss.SendMessage("Move");
        Host.Run(2);
        Assert.Equal(2, Enemy.Dead);

        // dead_count writes Enemy.Dead into its own Text in its first frame.
        World.Line("Dead").gameObject.AddComponent<dead_count>();
        Host.Step();
        Assert.Equal("2", World.Get<Text>("Dead").text);
    }

    /// <summary>Item n's picture, name and description, and its placeholders.</summary>
    static GameObject Slot(int n)
    {
        World.Line("ItemName" + n);
        World.Line("Description" + n);
        World.Picture("Noimage" + n);
        World.Line("NoItemName" + n);
        return World.Picture("item" + n).gameObject;
    }

    /// <summary>
    /// A slot must show either its picture, name and description, or its two placeholders, and
    /// never a mix of both.
    /// </summary>
    static void SlotShows(int n, bool item)
    {
        Assert.Equal(item, World.Get<Image>("item" + n).enabled);
        Assert.Equal(item, World.Get<Text>("ItemName" + n).enabled);
        Assert.Equal(item, World.Get<Text>("Description" + n).enabled);
        Assert.Equal(!item, World.Get<Image>("Noimage" + n).enabled);
        Assert.Equal(!item, World.Get<Text>("NoItemName" + n).enabled);
    }

    [Fact]
    public void ResultShowsTimesFoundPlayTimeAndItemsOrPlaceholders()
    {
        World.New();
        World.Make("Clock").AddComponent<Total_clear_time>();
        // 3725 seconds is 3600 + 120 + 5, which the time line must show as 1:02:05, with minutes
        // and seconds padded to two digits.
        Host.Run(3725, 5);
        Enemy.Found = 3;
        // Collect1 = 1 marks only item 1 as taken, so slot 1 shows its item while slot 2 shows its
        // placeholders.
        Collection_count.Collect1 = 1;
        Host.Reset();

        World.Line("Found").gameObject.AddComponent<found_count>();
        World.Line("Time").gameObject.AddComponent<Total_time_get>();
        Slot(1).AddComponent<item1_not_get>();
        Slot(2).AddComponent<item2_not_get>();
        Host.Step();
        Assert.Equal("3", World.Get<Text>("Found").text);
        Assert.Equal("1:02:05", World.Get<Text>("Time").text);
        SlotShows(1, true);
        SlotShows(2, false);
    }
}
