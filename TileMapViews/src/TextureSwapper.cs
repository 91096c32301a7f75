/*
 * Swaps two texture numbers across every tile of a TileMapControlView's map, on tops and sides.
 * The previews borrow the tile resource manager from the view's options control, which must be a
 * BasicTileModifier. Apply, also bound to Enter as AcceptButton, rewrites the tiles in place and
 * has the view reload. OK applies and then hides the dialog; Cancel and Esc only hide it. Because
 * the form is hidden rather than closed, the same form object can be shown again.
 */
namespace TileMapViews
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using TileMapClasses;

	/// <summary>
	/// Dialog for swapping two textures across the entire map, on tops and sides alike.
	/// </summary>
	public class TextureSwapper : System.Windows.Forms.Form
	{
		#region Data Members
		protected TileMapControlView tmcv;
		protected System.Windows.Forms.GroupBox gb_Textures;
		protected System.Windows.Forms.Label lb_FirstTexID;
		protected System.Windows.Forms.Label lb_SecondTexID;
		protected System.Windows.Forms.NumericUpDown nud_FirstTexID;
		protected System.Windows.Forms.NumericUpDown nud_SecondTexID;
		protected System.Windows.Forms.PictureBox pb_FirstTex;
		protected System.Windows.Forms.PictureBox pb_SecondTex;
		protected System.Windows.Forms.Button bt_Cancel;
		protected System.Windows.Forms.Button bt_Apply;
		protected System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		public TextureSwapper(TileMapControlView tmcv)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must be set before the preview calls below, because they reach the resource
			// manager through this view.
			this.tmcv = tmcv;

			// Setting Value raises ValueChanged only on a change, so both previews are loaded
			// explicitly here.
			this.nud_FirstTexID_ValueChanged(null, null);
			this.nud_SecondTexID_ValueChanged(null, null);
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
			this.gb_Textures = new System.Windows.Forms.GroupBox();
			this.lb_FirstTexID = new System.Windows.Forms.Label();
			this.lb_SecondTexID = new System.Windows.Forms.Label();
			this.nud_FirstTexID = new System.Windows.Forms.NumericUpDown();
			this.nud_SecondTexID = new System.Windows.Forms.NumericUpDown();
			this.pb_FirstTex = new System.Windows.Forms.PictureBox();
			this.pb_SecondTex = new System.Windows.Forms.PictureBox();
			this.bt_Apply = new System.Windows.Forms.Button();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.nud_FirstTexID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_SecondTexID)).BeginInit();
			this.gb_Textures.SuspendLayout();
			this.SuspendLayout();
			// 
			// lb_FirstTexID
			// 
			this.lb_FirstTexID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_FirstTexID.Location = new System.Drawing.Point(16, 24);
			this.lb_FirstTexID.Name = "lb_FirstTexID";
			this.lb_FirstTexID.Size = new System.Drawing.Size(112, 23);
			this.lb_FirstTexID.TabIndex = 0;
			this.lb_FirstTexID.Text = "Swap Texture:";
			// 
			// nud_FirstTexID
			// 
			this.nud_FirstTexID.Location = new System.Drawing.Point(24, 64);
			this.nud_FirstTexID.Maximum = new System.Decimal(new int[] {32000, 0, 0, 0});
			this.nud_FirstTexID.Name = "nud_FirstTexID";
			this.nud_FirstTexID.Size = new System.Drawing.Size(80, 20);
			this.nud_FirstTexID.TabIndex = 1;
			this.nud_FirstTexID.ValueChanged += new System.EventHandler(this.nud_FirstTexID_ValueChanged);
			// 
			// pb_FirstTex
			// 
			this.pb_FirstTex.Location = new System.Drawing.Point(144, 24);
			this.pb_FirstTex.Name = "pb_FirstTex";
			this.pb_FirstTex.Size = new System.Drawing.Size(64, 64);
			this.pb_FirstTex.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_FirstTex.TabStop = false;
			// 
			// lb_SecondTexID
			// 
			this.lb_SecondTexID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_SecondTexID.Location = new System.Drawing.Point(16, 112);
			this.lb_SecondTexID.Name = "lb_SecondTexID";
			this.lb_SecondTexID.Size = new System.Drawing.Size(112, 23);
			this.lb_SecondTexID.TabIndex = 2;
			this.lb_SecondTexID.Text = "With Texture:";
			// 
			// nud_SecondTexID
			// 
			this.nud_SecondTexID.Location = new System.Drawing.Point(24, 144);
			this.nud_SecondTexID.Maximum = new System.Decimal(new int[] {32000, 0, 0, 0});
			this.nud_SecondTexID.Name = "nud_SecondTexID";
			this.nud_SecondTexID.Size = new System.Drawing.Size(80, 20);
			this.nud_SecondTexID.TabIndex = 3;
			this.nud_SecondTexID.ValueChanged += new System.EventHandler(this.nud_SecondTexID_ValueChanged);
			// 
			// pb_SecondTex
			// 
			this.pb_SecondTex.Location = new System.Drawing.Point(144, 112);
			this.pb_SecondTex.Name = "pb_SecondTex";
			this.pb_SecondTex.Size = new System.Drawing.Size(64, 64);
			this.pb_SecondTex.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pb_SecondTex.TabStop = false;
			// 
			// gb_Textures
			// 
			this.gb_Textures.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.lb_FirstTexID,
																					  this.nud_FirstTexID,
																					  this.pb_FirstTex,
																					  this.lb_SecondTexID,
																					  this.nud_SecondTexID,
																					  this.pb_SecondTex});
			this.gb_Textures.Location = new System.Drawing.Point(16, 16);
			this.gb_Textures.Name = "gb_Textures";
			this.gb_Textures.Size = new System.Drawing.Size(232, 192);
			this.gb_Textures.TabIndex = 4;
			this.gb_Textures.TabStop = false;
			this.gb_Textures.Text = "Textures to Swap";
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bt_Cancel.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bt_Cancel.Location = new System.Drawing.Point(8, 224);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(80, 32);
			this.bt_Cancel.TabIndex = 5;
			this.bt_Cancel.TabStop = false;
			this.bt_Cancel.Text = "Cancel";
			this.toolTip1.SetToolTip(this.bt_Cancel, "Press Esc to exit");
			this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
			// 
			// bt_Apply
			// 
			this.bt_Apply.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bt_Apply.Location = new System.Drawing.Point(92, 224);
			this.bt_Apply.Name = "bt_Apply";
			this.bt_Apply.Size = new System.Drawing.Size(80, 32);
			this.bt_Apply.TabIndex = 6;
			this.bt_Apply.TabStop = false;
			this.bt_Apply.Text = "Apply";
			this.toolTip1.SetToolTip(this.bt_Apply, "Press Enter to apply changes");
			this.bt_Apply.Click += new System.EventHandler(this.bt_Apply_Click);
			// 
			// bt_OK
			// 
			this.bt_OK.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bt_OK.Location = new System.Drawing.Point(176, 224);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(80, 32);
			this.bt_OK.TabIndex = 7;
			this.bt_OK.TabStop = false;
			this.bt_OK.Text = "OK";
			this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
			// 
			// TextureSwapper
			// 
			this.AcceptButton = this.bt_Apply;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.bt_Cancel;
			this.ClientSize = new System.Drawing.Size(264, 272);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.bt_Apply);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.gb_Textures);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TextureSwapper";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Swap Textures in Entire Map";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.nud_FirstTexID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_SecondTexID)).EndInit();
			this.gb_Textures.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Methods
		protected void nud_FirstTexID_ValueChanged(object sender, System.EventArgs e)
		{
			// The cast throws InvalidCastException if the view's options control is not a
			// BasicTileModifier.
			this.pb_FirstTex.Image = ((BasicTileModifier)this.tmcv.TheVisitorOptionsControl).TheTileResourceManager.GetImageResourceInt(
				Convert.ToInt32(nud_FirstTexID.Value));
		}

		protected void nud_SecondTexID_ValueChanged(object sender, System.EventArgs e)
		{
			this.pb_SecondTex.Image = ((BasicTileModifier)this.tmcv.TheVisitorOptionsControl).TheTileResourceManager.GetImageResourceInt(
				Convert.ToInt32(nud_SecondTexID.Value));
		}

		protected void bt_Apply_Click(object sender, System.EventArgs e)
		{
			int firstTexID = Convert.ToInt32(nud_FirstTexID.Value);
			int secondTexID = Convert.ToInt32(nud_SecondTexID.Value);

			foreach (BasicTile theTile in this.tmcv.TheTileMap.BasicTileMap)
			{
				// The else-if is required. With two plain ifs, a top texture 3 swapped to 5 (first
				// 3, second 5) would then match the second test and go back to 3. When both
				// numbers are equal, no tile changes.
				if (theTile.TopTexture == firstTexID)
					theTile.TopTexture = secondTexID;
				else if (theTile.TopTexture == secondTexID)
					theTile.TopTexture = firstTexID;

				if (theTile.SideTexture == firstTexID)
					theTile.SideTexture = secondTexID;
				else if (theTile.SideTexture == secondTexID)
					theTile.SideTexture = firstTexID;
			}
			// The tiles were changed in place rather than through SetBasicTileMap, so the whole
			// view is reloaded here to show them.
			this.tmcv.LoadForm();
		}

		protected void bt_Cancel_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		protected void bt_OK_Click(object sender, System.EventArgs e)
		{
			// Hide runs only after Apply returns, so an exception during the swap leaves the
			// dialog open.
			bt_Apply_Click(sender, e);
			this.Hide();
		}
		#endregion
	}
}
