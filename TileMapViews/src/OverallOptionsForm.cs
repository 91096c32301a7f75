/*
 * Edits a tile map held by a TileMapControlView: its ceiling height, width, length, wall and
 * ceiling textures, and its default tile through an embedded BasicTileModifier. The constructor
 * fills every input from the map and shows the texture previews. Apply writes the default tile,
 * then the textures, then resizes the map and calls the view's LoadForm. OK applies and then hides
 * the form, and Cancel only hides it. While the form is open, the ceiling height input caps the
 * default tile's height input.
 */
namespace TileMapViews
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using TileMapClasses;

	/// <summary>
	/// Dialog for editing the overall tile map options and the default tile.
	/// </summary>
	public class OverallOptionsForm : System.Windows.Forms.Form
	{
		#region Data Members
		protected System.Windows.Forms.Label lb_WallTexID;
		protected System.Windows.Forms.Label lb_CeilingTexID;
		protected System.Windows.Forms.NumericUpDown nud_WallTexID;
		protected System.Windows.Forms.NumericUpDown nud_CeilingTexID;
		/// <summary>
		/// The view whose TheTileMap every input is read from and written back to.
		/// </summary>
		protected TileMapControlView tmcv;
		protected System.Windows.Forms.PictureBox pb_CeilingTex;
		protected System.Windows.Forms.PictureBox pb_WallTex;
		protected System.Windows.Forms.GroupBox gb_Textures;
		protected System.Windows.Forms.GroupBox gb_Resize;
		protected System.Windows.Forms.Label lb_CeilingHeight;
		protected System.Windows.Forms.NumericUpDown nud_CeilingHeight;
		protected System.Windows.Forms.NumericUpDown nud_Width;
		protected System.Windows.Forms.Label lb_Width;
		protected System.Windows.Forms.NumericUpDown nud_Length;
		protected System.Windows.Forms.Label lb_Length;
		protected System.Windows.Forms.Button bt_Cancel;
		protected System.Windows.Forms.Label lb_warning;
		/// <summary>
		/// Built here, not by the designer. It shares the view's resource managers, so texture IDs
		/// resolve to the same images.
		/// </summary>
		protected BasicTileModifier theBasicTileModifier;
		protected System.Windows.Forms.GroupBox gb_DefaultTile;
		protected System.Windows.Forms.Button bt_Apply;
		protected System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		public OverallOptionsForm(TileMapControlView tmcv)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.tmcv = tmcv;
			// The casts throw InvalidCastException unless the view's TheVisitorOptionsControl is a
			// BasicTileModifier.
			this.theBasicTileModifier =
				new BasicTileModifier(((BasicTileModifier)tmcv.TheVisitorOptionsControl).TheTileResourceManager, 
					((BasicTileModifier)tmcv.TheVisitorOptionsControl).TheItemResourceManager, 
					((BasicTileModifier)tmcv.TheVisitorOptionsControl).TheItemDescriptions);
			// Sets the cap from the designer's ceiling value before the map is loaded. The next
			// step raises it through nud_CeilingHeight_ValueChanged only if the map's ceiling
			// differs; a ceiling of 64, for example, lifts the cap to 64.
			this.theBasicTileModifier.Nud_Height.Maximum = this.nud_CeilingHeight.Value;
			this.gb_DefaultTile.Controls.AddRange(new System.Windows.Forms.Control[]{this.theBasicTileModifier});
			this.theBasicTileModifier.Location = new System.Drawing.Point(10, 20);

			// Each of these assignments throws ArgumentOutOfRangeException if the map value lies
			// outside its input's designer range, for example a width above 10000.
			this.nud_CeilingHeight.Value = tmcv.TheTileMap.CeilingHeight;
			this.nud_Width.Value = this.tmcv.TheTileMap.BasicTileMap.GetLength(0);
			this.nud_Length.Value = this.tmcv.TheTileMap.BasicTileMap.GetLength(1);
			this.nud_WallTexID.Value = this.tmcv.TheTileMap.WallTexID;
			this.nud_CeilingTexID.Value = this.tmcv.TheTileMap.CeilTexID;

			// The default tile editor starts from the map's default tile, so Apply keeps it unless
			// it is edited. The height goes in after the ceiling has set its maximum, and like the
			// map's cells it is clamped to that ceiling.
			this.theBasicTileModifier.Nud_TopTextID.Value = this.tmcv.TheTileMap.DefaultTile.TopTexture;
			this.theBasicTileModifier.Nud_SideTextID.Value = this.tmcv.TheTileMap.DefaultTile.SideTexture;
			this.theBasicTileModifier.Nud_Height.Value = Math.Min(this.tmcv.TheTileMap.DefaultTile.Height, this.theBasicTileModifier.Nud_Height.Maximum);
			// The item type is held as a one-character string, and Apply turns it back into a
			// char.
			this.theBasicTileModifier.ItemType = this.tmcv.TheTileMap.DefaultTile.ItemType.ToString();
			this.theBasicTileModifier.Nud_ItemID.Value = this.tmcv.TheTileMap.DefaultTile.ItemID;

			// ValueChanged fires only when a value actually changes, so a texture ID that stayed
			// at 0 would show no preview without these direct calls.
			this.nud_CeilingTexID_ValueChanged(null, null);
			this.nud_WallTexID_ValueChanged(null, null);

			this.pb_CeilingTex.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pb_WallTex.SizeMode =  PictureBoxSizeMode.StretchImage;
		}

		#endregion

		#region Destructors
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lb_CeilingHeight = new System.Windows.Forms.Label();
			this.lb_WallTexID = new System.Windows.Forms.Label();
			this.lb_CeilingTexID = new System.Windows.Forms.Label();
			this.nud_CeilingHeight = new System.Windows.Forms.NumericUpDown();
			this.nud_WallTexID = new System.Windows.Forms.NumericUpDown();
			this.nud_CeilingTexID = new System.Windows.Forms.NumericUpDown();
			this.pb_CeilingTex = new System.Windows.Forms.PictureBox();
			this.pb_WallTex = new System.Windows.Forms.PictureBox();
			this.gb_Textures = new System.Windows.Forms.GroupBox();
			this.gb_Resize = new System.Windows.Forms.GroupBox();
			this.nud_Length = new System.Windows.Forms.NumericUpDown();
			this.lb_Width = new System.Windows.Forms.Label();
			this.lb_Length = new System.Windows.Forms.Label();
			this.nud_Width = new System.Windows.Forms.NumericUpDown();
			this.bt_Apply = new System.Windows.Forms.Button();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.lb_warning = new System.Windows.Forms.Label();
			this.gb_DefaultTile = new System.Windows.Forms.GroupBox();
			this.bt_OK = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.nud_CeilingHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_WallTexID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_CeilingTexID)).BeginInit();
			this.gb_Textures.SuspendLayout();
			this.gb_Resize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nud_Length)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_Width)).BeginInit();
			this.SuspendLayout();
			// 
			// lb_CeilingHeight
			// 
			this.lb_CeilingHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_CeilingHeight.Location = new System.Drawing.Point(24, 32);
			this.lb_CeilingHeight.Name = "lb_CeilingHeight";
			this.lb_CeilingHeight.Size = new System.Drawing.Size(104, 23);
			this.lb_CeilingHeight.TabIndex = 0;
			this.lb_CeilingHeight.Text = "Ceiling Height:";
			// 
			// lb_WallTexID
			// 
			this.lb_WallTexID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_WallTexID.Location = new System.Drawing.Point(16, 24);
			this.lb_WallTexID.Name = "lb_WallTexID";
			this.lb_WallTexID.Size = new System.Drawing.Size(112, 23);
			this.lb_WallTexID.TabIndex = 2;
			this.lb_WallTexID.Text = "Wall Texture:";
			// 
			// lb_CeilingTexID
			// 
			this.lb_CeilingTexID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_CeilingTexID.Location = new System.Drawing.Point(16, 112);
			this.lb_CeilingTexID.Name = "lb_CeilingTexID";
			this.lb_CeilingTexID.Size = new System.Drawing.Size(112, 23);
			this.lb_CeilingTexID.TabIndex = 3;
			this.lb_CeilingTexID.Text = "Ceiling Texture:";
			// 
			// nud_CeilingHeight
			// 
			this.nud_CeilingHeight.Location = new System.Drawing.Point(136, 32);
			this.nud_CeilingHeight.Maximum = new System.Decimal(new int[] {
																			  10000,
																			  0,
																			  0,
																			  0});
			this.nud_CeilingHeight.Name = "nud_CeilingHeight";
			this.nud_CeilingHeight.Size = new System.Drawing.Size(80, 20);
			this.nud_CeilingHeight.TabIndex = 4;
			this.nud_CeilingHeight.ValueChanged += new System.EventHandler(this.nud_CeilingHeight_ValueChanged);
			// 
			// nud_WallTexID
			// 
			this.nud_WallTexID.Location = new System.Drawing.Point(24, 64);
			this.nud_WallTexID.Maximum = new System.Decimal(new int[] {
																		  32000,
																		  0,
																		  0,
																		  0});
			this.nud_WallTexID.Name = "nud_WallTexID";
			this.nud_WallTexID.Size = new System.Drawing.Size(80, 20);
			this.nud_WallTexID.TabIndex = 5;
			this.nud_WallTexID.ValueChanged += new System.EventHandler(this.nud_WallTexID_ValueChanged);
			// 
			// nud_CeilingTexID
			// 
			this.nud_CeilingTexID.Location = new System.Drawing.Point(24, 144);
			this.nud_CeilingTexID.Maximum = new System.Decimal(new int[] {
																			 32000,
																			 0,
																			 0,
																			 0});
			this.nud_CeilingTexID.Name = "nud_CeilingTexID";
			this.nud_CeilingTexID.Size = new System.Drawing.Size(80, 20);
			this.nud_CeilingTexID.TabIndex = 6;
			this.nud_CeilingTexID.ValueChanged += new System.EventHandler(this.nud_CeilingTexID_ValueChanged);
			// 
			// pb_CeilingTex
			// 
			this.pb_CeilingTex.Location = new System.Drawing.Point(144, 112);
			this.pb_CeilingTex.Name = "pb_CeilingTex";
			this.pb_CeilingTex.Size = new System.Drawing.Size(64, 64);
			this.pb_CeilingTex.TabIndex = 13;
			this.pb_CeilingTex.TabStop = false;
			// 
			// pb_WallTex
			// 
			this.pb_WallTex.Location = new System.Drawing.Point(144, 24);
			this.pb_WallTex.Name = "pb_WallTex";
			this.pb_WallTex.Size = new System.Drawing.Size(64, 64);
			this.pb_WallTex.TabIndex = 14;
			this.pb_WallTex.TabStop = false;
			// 
			// gb_Textures
			// 
			this.gb_Textures.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.lb_CeilingTexID,
																					  this.lb_WallTexID,
																					  this.pb_WallTex,
																					  this.nud_CeilingTexID,
																					  this.nud_WallTexID,
																					  this.pb_CeilingTex});
			this.gb_Textures.Location = new System.Drawing.Point(16, 40);
			this.gb_Textures.Name = "gb_Textures";
			this.gb_Textures.Size = new System.Drawing.Size(232, 192);
			this.gb_Textures.TabIndex = 15;
			this.gb_Textures.TabStop = false;
			this.gb_Textures.Text = "Map Textures";
			// 
			// gb_Resize
			// 
			this.gb_Resize.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.nud_CeilingHeight,
																				   this.nud_Length,
																				   this.lb_CeilingHeight,
																				   this.lb_Width,
																				   this.lb_Length,
																				   this.nud_Width});
			this.gb_Resize.Location = new System.Drawing.Point(16, 256);
			this.gb_Resize.Name = "gb_Resize";
			this.gb_Resize.Size = new System.Drawing.Size(232, 192);
			this.gb_Resize.TabIndex = 16;
			this.gb_Resize.TabStop = false;
			this.gb_Resize.Text = "Map Resize Dimensions";
			// 
			// nud_Length
			// 
			this.nud_Length.Location = new System.Drawing.Point(136, 144);
			this.nud_Length.Maximum = new System.Decimal(new int[] {
																	   10000,
																	   0,
																	   0,
																	   0});
			this.nud_Length.Name = "nud_Length";
			this.nud_Length.Size = new System.Drawing.Size(80, 20);
			this.nud_Length.TabIndex = 20;
			// 
			// lb_Width
			// 
			this.lb_Width.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_Width.Location = new System.Drawing.Point(24, 88);
			this.lb_Width.Name = "lb_Width";
			this.lb_Width.Size = new System.Drawing.Size(88, 23);
			this.lb_Width.TabIndex = 17;
			this.lb_Width.Text = "Map Width:";
			// 
			// lb_Length
			// 
			this.lb_Length.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_Length.Location = new System.Drawing.Point(24, 144);
			this.lb_Length.Name = "lb_Length";
			this.lb_Length.Size = new System.Drawing.Size(88, 23);
			this.lb_Length.TabIndex = 19;
			this.lb_Length.Text = "Map Length:";
			// 
			// nud_Width
			// 
			this.nud_Width.Location = new System.Drawing.Point(136, 88);
			this.nud_Width.Maximum = new System.Decimal(new int[] {
																	  10000,
																	  0,
																	  0,
																	  0});
			this.nud_Width.Name = "nud_Width";
			this.nud_Width.Size = new System.Drawing.Size(80, 20);
			this.nud_Width.TabIndex = 18;
			// 
			// bt_Apply
			// 
			this.bt_Apply.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bt_Apply.Location = new System.Drawing.Point(216, 560);
			this.bt_Apply.Name = "bt_Apply";
			this.bt_Apply.Size = new System.Drawing.Size(80, 32);
			this.bt_Apply.TabIndex = 25;
			this.bt_Apply.TabStop = false;
			this.bt_Apply.Text = "Apply";
			this.toolTip1.SetToolTip(this.bt_Apply, "Press Enter to apply changes");
			this.bt_Apply.Click += new System.EventHandler(this.bt_Apply_Click);
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bt_Cancel.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bt_Cancel.Location = new System.Drawing.Point(104, 560);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(80, 32);
			this.bt_Cancel.TabIndex = 24;
			this.bt_Cancel.TabStop = false;
			this.bt_Cancel.Text = "Cancel";
			this.toolTip1.SetToolTip(this.bt_Cancel, "Press Esc to exit");
			this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
			// 
			// lb_warning
			// 
			this.lb_warning.Location = new System.Drawing.Point(136, 608);
			this.lb_warning.Name = "lb_warning";
			this.lb_warning.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lb_warning.Size = new System.Drawing.Size(256, 16);
			this.lb_warning.TabIndex = 26;
			this.lb_warning.Text = "Reducing the size of a dimension causes clipping";
			// 
			// gb_DefaultTile
			// 
			this.gb_DefaultTile.Location = new System.Drawing.Point(264, 16);
			this.gb_DefaultTile.Name = "gb_DefaultTile";
			this.gb_DefaultTile.Size = new System.Drawing.Size(224, 512);
			this.gb_DefaultTile.TabIndex = 28;
			this.gb_DefaultTile.TabStop = false;
			this.gb_DefaultTile.Text = "Default Tile";
			// 
			// bt_OK
			// 
			this.bt_OK.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bt_OK.Location = new System.Drawing.Point(328, 560);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(80, 32);
			this.bt_OK.TabIndex = 29;
			this.bt_OK.TabStop = false;
			this.bt_OK.Text = "OK";
			this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
			// 
			// OverallOptionsForm
			// 
			this.AcceptButton = this.bt_Apply;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.bt_Cancel;
			this.ClientSize = new System.Drawing.Size(498, 672);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.gb_DefaultTile);
			this.Controls.Add(this.lb_warning);
			this.Controls.Add(this.bt_Apply);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.gb_Resize);
			this.Controls.Add(this.gb_Textures);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "OverallOptionsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edit/Resize Overall TileMap Options";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.nud_CeilingHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_WallTexID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_CeilingTexID)).EndInit();
			this.gb_Textures.ResumeLayout(false);
			this.gb_Resize.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nud_Length)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_Width)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Methods
		protected void nud_WallTexID_ValueChanged(object sender, System.EventArgs e)
		{
			this.pb_WallTex.Image = this.theBasicTileModifier.TheTileResourceManager.GetImageResourceInt(
				Convert.ToInt32(nud_WallTexID.Value));
		}

		protected void nud_CeilingTexID_ValueChanged(object sender, System.EventArgs e)
		{
			this.pb_CeilingTex.Image = this.theBasicTileModifier.TheTileResourceManager.GetImageResourceInt(
				Convert.ToInt32(nud_CeilingTexID.Value));
		}

		protected void bt_Apply_Click(object sender, System.EventArgs e)
		{
			this.tmcv.TheTileMap.DefaultTile.TopTexture = Convert.ToInt32(this.theBasicTileModifier.Nud_TopTextID.Value);
			this.tmcv.TheTileMap.DefaultTile.SideTexture = Convert.ToInt32(this.theBasicTileModifier.Nud_SideTextID.Value);
			this.tmcv.TheTileMap.DefaultTile.Height = Convert.ToInt32(this.theBasicTileModifier.Nud_Height.Value);
			this.tmcv.TheTileMap.DefaultTile.ItemID = Convert.ToInt32(this.theBasicTileModifier.Nud_ItemID.Value);
            // Convert.ToChar throws FormatException unless ItemType is exactly one character.
            this.tmcv.TheTileMap.DefaultTile.ItemType = Convert.ToChar(this.theBasicTileModifier.ItemType);

			this.tmcv.TheTileMap.WallTexID = Convert.ToInt32(nud_WallTexID.Value);
			this.tmcv.TheTileMap.CeilTexID = Convert.ToInt32(nud_CeilingTexID.Value);            
			// Resize runs after the textures are written, and the new ceiling is passed with the
			// new dimensions.
			this.tmcv.TheTileMap.Resize(Convert.ToInt32(nud_Width.Value), Convert.ToInt32(nud_Length.Value), Convert.ToInt32(nud_CeilingHeight.Value));
			this.tmcv.LoadForm();
		}

		protected void bt_Cancel_Click(object sender, System.EventArgs e)
		{
			// Hiding leaves the form undisposed, so the same instance can be shown again.
			this.Hide();
		}

		protected void nud_CeilingHeight_ValueChanged(object sender, System.EventArgs e)
		{
			// Lowering the maximum also lowers a larger current value: a default height of 80
			// becomes 50 when the ceiling drops to 50.
			this.theBasicTileModifier.Nud_Height.Maximum = this.nud_CeilingHeight.Value;
		}

		protected void bt_OK_Click(object sender, System.EventArgs e)
		{
			// OK goes through the same Apply path, so both buttons write identical changes.
			bt_Apply_Click(sender, e);
			this.Hide();
		}
		#endregion
	}
}
