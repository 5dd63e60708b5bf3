/*
 * xUnit tests for the menu scenes: splash timers, menu buttons that load scenes, blinking text and
 * letters, an object kept across scene loads, and the clicks that drive the ad scripts. The scene
 * is checked through the active scene's build index after simulated time has been run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World
{
    private static int Scene => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void SplashScreensMoveOnToTheMenuAfterTheirTime()
    {
        new GameObject("MainL").AddComponent<MainL>();
        // MainL moves to scene 1 between 0.96 s and 1.02 s.
        Run(0.96f);
        Assert.Equal(0, Scene);
        Run(0.06f);
        Assert.Equal(1, Scene);

        // Going back to scene 0 first lets the Banner timer be measured from the same starting
        // scene; it moves on between 0.08 s and 0.12 s.
        SceneManager.LoadScene(0);
        Run(Step);
        new GameObject("Banner").AddComponent<Banner>();
        Run(0.08f);
        Assert.Equal(0, Scene);
        Run(0.04f);
        Assert.Equal(1, Scene);
    }

    /// <summary>
    /// Builds a button with behaviour T through the host, releases a touch on it and runs one step,
    /// returning its sound so the caller can check whether the button acted.
    /// </summary>
    private static AudioSource Release<T>(string name) where T : MonoBehaviour, new()
    {
        var button = Program.Button<T>(name);
        Touch(button, false);
        Run(Step);
        return button.GetComponent<AudioSource>();
    }

    [Fact]
    public void MenuButtonsPlayTheirSoundAndLoadTheirSceneAndOfAnotherNameDoNothing()
    {
        // A button behaviour acts only on an object with its own name: StartButtons on
        // CreditsButton, or CreditsButtons on StartButton, plays nothing and stays in scene 0.
        Assert.False(Release<StartButtons>("CreditsButton").isPlaying);
        Assert.False(Release<CreditsButtons>("StartButton").isPlaying);
        Assert.Equal(0, Scene);
        // The scene changes in sequence: StartButton with StartButtons loads 2, with MenuButtons
        // loads 4, and CreditsButtons loads 3.
        Assert.True(Release<StartButtons>("StartButton").isPlaying);
        Assert.Equal(2, Scene);
        Release<MenuButtons>("StartButton");
        Assert.Equal(4, Scene);
        Release<CreditsButtons>("CreditsButton");
        Assert.Equal(3, Scene);
        Assert.False(Release<ExitButtons>("StartButton").isPlaying);
        Assert.True(Application.isPlaying);
        // Only ExitButtons on ExitButton plays its sound and ends the application.
        Assert.True(Release<ExitButtons>("ExitButton").isPlaying);
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void MenuTextAndLettersBlinkEachSecond()
    {
        var press = new GameObject("PressStart").AddComponent<PressStart>();
        press.startText = new GameObject("Text");
        var blue = new GameObject("B").AddComponent<Image>();
        var white = new GameObject("Y").AddComponent<Image>();
        // Both letters start red, so red shows again whenever they are in their off state.
        blue.color = white.color = Color.red;
        blue.gameObject.AddComponent<LetrasColorB>();
        white.gameObject.AddComponent<LetrasColorY>();

        // At 0.4 s the text shows and the letters are blue and white; at 1.2 s the text is hidden
        // and both are red; at 1.6 s they are back on.
        Run(0.4f);
        Assert.True(press.startText.activeSelf);
        Assert.Equal(Color.blue, blue.color);
        Assert.Equal(Color.white, white.color);
        Run(0.8f);
        Assert.False(press.startText.activeSelf);
        Assert.Equal(Color.red, blue.color);
        Assert.Equal(Color.red, white.color);
        Run(0.4f);
        Assert.True(press.startText.activeSelf);
        Assert.Equal(Color.blue, blue.color);
    }

    [Fact]
    public void TheFirstKeptObjectSurvivesSceneLoadsAndALaterCopyGoes()
    {
        var kept = new GameObject("Music");
        kept.AddComponent<DontDestroy>();
        var other = new GameObject("Other");
        // The scene load destroys the unkept object and leaves the first DontDestroy object.
        SceneManager.LoadScene(1);
        Run(Step);
        Assert.True(kept);
        Assert.False(other);

        // A later object with the same component is destroyed within one step, and DontDestroy.dd
        // still points to the first.
        var copy = new GameObject("Music");
        copy.AddComponent<DontDestroy>();
        Run(Step);
        Assert.False(copy);
        Assert.Same(kept.GetComponent<DontDestroy>(), DontDestroy.dd);
    }

    /// <summary>
    /// Stands for a mouse click by sending OnMouseDown to the named object.
    /// </summary>
    private static void Click(string name) => GameObject.Find(name).SendMessage("OnMouseDown");

    [Fact]
    public void AdClicksDriveTheAdPlugIn()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        var admob = new GameObject("AdmobVNTISObject").AddComponent<AdmobVNTIS>();
        var interstitial = new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
        var text = Make("Show").AddComponent<GUIText>();
        text.gameObject.AddComponent<clickToShowBanner>();
        Make("Hide").AddComponent<clickToHideBanner>();
        Make("Margin").AddComponent<clickToShowMargin>();
        Make("Align").AddComponent<clickToShowMarginAndThenAlign>();
        Make("Rules").AddComponent<clickToShowRules>();
        Make("Interstitial").AddComponent<clicktoloadinterstitial>();
        Run(Step);

        Click("Show");
        Assert.True(admob.bannerShown);
        // The shown text is 0.3 of each screen side: 1080 × 0.3 = 324 and 1920 × 0.3 = 576.
        Assert.Equal("324 576", text.text);
        Click("Margin");
        Assert.Equal((0.3f, 0.3f), (admob.marginX, admob.marginY));
        Click("Align");
        // Align replaces the 0.3 margins with 0.1 and 0 and sets the bottom rule alone; Rules then
        // replaces that list with left and centre-vertical.
        Assert.Equal((0.1f, 0f), (admob.marginX, admob.marginY));
        Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM }, admob.rules);
        Click("Rules");
        Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL }, admob.rules);
        Click("Interstitial");
        Assert.Equal(1, interstitial.interstitialsShown);
        Click("Hide");
        Assert.False(admob.bannerShown);
    }
}
