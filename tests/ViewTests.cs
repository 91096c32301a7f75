/*
 * Drives the tile map editor window through a test view and checks what the map cells and
 * on-screen tiles hold afterwards. Each test builds a fresh view with the sample helper and often
 * opens the sample map file. It then acts through mouse, scroll, open, save and options calls, and
 * compares map cells, tile controls, bars and labels. Tile positions are screen positions, and a
 * cell is found by adding the scroll offset, so several tests scroll first and then read the
 * shifted cell. Options dialogs are filled through their named controls and then applied.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using TileMapClasses;
using TileMapViews;
using Xunit;

namespace TileMapTests
{
    public class ViewTests
    {
        /// <summary>
        /// A fresh view starts at offset 0, 0 with an 8 by 8 grid of picture box tiles, and each
        /// tile must match its cell.
        /// </summary>
        [Fact]
        public void StartShowsTheSimpleMapBesideThePaintPanel()
        {
            TestView view = Sample.NewView();
            Assert.Equal(8, view.Tiles.GetLength(0));
            Assert.Equal(8, view.Tiles.GetLength(1));
            Assert.IsType<PictureBoxWith2DArrayPos>(view.Tiles[7, 7]);
            Sample.AssertTilesShowCells(view);
            Assert.Contains(view.Panel, view.Controls.Cast<Control>());
            Assert.Equal("Upper Left: 0, 0", view.UpperLeft);
        }

        [Fact]
        public void PanelReadsItsFilesInTheMapFoldersLayout()
        {
            // The panel's constructor takes relative folder and file names, so the process-wide
            // working directory must point at the sample data first.
            Directory.SetCurrentDirectory(Sample.DataFolder);
            BasicTileModifier panel = new BasicTileModifier("items/", "textures/", ".bmp", "2", "options.txt");
            // The "2" passed to the constructor comes back as the starting top texture number.
            Assert.Equal(2, panel.Nud_TopTextID.Value);
            Assert.NotNull(panel.TheTileResourceManager.GetImageResourceInt(3));
            Assert.NotNull(panel.TheItemResourceManager.GetImageResourceChar('C'));
            Assert.Equal(new[] { "O Object", "C Character" }, panel.TheItemDescriptions);
            // The item type starts as the letter of the first description line.
            Assert.Equal("O", panel.ItemType);
            // SetHeight sets the upper limit of the height spinner.
            panel.SetHeight(6);
            Assert.Equal(6, panel.Nud_Height.Maximum);
        }

        [Fact]
        public void ClickPaintsTheFlaggedFieldsOfTheCellUnderTheTile()
        {
            TestView view = Sample.NewView();
            // Resizing past the 8 by 8 view and reloading the form gives the bars room, so
            // ScrollTo(2, 1) can move the view.
            view.TheTileMap.Resize(12, 10, 10);
            view.LoadForm();
            view.ScrollTo(2, 1);
            view.Panel.Nud_TopTextID.Value = 2;
            view.Panel.Nud_SideTextID.Value = 3;
            view.Panel.Nud_Height.Value = 4;

            // Tile (1, 1) plus offset (2, 1) is cell [3, 2]. Only top texture painting is on by
            // default, so side and height stay 0 although the panel holds 3 and 4, and ItemID
            // keeps -1.
            view.MouseDownOn(1, 1, MouseButtons.Left);
            BasicTile cell = view.TheTileMap.BasicTileMap[3, 2];
            Assert.Equal(new[] { 2, 0, 0, -1 }, new[] { cell.TopTexture, cell.SideTexture, cell.Height, cell.ItemID });
            Assert.Same(Sample.Texture(view, 2), ((PictureBox)view.Tiles[1, 1]).Image);
            // Cell [1, 1] stays untouched, so the click went to the offset cell and not to the
            // screen position.
            Assert.Equal(0, view.TheTileMap.BasicTileMap[1, 1].TopTexture);

            // A right click paints and switches drag painting on; the next one switches it off.
            view.MouseDownOn(0, 0, MouseButtons.Right);
            // With drag painting on, entering tile (4, 4) paints cell [6, 5].
            view.MouseEnterOn(4, 4);
            // The second right click still paints its own cell [7, 6] before switching drag
            // painting off, so entering (6, 6) leaves cell [8, 7] at 0.
            view.MouseDownOn(5, 5, MouseButtons.Right);
            view.MouseEnterOn(6, 6);
            BasicTile[,] map = view.TheTileMap.BasicTileMap;
            Assert.Equal(new[] { 2, 2, 2, 0 }, new[] { map[2, 1].TopTexture, map[6, 5].TopTexture, map[7, 6].TopTexture, map[8, 7].TopTexture });
        }

        [Fact]
        public void TouchWritesEveryFlaggedFieldAndItemTypeWithID()
        {
            TestView view = Sample.NewView();
            // The four true arguments switch on all four paint fields, and the visitor takes its
            // values from the panel set below.
            ControlVisitorBasicTile visitor = new TopVisitorPB(true, true, true, true);
            visitor.SetOptionsControl(view.Panel);
            view.Panel.Nud_TopTextID.Value = 1;
            view.Panel.Nud_SideTextID.Value = 3;
            view.Panel.Nud_Height.Value = 5;
            view.Panel.Nud_ItemID.Value = 7;
            // Index 1 is the second description, "C Character", so Touch stores 'C' as the item
            // type.
            Sample.Find<ComboBox>(view.Panel, "cb_ItemType").SelectedIndex = 1;

            BasicTile tile = new BasicTile();
            PictureBox box = new PictureBox();
            // Touch writes the cell and also sets the given box's image to the top texture.
            visitor.Touch(box, tile);
            Assert.Equal(new[] { 1, 3, 5, 7 }, new[] { tile.TopTexture, tile.SideTexture, tile.Height, tile.ItemID });
            Assert.Equal('C', tile.ItemType);
            Assert.Same(Sample.Texture(view, 1), box.Image);
        }

        [Fact]
        public void ScrollBarsMoveTheViewAndTheLabel()
        {
            TestView view = Sample.NewView();
            // The sample map is 12 by 10 cells and the view 8 by 8, so the bars run to 12 - 8 = 4
            // and 10 - 8 = 2.
            view.Open(Sample.MapFile);
            Assert.Equal(4, view.HorizontalBar.Maximum);
            Assert.Equal(2, view.VerticalBar.Maximum);
            // Scrolling to (3, 2) puts cell [3, 2] in the upper left tile, and the label reports
            // that.
            view.ScrollTo(3, 2);
            Sample.AssertTilesShowCells(view);
            Assert.Equal("Upper Left: 3, 2", view.UpperLeft);

            // A rebuild keeps an offset past the new bars' starting range of 100.
            view.TheTileMap.Resize(120, 10, 10);
            view.LoadForm();
            view.ScrollTo(110, 2);
            // Reloading with the bar at 110 must raise no message box, and the value must survive
            // the rebuild.
            Assert.Empty(Sample.ClosingMessageBoxes(view.LoadForm));
            Assert.Equal(110, view.HorizontalBar.Value);
            Sample.AssertTilesShowCells(view);
        }

        [Fact]
        public void NewEmptyMapOpensTheOverallOptions()
        {
            TestView view = Sample.NewView();
            // NewMap starts from an empty cell array and opens the overall options window.
            view.NewMap();
            Assert.Empty(view.TheTileMap.BasicTileMap);
            Assert.True(view.MapOptions.Visible);
            // Closing the options window keeps it from outliving the test.
            view.MapOptions.Close();
        }

        [Fact]
        public void OpenLoadsAndShowsTheMapFile()
        {
            TestView view = Sample.NewView();
            view.Open(Sample.MapFile);
            Assert.Equal(12, view.TheTileMap.BasicTileMap.GetLength(0));
            Assert.Equal(10, view.TheTileMap.BasicTileMap.GetLength(1));
            Assert.Equal(3, view.TheTileMap.WallTexID);
            Assert.Equal(Sample.MapFile, view.TheTileMap.LastPathName);
            Sample.AssertTilesShowCells(view);

            // A file that fails to load is reported and does not become the quick save target.
            string bad = Path.GetTempFileName();
            // The third line holds a non-numeric token, so loading this file fails.
            File.WriteAllText(bad, "3 2 10 0 0\n0 0 0\nx 0 0\n");
            Assert.Equal(new[] { "Error opening file" }, Sample.ClosingMessageBoxes(() => view.Open(bad)));
            // LastPathName still names the earlier good file.
            Assert.Equal(Sample.MapFile, view.TheTileMap.LastPathName);
            File.Delete(bad);
        }

        [Fact]
        public void SaveAsAndSaveQuickWriteWhatLoadReadsBack()
        {
            TestView view = Sample.NewView();
            view.Open(Sample.MapFile);
            string file = Path.GetTempFileName();
            view.SaveAs(file);
            // Saving unchanged data reproduces the sample text exactly, so save and load share one
            // format.
            Assert.Equal(File.ReadAllText(Sample.MapFile), File.ReadAllText(file));

            view.Panel.Nud_TopTextID.Value = 1;
            // There is no scroll offset after Open, so tile (2, 3) paints cell [2, 3].
            view.MouseDownOn(2, 3, MouseButtons.Left);
            // SaveQuickly writes to the path that SaveAs set, and the reload below reads that
            // path.
            view.SaveQuickly();
            TileMap back = new TileMap();
            back.Load(file);
            Assert.Equal(1, back.BasicTileMap[2, 3].TopTexture);
            File.Delete(file);
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            TestView view = Sample.NewView();
            // The form is shown first so that Exit closes a window that exists.
            view.Show();
            view.Exit();
            Assert.True(view.IsDisposed);
        }

        [Fact]
        public void ViewOptionsApplySizesModeBordersAndPaintFlags()
        {
            TestView view = Sample.NewView();
            view.Open(Sample.MapFile);
            TestViewOptions options = new TestViewOptions(view);
            // The settings are four tiles across at 32 pixels wide, drawn as buttons, with top
            // texture painting off and height painting on.
            Sample.Find<NumericUpDown>(options, "nud_TilesXPerScreen").Value = 4;
            Sample.Find<NumericUpDown>(options, "nud_TileWidth").Value = 32;
            Sample.Find<CheckBox>(options, "cb_Button").Checked = true;
            Sample.Find<CheckBox>(options, "cb_TopTex").Checked = false;
            Sample.Find<CheckBox>(options, "cb_Height").Checked = true;
            options.Apply();

            Assert.Equal(4, view.Tiles.GetLength(0));
            Button tile = Assert.IsType<ButtonWith2DArrayPos>(view.Tiles[1, 1]);
            // Only the width changes; the tile height stays at 64.
            Assert.Equal(new Size(32, 64), tile.Size);
            BasicTile cell = view.TheTileMap.BasicTileMap[1, 1];
            Assert.Equal(Sample.Middle(Sample.Texture(view, cell.TopTexture)), Sample.Middle(tile.BackgroundImage));

            view.Panel.Nud_TopTextID.Value = 3;
            view.Panel.Nud_Height.Value = 6;
            // With top painting off, a left click writes only the height: 6 lands, but the top
            // texture keeps what the file held.
            view.MouseDownOn(1, 1, MouseButtons.Left);
            Assert.Equal(6, cell.Height);
            Assert.NotEqual(3, cell.TopTexture);

            // Top, side and height mode on picture boxes shows the cell's height in a centred
            // label.
            Sample.Find<RadioButton>(options, "rb_TopSideHeight").Checked = true;
            Sample.Find<CheckBox>(options, "cb_Button").Checked = false;
            options.Apply();
            PictureBoxAndCenteredLabel labelled = Assert.IsType<PictureBoxAndCenteredLabel>(view.Tiles[1, 1]);
            Assert.Equal("6", labelled.Label.Text);

            // Shrinking and growing the tile scales its label image from the original again.
            Bitmap halves = new Bitmap(64, 64);
            using (Graphics g = Graphics.FromImage(halves))
                g.FillRectangle(Brushes.White, 32, 0, 32, 64);
            labelled.SetAutoLabelImage(halves);
            labelled.Size = new Size(10, 10);
            labelled.Size = new Size(32, 64);
            // The tile is 32 by 64, so the label image is expected at half that size, 16 by 32.
            // Row 16 must match a thumbnail made straight from the 64-pixel source: columns 0 to 7
            // come from the blank half and 8 to 15 from the white half.
            Bitmap expected = (Bitmap)halves.GetThumbnailImage(16, 32, null, IntPtr.Zero);
            Bitmap shown = (Bitmap)labelled.Label.Image;
            for (int x = 0; x < 16; x++)
                Assert.Equal(expected.GetPixel(x, 16), shown.GetPixel(x, 16));

            // In top, item type and item ID mode on buttons, the sample map's cell [2, 1] shows
            // text "1" with an image, and cell [1, 1] shows empty text.
            Sample.Find<RadioButton>(options, "rb_TopItemtypeItemid").Checked = true;
            Sample.Find<CheckBox>(options, "cb_Button").Checked = true;
            options.Apply();
            Assert.Equal("1", view.Tiles[2, 1].Text);
            Assert.NotNull(((Button)view.Tiles[2, 1]).Image);
            Assert.Equal("", view.Tiles[1, 1].Text);
        }

        [Fact]
        public void OverallOptionsApplyTexturesResizeAndDefaultTile()
        {
            TestView view = Sample.NewView();
            TestMapOptions options = new TestMapOptions(view);
            Sample.Find<NumericUpDown>(options, "nud_WallTexID").Value = 2;
            // The wall preview follows the number as soon as it changes, before Apply.
            Assert.Same(Sample.Texture(view, 2), Sample.Find<PictureBox>(options, "pb_WallTex").Image);
            Sample.Find<NumericUpDown>(options, "nud_CeilingTexID").Value = 1;
            Sample.Find<NumericUpDown>(options, "nud_CeilingHeight").Value = 5;
            Sample.Find<NumericUpDown>(options, "nud_Width").Value = 10;
            Sample.Find<NumericUpDown>(options, "nud_Length").Value = 9;
            // The default tile panel values fill the cells that the resize adds.
            options.DefaultTilePanel.Nud_TopTextID.Value = 3;
            options.DefaultTilePanel.Nud_Height.Value = 5;
            options.Apply();

            TileMap map = view.TheTileMap;
            Assert.Equal(new[] { 2, 1, 5, 10, 9 }, new[] { map.WallTexID, map.CeilTexID, map.CeilingHeight,
                map.BasicTileMap.GetLength(0), map.BasicTileMap.GetLength(1) });
            // Cell [9, 8] lies outside the old 8 by 8 area, so it takes the default tile; cell [7,
            // 7] already existed and keeps top texture 0.
            Assert.Equal(3, map.BasicTileMap[9, 8].TopTexture);
            Assert.Equal(5, map.BasicTileMap[9, 8].Height);
            Assert.Equal(-1, map.BasicTileMap[9, 8].ItemID);
            Assert.Equal(0, map.BasicTileMap[7, 7].TopTexture);
            // The ceiling height of 5 becomes the paint panel's height limit.
            Assert.Equal(5, view.Panel.Nud_Height.Maximum);
            // Ten columns in an 8-wide view leave 10 - 8 = 2 for the horizontal bar.
            Assert.Equal(2, view.HorizontalBar.Maximum);

            // Apply with the default tile fields left as loaded keeps the map's default tile.
            map.DefaultTile.Height = 2; map.DefaultTile.SideTexture = 1;
            map.DefaultTile.ItemType = 'C'; map.DefaultTile.ItemID = 4;
            // A fresh dialog loads the map's default tile into its panel, so applying it unchanged
            // writes the same values back, including top texture 3 from the first Apply.
            new TestMapOptions(view).Apply();
            Assert.Equal(new[] { 2, 3, 1, 4 }, new[] { map.DefaultTile.Height, map.DefaultTile.TopTexture,
                map.DefaultTile.SideTexture, map.DefaultTile.ItemID });
            Assert.Equal('C', map.DefaultTile.ItemType);
        }

        [Fact]
        public void SwapTexturesExchangesTwoNumbersInTopsAndSides()
        {
            TestView view = Sample.NewView();
            BasicTile[,] map = view.TheTileMap.BasicTileMap;
            // Cells start at texture 0, so these lines give one cell with top 2, one with side 2
            // and one with neither.
            map[0, 0].TopTexture = 2;
            map[1, 0].SideTexture = 2;
            map[2, 0].TopTexture = 3;
            map[2, 0].SideTexture = 1;
            TestSwapper swapper = new TestSwapper(view);
            // Only the second number is set; the first keeps the value the dialog opened with, and
            // the result shows 0 swapped with 2.
            Sample.Find<NumericUpDown>(swapper, "nud_SecondTexID").Value = 2;
            swapper.Apply();

            // Zeros and twos trade places in both fields while 3 and 1 stay, e.g. cell [0, 0] goes
            // from top 2, side 0 to top 0, side 2.
            Assert.Equal(new[] { 0, 2, 2, 0, 3, 1 }, new[] { map[0, 0].TopTexture, map[0, 0].SideTexture,
                map[1, 0].TopTexture, map[1, 0].SideTexture, map[2, 0].TopTexture, map[2, 0].SideTexture });
            // The tiles are redrawn to match the swapped cells.
            Sample.AssertTilesShowCells(view);
        }
    }
}
