/*
 * Checks the screens outside the level and the small UI scripts, one fresh world per test: each
 * adds the script under test, advances simulated time with Host, and asserts on the loaded scene
 * name, enabled flags, playing media, camera size or cursor state. Each timing check brackets its
 * deadline with one run that stops just short of it and another that ends just past it.
 * LoadingScreen and ShowsProgressThenSwitches are shared by the Start button and the Story scene,
 * which both show load progress and then switch scenes after a hold.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Splash, title, story, mission intro, ending, game over and the small UI scripts.</summary>
public class ScreenTests
{
    /// <summary>
    /// Nothing has loaded at 2.9 seconds and Title has by 3.2, which places the switch at the
    /// three-second mark.
    /// </summary>
    [Fact]
    public void SplashLoadsTitleAfterThreeSeconds()
    {
        World.New();
        World.Make("Splash").AddComponent<Splash>();
        Host.Run(2.9f);
        Assert.Null(SceneManager.loadedSceneName);
        Host.Run(0.3f);
        Assert.Equal("Title", SceneManager.loadedSceneName);
    }

    static Text LoadingScreen()
    {
        // Both loading pieces start shown, so the scripts under test must hide them themselves
        // until a load begins.
        World.Picture("Load_img", true);
        return World.Line("Load_text", true);
    }

    /// <summary>A load under way: its progress shows, then "100%", and hold seconds later the scene.</summary>
    static void ShowsProgressThenSwitches(Text loading, float hold, string scene)
    {
        Assert.True(World.Get<Image>("Load_img").enabled && loading.enabled);
        Assert.StartsWith("Loading... ", loading.text);
        // 0.2 seconds is enough for the load to report 100%; the scene must still be unchanged
        // once the full hold has passed and must have changed 0.3 seconds after that.
        Host.Run(0.2f);
        Assert.Equal("100%", loading.text);
        Host.Run(hold - 0.2f);
        Assert.Null(SceneManager.loadedSceneName);
        Host.Run(0.3f);
        Assert.Equal(scene, SceneManager.loadedSceneName);
    }

    [Fact]
    public void StartShowsProgressThenSwitchesTwoSecondsAfterFullLoad()
    {
        World.New();
        Text loading = LoadingScreen();
        GameObject start = World.Make("Start");
        AudioSource sound = start.AddComponent<AudioSource>();
        BtnClick button = start.AddComponent<BtnClick>();
        button.audioClip = World.Sound("click");
        button.nextSceneName = "Story";
        button.loadingText = loading;
        Host.Step();
        Assert.False(World.Get<Image>("Load_img").enabled);
        Assert.False(loading.enabled);

        // Two frames pass after Click, after which the click sound is playing and the progress
        // line reads Loading... 10%.
        button.Click();
        Host.Step();
        Host.Step();
        Assert.True(sound.isPlaying);
        Assert.Equal("Loading... 10%", loading.text);
        ShowsProgressThenSwitches(loading, 2, "Story");
    }

    /// <summary>
    /// Confirmation_enabled hides the whole quit dialog in its first frame. Click2 shows it and
    /// Click3 hides it again, and CloseBtn.Click asks the application to quit.
    /// </summary>
    [Fact]
    public void QuitConfirmationHidesShowsHidesAndQuits()
    {
        World.New();
        GameObject confirm = World.Make("Button");
        confirm.AddComponent<Button>();
        confirm.AddComponent<Image>();
        confirm.AddComponent<Confirmation_enabled>();
        GameObject close = World.Make("Close_btn");
        close.AddComponent<Button>().enabled = false;
        close.AddComponent<Image>().enabled = false;
        World.Picture("Panel");
        string[] texts = { "Yes", "No", "Text" };
        foreach (string text in texts)
            World.Line(text, true);
        BtnClick menu = World.Make("Menu").AddComponent<BtnClick>();
        menu.gameObject.AddComponent<AudioSource>();
        LoadingScreen();
        // Checks the dialog as one unit: both buttons, their images plus the panel, and the three
        // texts must all match the expected state.
        System.Action<bool> shown = expected =>
        {
            Assert.All(new[] { "Button", "Close_btn" }, name => Assert.Equal(expected, World.Get<Button>(name).enabled));
            Assert.All(new[] { "Button", "Close_btn", "Panel" }, name => Assert.Equal(expected, World.Get<Image>(name).enabled));
            Assert.All(texts, name => Assert.Equal(expected, World.Get<Text>(name).enabled));
        };
        Host.Step();
        shown(false);
        menu.Click2();
        shown(true);
        menu.Click3();
        shown(false);

        close.AddComponent<CloseBtn>().Click();
        Assert.True(Application.quitRequested);
    }

    /// <summary>
    /// The voice starts between 7.9 and 8.1 seconds and the loading line appears between 13.9 and
    /// 14.1. The shared helper then checks the five-second hold before Mission loads.
    /// </summary>
    [Fact]
    public void StoryVoiceAtEightThenLoadsFromFourteenAndSwitchesFiveAfterFull()
    {
        World.New();
        Text loading = LoadingScreen();
        GameObject story = World.Make("Story");
        AudioSource voice = story.AddComponent<AudioSource>();
        StorySound sound = story.AddComponent<StorySound>();
        sound.audioClip = World.Sound("voice");
        sound.nextSceneName = "Mission";
        sound.loadingText = loading;
        Host.Run(7.9f);
        Assert.False(voice.isPlaying);
        Host.Run(0.2f);
        Assert.True(voice.isPlaying);
        Host.Run(5.8f);
        Assert.False(loading.enabled);
        Host.Run(0.2f);
        ShowsProgressThenSwitches(loading, 5, "Mission");
    }

    /// <summary>
    /// The mission picture hides and the first line shows between 3.9 and 4.1 seconds.
    /// </summary>
    [Fact]
    public void MissionImageGivesWayToFirstLineAfterFourSeconds()
    {
        World.New();
        Image mission = World.Picture("mission_img", true);
        Text serif1 = World.Serif("Serif1");
        World.Make("Mission").AddComponent<MissionStart>();
        Host.Run(3.9f);
        Assert.True(mission.enabled);
        Assert.False(serif1.enabled);
        Host.Run(0.2f);
        Assert.False(mission.enabled);
        Assert.True(serif1.enabled);
    }

    /// <summary>
    /// The film begins with looping on, so the tests can see that the scripts turn it off; it is
    /// used as the renderer's main texture.
    /// </summary>
    static MovieTexture Movie(GameObject screen)
    {
        MovieTexture movie = new MovieTexture();
        movie.loop = true;
        screen.AddComponent<Renderer>().material.mainTexture = movie;
        return movie;
    }

    /// <summary>
    /// The film and its sound start in the first frame, with looping off; the film stops between
    /// 23.9 and 24.1 seconds, and Result loads between 24.9 and 25.2. Calling GoStart skips the
    /// wait and loads Result within 0.2 seconds.
    /// </summary>
    [Fact]
    public void EndingPlaysStopsAt24AndGoesToResultAt25OrAtOnce()
    {
        World.New();
        GameObject screen = World.Make("Ending");
        MovieTexture movie = Movie(screen);
        AudioSource sound = screen.AddComponent<AudioSource>();
        sound.clip = World.Sound("ending");
        screen.AddComponent<ending_play>().movTexture = movie;
        screen.AddComponent<back_title>();
        Host.Step();
        Assert.True(movie.isPlaying && sound.isPlaying);
        Assert.False(movie.loop);
        Host.Run(23.9f);
        Assert.True(movie.isPlaying);
        Host.Run(0.2f);
        Assert.False(movie.isPlaying);
        Host.Run(0.8f);
        Assert.Null(SceneManager.loadedSceneName);
        Host.Run(0.3f);
        Assert.Equal("Result", SceneManager.loadedSceneName);

        World.New();
        World.Make("Back").AddComponent<back_title>().GoStart();
        Host.Run(0.2f);
        Assert.Equal("Result", SceneManager.loadedSceneName);
    }

    [Fact]
    public void GameOverMoviePlays()
    {
        World.New();
        GameObject screen = World.Make("GameOver");
        MovieTexture movie = Movie(screen);
        screen.AddComponent<gameover_texture>().movTexture = movie;
        Host.Run(1);
        Assert.True(movie.isPlaying);
        Assert.False(movie.loop);
    }

    [Fact]
    public void ScreenFitKeepsReferenceAreaAtWideAndNarrowScreens()
    {
        World.New();
        Camera wide = World.Make("Wide").AddComponent<Camera>();
        wide.gameObject.AddComponent<ScreenFit>();
        // The screen size changes between the two cameras and no frame runs before the asserts, so
        // each ScreenFit sets its size when it is added. The 1024x768 screen needs 4.8 where the
        // earlier screen needed 3.6.
        Screen.width = 1024;
        Screen.height = 768;
        Camera narrow = World.Make("Narrow").AddComponent<Camera>();
        narrow.gameObject.AddComponent<ScreenFit>();
        Assert.Equal(3.6f, wide.orthographicSize, 4);
        Assert.Equal(4.8f, narrow.orthographicSize, 4);
    }

    [Fact]
    public void NumSpriteShowsTheDigitsSprite()
    {
        World.New();
        GameObject digit = World.Make("Digit");
        SpriteRenderer renderer = digit.AddComponent<SpriteRenderer>();
        NumSprite number = digit.AddComponent<NumSprite>();
        Sprite[] sprites = new Sprite[10];
        for (int i = 0; i < 10; i++)
            sprites[i] = new Sprite();
        // The digit sprites are set through World.Set by field name; SetNumber(7) must put the
        // sprite at index 7 onto the renderer.
        World.Set(number, "m_sprite", sprites);
        number.SetNumber(7);
        Assert.Same(sprites[7], renderer.sprite);
    }

    [Fact]
    public void CursorStaysUnlockedAndVisible()
    {
        World.New();
        World.Make("Cursor").AddComponent<Cursol_cont>();
        UnityEngine.Cursor.lockState = CursorLockMode.Locked;
        Host.Step();
        // The cursor is locked and hidden again after the first frame, so the second frame shows
        // the script corrects it on every frame, not only at start.
        UnityEngine.Cursor.visible = false;
        UnityEngine.Cursor.lockState = CursorLockMode.Locked;
        Host.Step();
        Assert.True(UnityEngine.Cursor.visible);
        Assert.Equal(CursorLockMode.None, UnityEngine.Cursor.lockState);
    }

    /// <summary>
    /// Nothing loads in the first 0.5 seconds by itself; the scene changes on the frame after the
    /// BtnClick button is pressed.
    /// </summary>
    [Fact]
    public void ButtonLoadsNextScene()
    {
        World.New();
        World.Make("Change").AddComponent<SceneChange>().nextSceneName = "Title";
        Host.Run(0.5f);
        Assert.Null(SceneManager.loadedSceneName);
        Host.PressButton("BtnClick");
        Host.Step();
        Assert.Equal("Title", SceneManager.loadedSceneName);
    }

    [Fact]
    public void AnimtestButtonsPlayTheirClips()
    {
        World.New();
        GameObject model = World.Make("Model");
        Animation animation = World.Clips(model, "Anim1", "Anim2");
        model.AddComponent<Animtest>();
        Host.Step();
        // The y values are written as Screen.height minus an offset from the top, matching the two
        // stacked buttons. Pressing the second button replaces Anim1 with Anim2.
        Host.Click(50, Screen.height - 30);
        Host.Step();
        Assert.True(animation.IsPlaying("Anim1"));
        Host.Click(50, Screen.height - 70);
        Host.Step();
        Assert.True(animation.IsPlaying("Anim2"));
        Assert.False(animation.IsPlaying("Anim1"));
    }

    /// <summary>
    /// A single frame is enough for UI_img_enabled to hide an image that started shown.
    /// </summary>
    [Fact]
    public void ImageHidesAtStart()
    {
        World.New();
        Image image = World.Picture("Image", true);
        image.gameObject.AddComponent<UI_img_enabled>();
        Host.Step();
        Assert.False(image.enabled);
    }
}
