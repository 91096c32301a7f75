/*
 * These xUnit tests check TileMap directly: the simple map's shape and the ViewChanged event, a
 * save and load round trip, resizing, and load failures. Each test builds its own map from
 * LoadSimpleMap and works through temporary files that it deletes at the end.
 */
using System;
using System.IO;
using System.Linq;
using TileMapClasses;
using Xunit;

namespace TileMapTests
{
    public class TileMapTests
    {
        /// <summary>
        /// This builds a tile with every field set in one call, in the order height, top, side,
        /// item type, item ID.
        /// </summary>
        static BasicTile Tile(int height, int top, int side, char type, int id)
        {
            BasicTile tile = new BasicTile();
            tile.Height = height; tile.TopTexture = top; tile.SideTexture = side;
            tile.ItemType = type; tile.ItemID = id;
            return tile;
        }

        [Fact]
        public void SimpleMapAndSetBasicTileMapRaiseViewChanged()
        {
            TileMap map = new TileMap();
            map.LoadSimpleMap();
            Assert.Equal(8, map.BasicTileMap.GetLength(0));
            Assert.Equal(8, map.BasicTileMap.GetLength(1));
            Assert.Equal(10, map.CeilingHeight);
            Assert.All(map.BasicTileMap.Cast<BasicTile>(), t => Assert.Equal(-1, t.ItemID));

            int heardX = -1, heardY = -1; BasicTile heard = null;
            map.ViewChangedEvent += (x, y, t) => { heardX = x; heardY = y; heard = t; };
            BasicTile tile = Tile(1, 2, 3, 'O', 4);
            // The event carries x, y and the very tile object stored; no copy is made.
            map.SetBasicTileMap(3, 5, tile);
            Assert.Same(tile, map.BasicTileMap[3, 5]);
            Assert.Equal(3, heardX); Assert.Equal(5, heardY); Assert.Same(tile, heard);
        }

        [Fact]
        public void SaveThenLoadGivesBackEveryField()
        {
            TileMap map = new TileMap();
            map.LoadSimpleMap();
            // This gives width 3, height 2 and ceiling 9, as the GetLength and CeilingHeight
            // checks below confirm.
            map.Resize(3, 2, 9);
            map.WallTexID = 2; map.CeilTexID = 1;
            map.SetBasicTileMap(2, 1, Tile(7, 3, 2, 'C', 12));
            map.SetBasicTileMap(0, 1, Tile(0, 1, 0, 'O', 0));
            // GetTempFileName creates an empty file. It is deleted only if every assert before the
            // delete passes.
            string file = Path.GetTempFileName();
            map.Save(file);

            TileMap back = new TileMap();
            back.Load(file);
            Assert.Equal(new[] { 9, 2, 1 }, new[] { back.CeilingHeight, back.WallTexID, back.CeilTexID });
            Assert.Equal(3, back.BasicTileMap.GetLength(0));
            Assert.Equal(2, back.BasicTileMap.GetLength(1));
            for (int x = 0; x < 3; x++)
                for (int y = 0; y < 2; y++)
                {
                    BasicTile a = map.BasicTileMap[x, y], b = back.BasicTileMap[x, y];
                    Assert.Equal(new[] { a.Height, a.TopTexture, a.SideTexture, a.ItemID },
                        new[] { b.Height, b.TopTexture, b.SideTexture, b.ItemID });
                    // Item type is compared only where ItemID is not -1. Cell [1,0] keeps the
                    // simple map's -1 through the resize, so its type is not checked.
                    if (a.ItemID != -1)
                        Assert.Equal(a.ItemType, b.ItemType);
                }
            Assert.Equal(-1, back.BasicTileMap[1, 0].ItemID);
            File.Delete(file);
        }

        [Fact]
        public void ResizeKeepsClipsFillsWithDefaultAndClampsHeights()
        {
            TileMap map = new TileMap();
            map.LoadSimpleMap();
            map.BasicTileMap[1, 1].TopTexture = 2;
            map.BasicTileMap[1, 1].Height = 8;
            map.BasicTileMap[7, 7].TopTexture = 3;
            map.DefaultTile = Tile(1, 3, 2, 'O', 5);

            // The width shrinks from 8 to 6, so cell [7,7] is dropped. The height grows from 8 to
            // 10, and new cells take DefaultTile's fields. Heights above the new ceiling of 4 are
            // clamped, so [1,1] goes from 8 to 4.
            map.Resize(6, 10, 4);
            Assert.Equal(6, map.BasicTileMap.GetLength(0));
            Assert.Equal(10, map.BasicTileMap.GetLength(1));
            Assert.Equal(4, map.CeilingHeight);
            Assert.Equal(2, map.BasicTileMap[1, 1].TopTexture);
            Assert.Equal(4, map.BasicTileMap[1, 1].Height);
            BasicTile added = map.BasicTileMap[5, 9];
            Assert.Equal(new[] { 1, 3, 2, 5 }, new[] { added.Height, added.TopTexture, added.SideTexture, added.ItemID });
            Assert.Equal('O', added.ItemType);
            // Each added cell is a separate copy, neither the default tile itself nor shared with
            // its neighbour.
            Assert.NotSame(map.DefaultTile, added);
            Assert.NotSame(added, map.BasicTileMap[4, 9]);
        }

        [Fact]
        public void LoadThrowsOnMissingOrBadFile()
        {
            TileMap map = new TileMap();
            // Assert.Throws matches the exact type, so a subclass such as FileNotFoundException
            // would fail this check.
            Assert.Throws<Exception>(() => map.Load(Path.Combine(Path.GetTempPath(), "no-such-map.map")));
            string bad = Path.GetTempFileName();
            File.WriteAllText(bad, "abc def\n");
            // Text that cannot be parsed as numbers surfaces as FormatException.
            Assert.Throws<FormatException>(() => map.Load(bad));

            // A file that fails after its first line leaves the loaded map as it was.
            map.LoadSimpleMap();
            // The first line parses and the third fails on "x". The asserts then check that the 8
            // by 8 simple map, ceiling 10 and wall texture 0 are unchanged.
            File.WriteAllText(bad, "3 2 4 1 1\n0 0 0\nx 0 0\n");
            Assert.Throws<FormatException>(() => map.Load(bad));
            Assert.Equal(new[] { 8, 8, 10, 0 }, new[] { map.BasicTileMap.GetLength(0), map.BasicTileMap.GetLength(1),
                map.CeilingHeight, map.WallTexID });
            Assert.NotNull(map.BasicTileMap[7, 7]);
            File.Delete(bad);
        }
    }
}
