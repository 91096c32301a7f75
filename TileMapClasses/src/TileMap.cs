/*
 * Holds a tile map as a 2-D grid of BasicTile records (height, top and side texture, optional
 * item), plus map-wide ceiling height and wall and ceiling texture ids. The grid comes from Load
 * reading a text file, from LoadSimpleMap building a flat 8x8 grid, or from Resize reshaping the
 * current grid. Save writes the same format Load reads: a header line, then one line per tile, row
 * by row, with '#' lines between rows. Only SetBasicTileMap raises ViewChangedEvent; Resize and
 * the loaders replace the grid silently.
 */
using System;
using System.IO;

namespace TileMapClasses
{
	// To contain all a map tile's basic information:
	public class BasicTile {
		protected int	height;
		protected int	topTexture;
		protected int	sideTexture;
		protected char	itemType;						// 'O' = object, 'C' = character, 0 = no item
		/// <summary>
		/// An ItemID of -1 marks a tile with no item: Save writes ItemType and ItemID only when
		/// ItemID is not -1, and Load sets 0 when a type is given without an id.
		/// </summary>
		protected int	itemID;

		public int Height {
			get { return height; }
			set { height = value; }
		}

		public int TopTexture {
			get { return topTexture; }
			set { topTexture = value; }
		}

		public int SideTexture {
			get { return sideTexture; }
			set { sideTexture = value; }
		}

		public char ItemType {
			get { return itemType; }
			set { itemType = value; }
		}

		public int ItemID {
			get { return itemID; }
			set { itemID = value; }
		}
	}  // class BasicTile


	// Delegates:
	public delegate void ViewChangedDelegate(int xPos, int yPos, BasicTile theTile);
	public delegate void LastPathNameChangedDelegate(string newPathName);


	public class TileMap {
		protected string	lastPathName;							// The last loaded or saved map's full file path name 
		protected int		ceilingHeight;							// Max wall height
		protected int		wallTexID;								// Wall texture used for interior faces of borders
		protected int		ceilTexID;

		/// <summary>
		/// Indexed [x, y], where the first dimension is the width and the second is the length;
		/// Load and Save both follow this order.
		/// </summary>
		protected BasicTile [,]	basicMap   = null;					// 2-D array of tiles that comprise the map
		/// <summary>
		/// Resize copies its fields into each new cell one by one, so later changes to this tile do
		/// not reach cells already created.
		/// </summary>
		protected BasicTile		defaultTile;						// Used when the map is resized

		public event ViewChangedDelegate ViewChangedEvent;

		public TileMap() {
			defaultTile = new BasicTile();
			defaultTile.Height		= 0;
			defaultTile.TopTexture	= 0;
			defaultTile.SideTexture	= 0;
			defaultTile.ItemType	= (char) 0;
			defaultTile.ItemID		= -1;

			// An empty 0x0 grid lets Resize and Save run before any map is loaded; Save then
			// writes a header of "0 0" followed by the three settings.
			basicMap = new BasicTile [0, 0];	
			LastPathName = "";
		}


		public string LastPathName {
			get { return lastPathName; }
			set { lastPathName = value; }
		}

		public int CeilingHeight {
			get { return ceilingHeight; }
			set { ceilingHeight = value; }
		}

		public int WallTexID {
			get { return wallTexID; }
			set { wallTexID = value; }
		}

		public int CeilTexID {
			get { return ceilTexID; }
			set { ceilTexID = value; }
		}

		/// <summary>
		/// Returns the live array, so writes made through it change the map but raise no
		/// ViewChangedEvent.
		/// </summary>
		public BasicTile [,] BasicTileMap { 
			get { return basicMap; }
		}

		public void SetBasicTileMap(int xPos, int yPos, BasicTile theTile) {
			// An index outside the grid throws here, before listeners are notified.
			basicMap[xPos, yPos] = theTile;
			if (ViewChangedEvent != null)
				ViewChangedEvent(xPos, yPos, theTile);
		}

		public BasicTile DefaultTile {
			get { return defaultTile; }
			set { defaultTile = value; }
		}


		// To resize the map, add new default tiles or remove existing tiles as needed:
		public void Resize(int width, int length, int height) {
			int x, y;

			// Copy old tile map:
			BasicTile[,]	copyOfTileMap = new BasicTile[basicMap.GetLength(0), basicMap.GetLength(1)];
			// Deep copy of the old grid, taken before the field is replaced by the new array.
			for (x = 0; x < basicMap.GetLength(0); x++) {
				for (y = 0; y < basicMap.GetLength(1); y++) {
					copyOfTileMap[x, y] = new BasicTile();
					copyOfTileMap[x, y].Height		= basicMap[x, y].Height;
					copyOfTileMap[x, y].ItemID		= basicMap[x, y].ItemID;
					copyOfTileMap[x, y].ItemType	= basicMap[x, y].ItemType;
					copyOfTileMap[x, y].SideTexture = basicMap[x, y].SideTexture;
					copyOfTileMap[x, y].TopTexture	= basicMap[x, y].TopTexture;
				}
			}

			// The new ceiling is set first so the clamp below uses it.
			CeilingHeight = height;

			// Create new tile map and copy old map into it:
			basicMap = new BasicTile[width, length];

			// Loops over the larger extent of the old and new grids, but only cells inside the new
			// bounds are written. For example, going from 4x4 to 6x3 keeps old cells where x < 4
			// and y < 3, gives x = 4 and 5 default tiles, and drops row y = 3.
			for (x = 0; x < basicMap.GetLength(0) || x < copyOfTileMap.GetLength(0); x++) {
				for (y = 0; y < basicMap.GetLength(1) || y < copyOfTileMap.GetLength(1); y++) {
					if (x < basicMap.GetLength(0) && y < basicMap.GetLength(1)) {
						if (x >= copyOfTileMap.GetLength(0) || y >= copyOfTileMap.GetLength(1)) {
							basicMap[x, y] = new BasicTile();
							basicMap[x, y].Height       = defaultTile.Height;
							basicMap[x, y].TopTexture   = defaultTile.TopTexture;
							basicMap[x, y].SideTexture  = defaultTile.SideTexture;
							basicMap[x, y].ItemType     = defaultTile.ItemType;
							basicMap[x, y].ItemID       = defaultTile.ItemID;
						}
						else {
							basicMap[x, y] = new BasicTile();
							basicMap[x, y].Height       = copyOfTileMap[x, y].Height;
							basicMap[x, y].ItemID       = copyOfTileMap[x, y].ItemID;
							basicMap[x, y].ItemType     = copyOfTileMap[x, y].ItemType;
							basicMap[x, y].SideTexture  = copyOfTileMap[x, y].SideTexture;
							basicMap[x, y].TopTexture   = copyOfTileMap[x, y].TopTexture;
						}

						// Applies to copied and default tiles alike: with a ceiling of 10, a tile
						// of height 12 becomes 10.
						if (basicMap[x, y].Height > CeilingHeight)
							basicMap[x, y].Height = CeilingHeight;
					}
				}
			}
		}  // Resize(...)


		// Load and Save require the full file path name:
		public virtual void Load(string filepath) {
			int nWidth, nLength, counter1, counter2, counter3;
			string szTempString;
			string[] szParsedString;
			char[] parseChar = {' '};

			if (File.Exists(filepath) == false) {
				throw new Exception("File " + filepath + " Does Not Exist!");
			}

			// The reader is closed however the load ends. A file that fails to parse leaves the map
			// as it was before the load.
			StreamReader fp = new StreamReader(filepath);
			// Snapshot used by the catch block to undo a partial load.
			BasicTile[,] previousMap = basicMap;
			int previousCeilingHeight = ceilingHeight, previousWallTexID = wallTexID, previousCeilTexID = ceilTexID;
			try {

			// First line holds general map info: width, length and 
			// optional wall height and texture ids...
			szTempString	= fp.ReadLine();
			szParsedString	= szTempString.Split(parseChar);

			nWidth	= Convert.ToInt16(szParsedString[0]);
			nLength	= Convert.ToInt16(szParsedString[1]);

			if (szParsedString.Length > 2)
				ceilingHeight	= Convert.ToInt16(szParsedString[2]);

			if (szParsedString.Length > 3)
				wallTexID		= Convert.ToInt16(szParsedString[3]);

			if (szParsedString.Length > 4)
				ceilTexID		= Convert.ToInt16(szParsedString[4]);

			// Every cell gets a fresh tile, so a tile line without item fields leaves ItemType at
			// char 0.
			basicMap = new BasicTile[nWidth, nLength];

			for (counter1 = 0; counter1 < nWidth; counter1++) {
				for (counter2 = 0; counter2 < nLength; counter2++)
					basicMap[counter1, counter2] = new BasicTile();
			}

			// Reads y in the outer loop and x in the inner loop, matching the order Save writes.
			for (counter1 = 0; counter1 < nLength; counter1++) {
				for (counter3 = 0; counter3 < nWidth; counter3++) {
					// Skips any number of lines starting with '#'. An empty line or the end of the
					// file throws here, which rolls the load back.
					while ((szTempString = fp.ReadLine())[0] == '#') {
						continue;
					}

					szParsedString			= szTempString.Split(parseChar);
					basicMap[counter3, counter1].Height			= Convert.ToInt32(szParsedString[0]);
					basicMap[counter3, counter1].TopTexture		= Convert.ToInt32(szParsedString[1]);
					basicMap[counter3, counter1].SideTexture	= Convert.ToInt32(szParsedString[2]);
					basicMap[counter3, counter1].ItemID			= -1;	// no item

					if (szParsedString.Length > 3) {
						// Convert.ToChar requires a one-character string. A type with no id field
						// gives ItemID 0.
						basicMap[counter3, counter1].ItemType	= Convert.ToChar(szParsedString[3]);
						basicMap[counter3, counter1].ItemID		= 0;
					}

					if (szParsedString.Length > 4)
						basicMap[counter3, counter1].ItemID		= Convert.ToInt32(szParsedString[4]);
				}
			}

			}
			catch {
				basicMap		= previousMap;
				ceilingHeight	= previousCeilingHeight;
				wallTexID		= previousWallTexID;
				ceilTexID		= previousCeilTexID;
				throw;
			}
			finally {
				fp.Close();
			}
		}  // Load(...)


		// Used when there is not a current map:
		public void LoadSimpleMap() {
			int counter1, counter2;

			// Builds a flat 8x8 grid with a ceiling of 10. Tiles take the same values as the
			// constructor's default tile, but they are set directly rather than copied from
			// DefaultTile.
			ceilingHeight	= 10;
			wallTexID		= 0;
			ceilTexID		= 0;

			int nWidth	= 8;
			int nLength = 8;

			basicMap = new BasicTile[nWidth, nLength];
			for (counter1 = 0; counter1 < nWidth; counter1++) {
				for (counter2 = 0; counter2 < nLength; counter2++) {
					basicMap[counter1, counter2] = new BasicTile();
				}
			}

			for (counter2 = 0; counter2 < nLength; counter2++) {
				for (counter1 = 0; counter1 < nWidth; counter1++) {
					basicMap[counter1, counter2].Height			= 0;
					basicMap[counter1, counter2].TopTexture		= 0;
					basicMap[counter1, counter2].SideTexture	= 0;
					basicMap[counter1, counter2].ItemType		= (char)0;
					basicMap[counter1, counter2].ItemID			= -1;
				}
			}
		}  // LoadSimpleMap(...)


		public virtual void Save(string filepath) {
			// StreamWriter replaces any existing file at this path.
			StreamWriter fp = new StreamWriter(filepath);

			int x, y;

			// Writes all five header fields, so Load restores the ceiling and texture ids as well
			// as the size.
			fp.WriteLine(basicMap.GetLength(0).ToString() + " " + basicMap.GetLength(1) + " " + 
						 ceilingHeight.ToString() + " " + wallTexID.ToString() + " " + ceilTexID.ToString()
						 );
			for (y = 0; y < basicMap.GetLength(1); y++) {
				// These row markers are the '#' lines that Load skips.
				fp.WriteLine("# Row " + y.ToString());

				for (x = 0; x < basicMap.GetLength(0); x++) {
					fp.Write(
						basicMap[x, y].Height.ToString() + " " + 
						basicMap[x, y].TopTexture.ToString() + " " + 
						basicMap[x, y].SideTexture.ToString()
						);
					// A tile without an item writes only three fields, which Load reads back as
					// ItemID -1.
					if (basicMap[x, y].ItemID != -1) {							// if tile has an item
						fp.Write(" " + basicMap[x, y].ItemType.ToString());
						fp.Write(" " + basicMap[x, y].ItemID.ToString());
					}

					fp.WriteLine();
				}
			}

			fp.Close();
		}  // Save(...)
	}  // class TileMap


}  // namespace TileMapClasses
