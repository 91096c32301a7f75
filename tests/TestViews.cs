/*
 * These are xUnit helpers for driving the map editor without a user. Subclasses of the main window
 * and its dialogs expose protected controls and handlers, so tests can call them the way clicks
 * would. Sample finds the data folder and builds the main window from mapfolders.cfg. It also
 * compares tile pictures with textures and closes modal forms raised during an action.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TileMapClasses;
using TileMapViews;
using Xunit;

// The main window changes the process's working folder, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TileMapTests
{
    /// <summary>The main window with its protected handlers opened to the tests.</summary>
    public class TestView : TileMapControlView
    {
        public TestView(IControlCreator creator, IControlVisitor visitor, VisitorOptionsControl options, string mapPath)
            : base(creator, visitor, options, mapPath) { }

        public Control[,] Tiles { get { return controlTiles; } }
        public HScrollBar HorizontalBar { get { return hScrollBarTiles; } }
        public VScrollBar VerticalBar { get { return vScrollBarTiles; } }
        public string UpperLeft { get { return lb_Upper_Left_Position.Text; } }
        public OverallOptionsForm MapOptions { get { return mapOptions; } }
        public BasicTileModifier Panel { get { return (BasicTileModifier)TheVisitorOptionsControl; } }

        public void MouseDownOn(int i, int j, MouseButtons button)
        {
            // The arguments are the button, one click, position 0,0 and wheel delta 0.
            TileMouseDown(controlTiles[i, j], new MouseEventArgs(button, 1, 0, 0, 0));
        }
        public void MouseEnterOn(int i, int j) { TileMouseEnter(controlTiles[i, j], EventArgs.Empty); }
        /// <summary>
        /// Both bars are set before the horizontal handler runs, because AssertTilesShowCells reads
        /// both values as the offset of the visible window.
        /// </summary>
        public void ScrollTo(int h, int v)
        {
            hScrollBarTiles.Value = h;
            vScrollBarTiles.Value = v;
            TileScrollH(hScrollBarTiles, null);
        }
        /// <summary>
        /// This sets the dialog's file name and calls its OK handler directly, so no dialog
        /// appears.
        /// </summary>
        public void Open(string file) { ofd_OpenFile.FileName = file; OpenFileOK(null, null); }
        public void SaveAs(string file) { sfd_SaveFile.FileName = file; SaveFileOK(null, null); }
        public void SaveQuickly() { SaveQuick(null, null); }
        public void NewMap() { mi_New_Click(null, null); }
        public void Exit() { mi_Exit_Click(null, null); }
    }

    public class TestViewOptions : TileViewOptionsSetter
    {
        public TestViewOptions(TileMapControlView tmcv) : base(tmcv) { }
        public void Apply() { bt_Apply_Click(null, null); }
    }

    public class TestMapOptions : OverallOptionsForm
    {
        public TestMapOptions(TileMapControlView tmcv) : base(tmcv) { }
        public BasicTileModifier DefaultTilePanel { get { return theBasicTileModifier; } }
        public void Apply() { bt_Apply_Click(null, null); }
    }

    public class TestSwapper : TextureSwapper
    {
        public TestSwapper(TileMapControlView tmcv) : base(tmcv) { }
        public void Apply() { bt_Apply_Click(null, null); }
    }

    public static class Sample
    {
        public static readonly string DataFolder = FindDataFolder();
        public static string MapFile { get { return Path.Combine(DataFolder, "maps", "sample.map"); } }

        /// <summary>
        /// This walks up from the test binaries until a TileMapViews/data folder exists. Past the
        /// drive root, Parent is null and the next FullName throws NullReferenceException.
        /// </summary>
        static string FindDataFolder()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "TileMapViews", "data")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "TileMapViews", "data");
        }

        /// <summary>Builds the main window as Main does, from the sample mapfolders.cfg.</summary>
        public static TestView NewView()
        {
            // The config file name and any relative paths inside it resolve against this working
            // folder. Entries 1, 4, 7, 10, 13 and 16 are item path, texture path, extension, floor
            // texture, descriptions file and map path.
            Directory.SetCurrentDirectory(DataFolder);
            string[] cfg = File.ReadAllLines("mapfolders.cfg");
            return new TestView(new PictureBoxCreator(), new TopVisitorPB(false, true, false, false),
                new BasicTileModifier(cfg[1], cfg[4], cfg[7], cfg[10], cfg[13]), cfg[16]);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // This searches all descendants and takes the first match. It throws
            // IndexOutOfRangeException when nothing has that name, and InvalidCastException for
            // the wrong type.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static Image Texture(TestView view, int id)
        {
            // AssertTilesShowCells uses Assert.Same, so it holds only if this returns the same
            // Image object for the same number each time.
            return view.Panel.TheTileResourceManager.GetImageResourceInt(id);
        }

        /// <summary>Every picture tile shows the top texture of the map cell under it.</summary>
        public static void AssertTilesShowCells(TestView view)
        {
            // Tile [i,j] shows cell [i + h, j + v]; with bars at 2 and 1, tile [0,0] shows
            // map[2,1].
            BasicTile[,] map = view.TheTileMap.BasicTileMap;
            for (int i = 0; i < view.Tiles.GetLength(0); i++)
                for (int j = 0; j < view.Tiles.GetLength(1); j++)
                    Assert.Same(Texture(view, map[i + view.HorizontalBar.Value, j + view.VerticalBar.Value].TopTexture),
                        ((PictureBox)view.Tiles[i, j]).Image);
        }

        /// <summary>Runs the action, closing each message box it shows; gives back their captions.</summary>
        public static List<string> ClosingMessageBoxes(Action action)
        {
            List<string> captions = new List<string>();
            // A Windows Forms timer ticks on the UI thread. Its ticks keep firing while a modal
            // loop started inside the action pumps messages, so the checks run every 200 ms.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // ToArray copies the list, because closing a form while enumerating OpenForms
                // would change the collection under the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    if (form.Modal) { captions.Add(form.Text); form.Close(); }
            };
            timer.Start();
            action();
            timer.Dispose();
            return captions;
        }

        /// <summary>The colour at the middle of an image, to tell the flat placeholder textures apart.</summary>
        public static Color Middle(Image image)
        {
            // The cast throws if the image is not a Bitmap.
            return ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);
        }
    }
}
