/*
 * Drives the whole game app in tests: one shared App is started through its dispatcher, and tests
 * then advance it a tick at a time, send key and mouse events to its root visual, and check the
 * current scene, Mario's position, sound states and rendered pixels. All tests share that one App
 * and its scene, so each level test begins with Click to reach a LevelScene.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using infiniteMarioDotNet;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Opaque black as a signed ARGB pixel; unchecked is needed because 0xFF000000 is larger than
    /// int.MaxValue.
    /// </summary>
    const int Black = unchecked((int)0xFF000000);
    static readonly App app = new App();
    /// <summary>
    /// Static fields initialize in textual order, so app already exists when Start runs here.
    /// </summary>
    static readonly int[] title = Start();

    // As the host does, a game tick at a time.
    static int[] Start()
    {
        app.Dispatcher.BeginInvoke(app.Start);
        Run(12);
        Assert.IsType<TitleScene>(Scene());
        return Screen();
    }

    static void Run(int ticks)
    {
        // Each pass pumps the dispatcher for one tick's length, 1 / TICKS_PER_SECOND seconds, so
        // Run(12) advances about twelve game ticks.
        for (int i = 0; i < ticks; i++) Deployment.Current.Dispatcher.Run(TimeSpan.FromSeconds(1.0 / MarioComponent.TICKS_PER_SECOND));
    }

    /// <summary>
    /// Single throws unless the page's canvas holds exactly one MarioComponent.
    /// </summary>
    static Scene Scene() => ((Canvas)((MainPage)app.RootVisual).Content).Children.OfType<MarioComponent>().Single().scene;

    static int[] Screen()
    {
        // Renders the root visual into a 320 x 240 frame, so Screen()[0] is the top-left pixel.
        var frame = new WriteableBitmap(320, 240);
        frame.Render(app.RootVisual, null);
        return frame.Pixels;
    }

    static void Press(Key key, int ticks)
    {
        // The key is held for the given number of ticks between the true and false raises.
        app.RootVisual.Raise(new KeyEventArgs { Key = key }, true);
        Run(ticks);
        app.RootVisual.Raise(new KeyEventArgs { Key = key }, false);
    }

    // A level opens with a blackout; Mario falls to its ground.
    static LevelScene Click()
    {
        app.RootVisual.Raise(new MouseButtonEventArgs(), true);
        Run(2);
        // Two ticks after the click the top-left pixel is black, and 28 ticks later it no longer
        // is.
        Assert.Equal(Black, Screen()[0]);
        Run(28);
        Assert.NotEqual(Black, Screen()[0]);
        return (LevelScene)Scene();
    }

    [Fact]
    public void StartLoadsTheArtAndRunsTheTitleScene()
    {
        Assert.All(title, pixel => Assert.Equal(unchecked((int)0xFF5C94FC), pixel));
    }

    [Fact]
    public void AnErrorThatEscapesAHandlerIsReportedToThePage()
    {
        var report = new StringWriter();
        // Standard error is captured because the exception is thrown inside a dispatcher callback,
        // not on the test's own call.
        Console.SetError(report);
        app.Dispatcher.BeginInvoke(() => { throw new Exception("boom"); });
        Run(1);
        Assert.Contains("Unhandled Error in Silverlight Application boom", report.ToString());
    }

    [Fact]
    public void RightRunsWithTheCameraAndSJumps()
    {
        LevelScene scene = Click();
        float ground = scene.mario.y;
        Press(Key.Right, 40);
        // After 40 ticks of Right, the camera sits 160 pixels left of Mario, e.g. x 250.7 gives
        // xCam 250 - 160 = 90.
        Assert.InRange(scene.mario.x, 200, 320);
        Assert.Equal((int)scene.mario.x - 160, scene.xCam);

        // Stopping the sample first means the Playing check below passes only if S started it
        // again.
        Art.samples[Art.SAMPLE_MARIO_JUMP].Stop();
        Press(Key.S, 5);
        // Y grows downward, so a smaller y means Mario is more than 32 above the ground.
        Assert.True(scene.mario.y < ground - 32);
        Assert.Equal(MediaElementState.Playing, Art.samples[Art.SAMPLE_MARIO_JUMP].CurrentState);
        Run(30);
        Assert.Equal(ground, scene.mario.y);
    }

    [Fact]
    public void AGapKillsMarioAndTheLevelStartsAgain()
    {
        LevelScene scene = Click();
        // Clears the first 4 * 15 map elements to open the gap Mario falls through.
        Array.Clear(scene.level.map, 0, 4 * 15);
        Run(10);
        Assert.Equal(MediaElementState.Playing, Art.samples[Art.SAMPLE_MARIO_DEATH].CurrentState);
        Run(30);
        Assert.NotSame(scene, Scene());
        // Outside the cleared cells the restarted level must match the old one.
        Assert.Equal(scene.level.map.Cast<byte>().Skip(4 * 15), ((LevelScene)Scene()).level.map.Cast<byte>().Skip(4 * 15));
    }

    [Fact]
    public void PassingTheEndStartsANewLevel()
    {
        LevelScene scene = Click();
        // Tiles are 16 pixels wide, so one pixel past the exit column is xExit * 16 + 1, e.g.
        // xExit 40 gives x 641.
        scene.mario.x = scene.level.xExit * 16 + 1;
        Run(1);
        Assert.NotSame(scene, Scene());
    }

    [Fact]
    public void RenderBlackoutBlackensAllButTheCircle()
    {
        var bmp = new WriteableBitmap(320, 240);
        // A radius of 321 is more than the 200-pixel half-diagonal of 320 x 240, so nothing turns
        // black.
        LevelScene.renderBlackout(bmp, 160, 120, 321);
        Assert.DoesNotContain(Black, bmp.Pixels);
        LevelScene.renderBlackout(bmp, 160, 120, 50);
        // Samples 21 angles from 0 to 6.0 radians; points at radius 45 stay 0 and points at 55 are
        // black, bracketing the radius-50 circle.
        for (double angle = 0; angle < 6.3; angle += 0.3)
        {
            Assert.Equal(0, bmp.Pixels[(120 + (int)(45 * Math.Sin(angle))) * 320 + 160 + (int)(45 * Math.Cos(angle))]);
            Assert.Equal(Black, bmp.Pixels[(120 + (int)(55 * Math.Sin(angle))) * 320 + 160 + (int)(55 * Math.Cos(angle))]);
        }
    }

    [Fact]
    public void TheSameSeedGivesTheSameLevelWithAFlatStartAndGaps()
    {
        Level level = LevelGenerator.createLevel(320, 15, 42);
        Assert.Equal(level.map, LevelGenerator.createLevel(320, 15, 42).map);
        // Columns 0 to 16 of row 13 are ground, and at least one cell of row 14 is empty.
        Assert.All(Enumerable.Range(0, 17), x => Assert.Equal(LevelGenerator.GROUND, level.getBlock(x, 13)));
        Assert.Contains(Enumerable.Range(0, 320), x => level.getBlock(x, 14) == 0);
    }
}
