/*
 * Holds the values that painting writes into a map tile: top and side texture numbers, height,
 * item type letter and item ID, which ControlVisitorBasicTile.Touch reads through the public
 * properties. Each texture number box has a ValueChanged handler that fetches the preview from the
 * tile resource manager. The item combo box fetches its preview by letter from the item resource
 * manager. The file-based constructor builds both managers, reads the description lines, chains to
 * the main constructor and only then sets the top texture. SetHeight caps the height box at the
 * map's ceiling.
 */
namespace TileMapViews
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The paint panel: the values a click writes into a map tile, with previews of the chosen
	/// textures and item.
	/// </summary>
	public class BasicTileModifier : VisitorOptionsControl
	{
		#region Data Members
		/// <summary>
		/// Supplies texture previews here; ControlVisitorBasicTile and TextureSwapper also borrow
		/// it through TheTileResourceManager.
		/// </summary>
		protected TileResourceManager theTileResourceManager;
		protected TileResourceManager theItemResourceManager;
		// One line per item type, its letter first ("O Object").
		protected string[] theItemDescriptions;

		protected System.Windows.Forms.Label lb_TopTextID;
		protected System.Windows.Forms.Label lb_SideTextID;
		protected System.Windows.Forms.Label lb_Height;
		protected System.Windows.Forms.Label lb_ItemType;
		protected System.Windows.Forms.Label lb_ItemID;
		protected System.Windows.Forms.NumericUpDown nud_TopTextID;
		protected System.Windows.Forms.NumericUpDown nud_SideTextID;
		protected System.Windows.Forms.NumericUpDown nud_Height;
		protected System.Windows.Forms.NumericUpDown nud_ItemID;
		protected System.Windows.Forms.PictureBox pb_TopText;
		protected System.Windows.Forms.PictureBox pb_SideText;
		protected System.Windows.Forms.PictureBox pb_ItemType;
		protected System.Windows.Forms.ComboBox cb_ItemType;
		#endregion

		#region Constructors
		/// <summary>
		/// Takes Main's mapfolders.cfg values: item image folder, texture folder, image file
		/// extension, floor texture number and item descriptions file.
		/// </summary>
		public BasicTileModifier(string itemPath, string texturePath, string extension,
			string floorTexture, string itemDescriptionsPath)
			: this(new TileResourceManager(texturePath, extension),
				new TileResourceManager(itemPath, extension),
				File.ReadAllLines(itemDescriptionsPath))
		{
			// This runs after the chained constructor, so the managers already exist when
			// ValueChanged fires. Convert.ToDecimal throws FormatException on text that is not a
			// number, and NumericUpDown rejects values outside 0 to 32000.
			this.nud_TopTextID.Value = Convert.ToDecimal(floorTexture);
		}

		public BasicTileModifier(TileResourceManager tiles, TileResourceManager items, string[] itemDescriptions)
		{
			// This must come first, because every control field is null until it runs.
			InitializeComponent();

			this.theTileResourceManager = tiles;
			this.theItemResourceManager = items;
			this.theItemDescriptions = itemDescriptions;

			// The managers are assigned above this, because selecting index 0 raises
			// SelectedIndexChanged, which loads the item preview.
			this.cb_ItemType.Items.AddRange(itemDescriptions);
			// With an empty descriptions file nothing is selected, and ItemType gives the
			// character 0.
			if (this.cb_ItemType.Items.Count > 0)
				this.cb_ItemType.SelectedIndex = 0;

			// Value starts unchanged, so the texture previews are loaded here.
			this.nud_TopTextID_ValueChanged(null, null);
			this.nud_SideTextID_ValueChanged(null, null);
		}
		#endregion

		#region Properties
		public TileResourceManager TheTileResourceManager
		{
			get { return this.theTileResourceManager; }
		}

		public TileResourceManager TheItemResourceManager
		{
			get { return this.theItemResourceManager; }
		}

		public string[] TheItemDescriptions
		{
			get { return this.theItemDescriptions; }
		}

		public NumericUpDown Nud_TopTextID
		{
			get { return this.nud_TopTextID; }
		}

		public NumericUpDown Nud_SideTextID
		{
			get { return this.nud_SideTextID; }
		}

		public NumericUpDown Nud_Height
		{
			get { return this.nud_Height; }
		}

		public NumericUpDown Nud_ItemID
		{
			get { return this.nud_ItemID; }
		}

		/// <summary>
		/// The letter of the chosen item description; with none chosen, the no-item character 0.
		/// Setting a letter that no description starts with chooses none.
		/// </summary>
		public string ItemType
		{
			get
			{
				if (this.cb_ItemType.SelectedIndex < 0)
					return ((char)0).ToString();
				return ((string)this.cb_ItemType.SelectedItem).Substring(0, 1);
			}
			set
			{
				// Clearing the selection first means an unmatched letter leaves nothing chosen. If
				// two lines start with the same letter, the later one wins. Each assignment raises
				// SelectedIndexChanged, which reloads the preview.
				this.cb_ItemType.SelectedIndex = -1;
				for (int i = 0; i < this.cb_ItemType.Items.Count; i++)
					if (((string)this.cb_ItemType.Items[i]).Substring(0, 1) == value)
						this.cb_ItemType.SelectedIndex = i;
			}
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lb_TopTextID = new System.Windows.Forms.Label();
			this.lb_SideTextID = new System.Windows.Forms.Label();
			this.lb_Height = new System.Windows.Forms.Label();
			this.lb_ItemType = new System.Windows.Forms.Label();
			this.lb_ItemID = new System.Windows.Forms.Label();
			this.nud_TopTextID = new System.Windows.Forms.NumericUpDown();
			this.nud_SideTextID = new System.Windows.Forms.NumericUpDown();
			this.nud_Height = new System.Windows.Forms.NumericUpDown();
			this.nud_ItemID = new System.Windows.Forms.NumericUpDown();
			this.pb_TopText = new System.Windows.Forms.PictureBox();
			this.pb_SideText = new System.Windows.Forms.PictureBox();
			this.pb_ItemType = new System.Windows.Forms.PictureBox();
			this.cb_ItemType = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.nud_TopTextID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_SideTextID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_Height)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_ItemID)).BeginInit();
			this.SuspendLayout();
			// 
			// lb_TopTextID
			// 
			this.lb_TopTextID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_TopTextID.Location = new System.Drawing.Point(8, 8);
			this.lb_TopTextID.Name = "lb_TopTextID";
			this.lb_TopTextID.Size = new System.Drawing.Size(112, 23);
			this.lb_TopTextID.TabIndex = 0;
			this.lb_TopTextID.Text = "Top Texture:";
			// 
			// nud_TopTextID
			// 
			this.nud_TopTextID.Location = new System.Drawing.Point(8, 40);
			this.nud_TopTextID.Maximum = new System.Decimal(new int[] {32000, 0, 0, 0});
			this.nud_TopTextID.Name = "nud_TopTextID";
			this.nud_TopTextID.Size = new System.Drawing.Size(80, 20);
			this.nud_TopTextID.TabIndex = 1;
			this.nud_TopTextID.ValueChanged += new System.EventHandler(this.nud_TopTextID_ValueChanged);
			// 
			// pb_TopText
			// 
			this.pb_TopText.Location = new System.Drawing.Point(128, 8);
			this.pb_TopText.Name = "pb_TopText";
			this.pb_TopText.Size = new System.Drawing.Size(64, 64);
			this.pb_TopText.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_TopText.TabStop = false;
			// 
			// lb_SideTextID
			// 
			this.lb_SideTextID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_SideTextID.Location = new System.Drawing.Point(8, 88);
			this.lb_SideTextID.Name = "lb_SideTextID";
			this.lb_SideTextID.Size = new System.Drawing.Size(112, 23);
			this.lb_SideTextID.TabIndex = 2;
			this.lb_SideTextID.Text = "Side Texture:";
			// 
			// nud_SideTextID
			// 
			this.nud_SideTextID.Location = new System.Drawing.Point(8, 120);
			this.nud_SideTextID.Maximum = new System.Decimal(new int[] {32000, 0, 0, 0});
			this.nud_SideTextID.Name = "nud_SideTextID";
			this.nud_SideTextID.Size = new System.Drawing.Size(80, 20);
			this.nud_SideTextID.TabIndex = 3;
			this.nud_SideTextID.ValueChanged += new System.EventHandler(this.nud_SideTextID_ValueChanged);
			// 
			// pb_SideText
			// 
			this.pb_SideText.Location = new System.Drawing.Point(128, 88);
			this.pb_SideText.Name = "pb_SideText";
			this.pb_SideText.Size = new System.Drawing.Size(64, 64);
			this.pb_SideText.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_SideText.TabStop = false;
			// 
			// lb_Height
			// 
			this.lb_Height.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_Height.Location = new System.Drawing.Point(8, 168);
			this.lb_Height.Name = "lb_Height";
			this.lb_Height.Size = new System.Drawing.Size(112, 23);
			this.lb_Height.TabIndex = 4;
			this.lb_Height.Text = "Height:";
			// 
			// nud_Height
			// 
			this.nud_Height.Location = new System.Drawing.Point(8, 192);
			this.nud_Height.Name = "nud_Height";
			this.nud_Height.Size = new System.Drawing.Size(80, 20);
			this.nud_Height.TabIndex = 5;
			// 
			// lb_ItemType
			// 
			this.lb_ItemType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_ItemType.Location = new System.Drawing.Point(8, 232);
			this.lb_ItemType.Name = "lb_ItemType";
			this.lb_ItemType.Size = new System.Drawing.Size(112, 23);
			this.lb_ItemType.TabIndex = 6;
			this.lb_ItemType.Text = "Item Type:";
			// 
			// cb_ItemType
			// 
			this.cb_ItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_ItemType.Location = new System.Drawing.Point(8, 256);
			this.cb_ItemType.Name = "cb_ItemType";
			this.cb_ItemType.Size = new System.Drawing.Size(184, 21);
			this.cb_ItemType.TabIndex = 7;
			this.cb_ItemType.SelectedIndexChanged += new System.EventHandler(this.cb_ItemType_SelectedIndexChanged);
			// 
			// lb_ItemID
			// 
			this.lb_ItemID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_ItemID.Location = new System.Drawing.Point(8, 296);
			this.lb_ItemID.Name = "lb_ItemID";
			this.lb_ItemID.Size = new System.Drawing.Size(112, 23);
			this.lb_ItemID.TabIndex = 8;
			this.lb_ItemID.Text = "Item ID:";
			// 
			// nud_ItemID
			// 
			this.nud_ItemID.Location = new System.Drawing.Point(8, 328);
			this.nud_ItemID.Maximum = new System.Decimal(new int[] {32000, 0, 0, 0});
			this.nud_ItemID.Minimum = new System.Decimal(new int[] {1, 0, 0, -2147483648});
			this.nud_ItemID.Name = "nud_ItemID";
			this.nud_ItemID.Size = new System.Drawing.Size(80, 20);
			this.nud_ItemID.TabIndex = 9;
			this.nud_ItemID.Value = new System.Decimal(new int[] {1, 0, 0, -2147483648});
			// 
			// pb_ItemType
			// 
			this.pb_ItemType.Location = new System.Drawing.Point(128, 288);
			this.pb_ItemType.Name = "pb_ItemType";
			this.pb_ItemType.Size = new System.Drawing.Size(64, 64);
			this.pb_ItemType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_ItemType.TabStop = false;
			// 
			// BasicTileModifier
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lb_TopTextID,
																		  this.nud_TopTextID,
																		  this.pb_TopText,
																		  this.lb_SideTextID,
																		  this.nud_SideTextID,
																		  this.pb_SideText,
																		  this.lb_Height,
																		  this.nud_Height,
																		  this.lb_ItemType,
																		  this.cb_ItemType,
																		  this.lb_ItemID,
																		  this.nud_ItemID,
																		  this.pb_ItemType});
			this.Name = "BasicTileModifier";
			this.Size = new System.Drawing.Size(200, 360);
			((System.ComponentModel.ISupportInitialize)(this.nud_TopTextID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_SideTextID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_Height)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_ItemID)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Methods
		/// <summary>
		/// NumericUpDown clamps a Value above the new Maximum down to it; for example, a height of
		/// 8 becomes 4 when the ceiling is 4.
		/// </summary>
		public override void SetHeight(int height)
		{
			this.nud_Height.Maximum = height;
		}

		protected void nud_TopTextID_ValueChanged(object sender, System.EventArgs e)
		{
			// The box has no decimal places and stays within 0 to 32000, so the conversion to int
			// is exact.
			this.pb_TopText.Image = this.theTileResourceManager.GetImageResourceInt(
				Convert.ToInt32(nud_TopTextID.Value));
		}

		protected void nud_SideTextID_ValueChanged(object sender, System.EventArgs e)
		{
			this.pb_SideText.Image = this.theTileResourceManager.GetImageResourceInt(
				Convert.ToInt32(nud_SideTextID.Value));
		}

		protected void cb_ItemType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// When nothing is selected, this asks for the image of the character 0.
			this.pb_ItemType.Image = this.theItemResourceManager.GetImageResourceChar(
				Convert.ToChar(this.ItemType));
		}
		#endregion
	}
}
