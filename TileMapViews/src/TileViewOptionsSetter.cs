/*
 * Shows a settings form for a TileMapControlView: it copies the view's tile counts and tile sizes
 * into spinners, and the user picks a view mode, tile borders, a text font and the paint flags.
 * Apply or OK writes the sizes back to the view, installs a matching creator and visitor pair, and
 * reloads the view. Cancel puts the spinners back to the view's values and hides the form rather
 * than closing it, so one instance can be shown again. The font dialog keeps its last font and
 * color between openings, and each Apply reuses them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
 
namespace TileMapViews{
	public class TileViewOptionsSetter : System.Windows.Forms.Form{
		private System.ComponentModel.IContainer components;
		
		protected System.Windows.Forms.Button bt_Cancel;
		
		protected System.Windows.Forms.ToolTip tt_bt_Apply;

		protected System.Windows.Forms.GroupBox gb_TileViewType;
		
		protected System.Windows.Forms.RadioButton rb_TopItemtypeItemid;
		protected System.Windows.Forms.RadioButton rb_TopSideHeight;
		protected System.Windows.Forms.RadioButton rb_Top;
		
		protected System.Windows.Forms.NumericUpDown nud_TileWidth;
		
		protected System.Windows.Forms.Label lb_TileWidth;
		protected System.Windows.Forms.Label lb_TileLength;
		protected System.Windows.Forms.Label lb_warning;
		
		protected System.Windows.Forms.NumericUpDown nud_TileLength;
		protected System.Windows.Forms.NumericUpDown nud_TilesZPerScreen;
		
		protected System.Windows.Forms.ToolTip tt_bt_Cancel;
		
		protected System.Windows.Forms.Label lb_TilesZPerScreen;
		protected System.Windows.Forms.Label lb_TilesXPerScreen;
		
		protected System.Windows.Forms.NumericUpDown nud_TilesXPerScreen;
		
		protected System.Windows.Forms.FontDialog fd_TileText;
		
		protected System.Windows.Forms.Button bt_TextFont;
		
		private System.Windows.Forms.CheckBox cb_Button;
		protected System.Windows.Forms.CheckBox cb_Reverse;
		private System.Windows.Forms.CheckBox cb_TopTex;
		private System.Windows.Forms.GroupBox gb_TileEditType;
		private System.Windows.Forms.CheckBox cb_SideTex;
		private System.Windows.Forms.CheckBox cb_Height;
		private System.Windows.Forms.CheckBox cb_Item;
		protected System.Windows.Forms.Button bt_Apply;
		protected System.Windows.Forms.Button bt_OK;
		/// <summary>
		/// The view this form reads its starting values from and writes changes to. The constructor
		/// uses it at once, so it must not be null.
		/// </summary>
		protected TileMapControlView tmcv;
		
		//for all visitor based TileControls
		public TileViewOptionsSetter(TileMapControlView tmcv){
			// Must run before anything else, because every control field is null until it is
			// called.
			InitializeComponent();
			this.tmcv = tmcv;
			
			// Setting Value throws if it falls outside the spinner's range. Width and length
			// accept 3 to 200. The X and Z counts have a minimum of 1 and, with no Maximum set,
			// the NumericUpDown default of 100.
			nud_TilesXPerScreen.Value = tmcv.TilesXPerScreen;
			nud_TilesZPerScreen.Value = tmcv.TilesZPerScreen;
			nud_TileWidth.Value = tmcv.TileWidth;
			nud_TileLength.Value = tmcv.TileLength;
			
			nud_TilesXPerScreen.Focus();
			// Replaces the quoted tooltip text that InitializeComponent set on this button.
			tt_bt_Cancel.SetToolTip(bt_Cancel, "Press Esc to exit");
			tt_bt_Apply.SetToolTip(bt_Apply,  "Press Enter to apply changes");
		}
		
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.tt_bt_Apply = new System.Windows.Forms.ToolTip(this.components);
			this.gb_TileViewType = new System.Windows.Forms.GroupBox();
			this.cb_Reverse = new System.Windows.Forms.CheckBox();
			this.cb_Button = new System.Windows.Forms.CheckBox();
			this.rb_TopItemtypeItemid = new System.Windows.Forms.RadioButton();
			this.rb_TopSideHeight = new System.Windows.Forms.RadioButton();
			this.rb_Top = new System.Windows.Forms.RadioButton();
			this.cb_TopTex = new System.Windows.Forms.CheckBox();
			this.nud_TileWidth = new System.Windows.Forms.NumericUpDown();
			this.lb_TileWidth = new System.Windows.Forms.Label();
			this.lb_TileLength = new System.Windows.Forms.Label();
			this.lb_warning = new System.Windows.Forms.Label();
			this.bt_Apply = new System.Windows.Forms.Button();
			this.nud_TileLength = new System.Windows.Forms.NumericUpDown();
			this.nud_TilesZPerScreen = new System.Windows.Forms.NumericUpDown();
			this.tt_bt_Cancel = new System.Windows.Forms.ToolTip(this.components);
			this.lb_TilesZPerScreen = new System.Windows.Forms.Label();
			this.lb_TilesXPerScreen = new System.Windows.Forms.Label();
			this.nud_TilesXPerScreen = new System.Windows.Forms.NumericUpDown();
			this.bt_TextFont = new System.Windows.Forms.Button();
			this.fd_TileText = new System.Windows.Forms.FontDialog();
			this.gb_TileEditType = new System.Windows.Forms.GroupBox();
			this.cb_Height = new System.Windows.Forms.CheckBox();
			this.cb_Item = new System.Windows.Forms.CheckBox();
			this.cb_SideTex = new System.Windows.Forms.CheckBox();
			this.bt_OK = new System.Windows.Forms.Button();
			this.gb_TileViewType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nud_TileWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_TileLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_TilesZPerScreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_TilesXPerScreen)).BeginInit();
			this.gb_TileEditType.SuspendLayout();
			this.SuspendLayout();
			
			// bt_Cancel
			// 
			this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bt_Cancel.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_Cancel.Location = new System.Drawing.Point(128, 288);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(80, 32);
			this.bt_Cancel.TabIndex = 22;
			this.bt_Cancel.TabStop = false;
			this.bt_Cancel.Text = "Cancel";
			this.tt_bt_Cancel.SetToolTip(this.bt_Cancel, "\"Press Esc to exit\"");
			this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
			
			// gb_TileViewType
			// 
			this.gb_TileViewType.Controls.Add(this.cb_Reverse);
			this.gb_TileViewType.Controls.Add(this.cb_Button);
			this.gb_TileViewType.Controls.Add(this.rb_TopItemtypeItemid);
			this.gb_TileViewType.Controls.Add(this.rb_TopSideHeight);
			this.gb_TileViewType.Controls.Add(this.rb_Top);
			this.gb_TileViewType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gb_TileViewType.Location = new System.Drawing.Point(16, 104);
			this.gb_TileViewType.Name = "gb_TileViewType";
			this.gb_TileViewType.Size = new System.Drawing.Size(224, 160);
			this.gb_TileViewType.TabIndex = 24;
			this.gb_TileViewType.TabStop = false;
			this.gb_TileViewType.Text = "Select Tile View Mode";
			
			// cb_Reverse
			// 
			this.cb_Reverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cb_Reverse.Location = new System.Drawing.Point(16, 128);
			this.cb_Reverse.Name = "cb_Reverse";
			this.cb_Reverse.Size = new System.Drawing.Size(152, 24);
			this.cb_Reverse.TabIndex = 5;
			this.cb_Reverse.Text = "Reverse Texture Display";
			this.cb_Reverse.Visible = false;
			
			// cb_Button
			// 
			this.cb_Button.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cb_Button.Location = new System.Drawing.Point(16, 104);
			this.cb_Button.Name = "cb_Button";
			this.cb_Button.TabIndex = 3;
			this.cb_Button.Text = "Tile Borders";

			// rb_TopItemtypeItemid
			// 
			this.rb_TopItemtypeItemid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rb_TopItemtypeItemid.Location = new System.Drawing.Point(16, 48);
			this.rb_TopItemtypeItemid.Name = "rb_TopItemtypeItemid";
			this.rb_TopItemtypeItemid.Size = new System.Drawing.Size(184, 24);
			this.rb_TopItemtypeItemid.TabIndex = 1;
			this.rb_TopItemtypeItemid.Text = "Top Texture, Item Type, Item ID";
			this.rb_TopItemtypeItemid.CheckedChanged += new System.EventHandler(this.rb_TopItemtypeItemid_CheckedChanged);	

			// rb_TopSideHeight
			// 
			this.rb_TopSideHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rb_TopSideHeight.Location = new System.Drawing.Point(16, 72);
			this.rb_TopSideHeight.Name = "rb_TopSideHeight";
			this.rb_TopSideHeight.Size = new System.Drawing.Size(192, 24);
			this.rb_TopSideHeight.TabIndex = 2;
			this.rb_TopSideHeight.Text = "Top Texture, Side Texture, Height";
			this.rb_TopSideHeight.CheckedChanged += new System.EventHandler(this.rb_TopSideHeight_CheckedChanged);
			
			// rb_Top
			// 
			this.rb_Top.Checked = true;
			this.rb_Top.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rb_Top.Location = new System.Drawing.Point(16, 24);
			this.rb_Top.Name = "rb_Top";
			this.rb_Top.Size = new System.Drawing.Size(136, 24);
			this.rb_Top.TabIndex = 0;
			this.rb_Top.TabStop = true;
			this.rb_Top.Text = "Top Texture";
			this.rb_Top.CheckedChanged += new System.EventHandler(this.rb_Top_CheckedChanged);
			
			// cb_TopTex
			// 
			this.cb_TopTex.Checked = true;
			this.cb_TopTex.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cb_TopTex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cb_TopTex.Location = new System.Drawing.Point(8, 24);
			this.cb_TopTex.Name = "cb_TopTex";
			this.cb_TopTex.Size = new System.Drawing.Size(136, 32);
			this.cb_TopTex.TabIndex = 4;
			this.cb_TopTex.Text = "Paint Top Texture";

			// nud_TileWidth
			// 
			this.nud_TileWidth.Font = new System.Drawing.Font("Bookman Old Style", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nud_TileWidth.Location = new System.Drawing.Point(464, 24);
			this.nud_TileWidth.Maximum = new decimal(new int[] {200, 0, 0, 0});
			this.nud_TileWidth.Minimum = new decimal(new int[] {3, 0, 0, 0});
			this.nud_TileWidth.Name = "nud_TileWidth";
			this.nud_TileWidth.Size = new System.Drawing.Size(64, 20);
			this.nud_TileWidth.TabIndex = 20;
			this.nud_TileWidth.Value = new decimal(new int[] {3, 0, 0, 0});
			
			// lb_TileWidth
			// 
			this.lb_TileWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_TileWidth.Location = new System.Drawing.Point(280, 24);
			this.lb_TileWidth.Name = "lb_TileWidth";
			this.lb_TileWidth.Size = new System.Drawing.Size(184, 24);
			this.lb_TileWidth.TabIndex = 13;
			this.lb_TileWidth.Text = "Individual Tile View Width:";
			
			// lb_TileLength
			// 
			this.lb_TileLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_TileLength.Location = new System.Drawing.Point(280, 64);
			this.lb_TileLength.Name = "lb_TileLength";
			this.lb_TileLength.Size = new System.Drawing.Size(184, 24);
			this.lb_TileLength.TabIndex = 14;
			this.lb_TileLength.Text = "Individual Tile View Length:";
			
			// lb_warning
			// 
			this.lb_warning.Location = new System.Drawing.Point(184, 328);
			this.lb_warning.Name = "lb_warning";
			this.lb_warning.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lb_warning.Size = new System.Drawing.Size(192, 32);
			this.lb_warning.TabIndex = 15;
			this.lb_warning.Text = "Warning: Depending on your system, a larger number of tiles may not load.";
			
			//bt_Apply
			// 
			this.bt_Apply.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_Apply.Location = new System.Drawing.Point(240, 288);
			this.bt_Apply.Name = "bt_Apply";
			this.bt_Apply.Size = new System.Drawing.Size(80, 32);
			this.bt_Apply.TabIndex = 23;
			this.bt_Apply.TabStop = false;
			this.bt_Apply.Text = "Apply";
			this.tt_bt_Apply.SetToolTip(this.bt_Apply, "Press Enter to apply changes");
			this.bt_Apply.Click += new System.EventHandler(this.bt_Apply_Click);
			
			// nud_TileLength
			// 
			this.nud_TileLength.Font = new System.Drawing.Font("Bookman Old Style", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nud_TileLength.Location = new System.Drawing.Point(464, 64);
			this.nud_TileLength.Maximum = new decimal(new int[] {200, 0, 0, 0});
			this.nud_TileLength.Minimum = new decimal(new int[] {3, 0, 0, 0});
			this.nud_TileLength.Name = "nud_TileLength";
			this.nud_TileLength.Size = new System.Drawing.Size(64, 20);
			this.nud_TileLength.TabIndex = 21;
			this.nud_TileLength.Value = new decimal(new int[] {3, 0, 0, 0});
			
			// nud_TilesZPerScreen
			// 
			this.nud_TilesZPerScreen.Font = new System.Drawing.Font("Bookman Old Style", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nud_TilesZPerScreen.Location = new System.Drawing.Point(200, 64);
			this.nud_TilesZPerScreen.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nud_TilesZPerScreen.Name = "nud_TilesZPerScreen";
			this.nud_TilesZPerScreen.Size = new System.Drawing.Size(64, 20);
			this.nud_TilesZPerScreen.TabIndex = 19;
			this.nud_TilesZPerScreen.Value = new decimal(new int[] {1, 0, 0, 0});
			
			// lb_TilesZPerScreen
			// 
			this.lb_TilesZPerScreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_TilesZPerScreen.Location = new System.Drawing.Point(16, 64);
			this.lb_TilesZPerScreen.Name = "lb_TilesZPerScreen";
			this.lb_TilesZPerScreen.Size = new System.Drawing.Size(184, 24);
			this.lb_TilesZPerScreen.TabIndex = 16;
			this.lb_TilesZPerScreen.Text = "Vertical Tiles Per Screen:";
			
			// lb_TilesXPerScreen
			// 
			this.lb_TilesXPerScreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_TilesXPerScreen.Location = new System.Drawing.Point(16, 24);
			this.lb_TilesXPerScreen.Name = "lb_TilesXPerScreen";
			this.lb_TilesXPerScreen.Size = new System.Drawing.Size(184, 24);
			this.lb_TilesXPerScreen.TabIndex = 17;
			this.lb_TilesXPerScreen.Text = "Horizontal Tiles Per Screen:";
			
			// nud_TilesXPerScreen
			// 
			this.nud_TilesXPerScreen.Font = new System.Drawing.Font("Bookman Old Style", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nud_TilesXPerScreen.Location = new System.Drawing.Point(200, 24);
			this.nud_TilesXPerScreen.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nud_TilesXPerScreen.Name = "nud_TilesXPerScreen";
			this.nud_TilesXPerScreen.Size = new System.Drawing.Size(64, 20);
			this.nud_TilesXPerScreen.TabIndex = 18;
			this.nud_TilesXPerScreen.Value = new decimal(new int[] {1, 0, 0, 0});
			
			// bt_TextFont
			// 
			this.bt_TextFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_TextFont.Location = new System.Drawing.Point(264, 152);
			this.bt_TextFont.Name = "bt_TextFont";
			this.bt_TextFont.Size = new System.Drawing.Size(72, 72);
			this.bt_TextFont.TabIndex = 25;
			this.bt_TextFont.Text = "Select Tile Text Font";
			this.bt_TextFont.Click += new System.EventHandler(this.bt_TextFont_Click);
			
			// fd_TileText
			// 
			this.fd_TileText.ScriptsOnly = true;
			this.fd_TileText.ShowColor = true;
			
			// gb_TileEditType
			// 
			this.gb_TileEditType.Controls.Add(this.cb_Height);
			this.gb_TileEditType.Controls.Add(this.cb_Item);
			this.gb_TileEditType.Controls.Add(this.cb_SideTex);
			this.gb_TileEditType.Controls.Add(this.cb_TopTex);
			this.gb_TileEditType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gb_TileEditType.Location = new System.Drawing.Point(368, 104);
			this.gb_TileEditType.Name = "gb_TileEditType";
			this.gb_TileEditType.Size = new System.Drawing.Size(160, 160);
			this.gb_TileEditType.TabIndex = 26;
			this.gb_TileEditType.TabStop = false;
			this.gb_TileEditType.Text = "Select Tile Edit Types";
			
			// cb_Height
			// 
			this.cb_Height.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cb_Height.Location = new System.Drawing.Point(8, 88);
			this.cb_Height.Name = "cb_Height";
			this.cb_Height.Size = new System.Drawing.Size(136, 32);
			this.cb_Height.TabIndex = 8;
			this.cb_Height.Text = "Paint Height";
			
			// cb_Item
			// 
			this.cb_Item.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cb_Item.Location = new System.Drawing.Point(8, 120);
			this.cb_Item.Name = "cb_Item";
			this.cb_Item.Size = new System.Drawing.Size(136, 32);
			this.cb_Item.TabIndex = 6;
			this.cb_Item.Text = "Paint Item Type/ID";

			// cb_SideTex
			// 
			this.cb_SideTex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cb_SideTex.Location = new System.Drawing.Point(8, 56);
			this.cb_SideTex.Name = "cb_SideTex";
			this.cb_SideTex.Size = new System.Drawing.Size(136, 32);
			this.cb_SideTex.TabIndex = 5;
			this.cb_SideTex.Text = "Paint Side Texture";
			
			//bt_OK
			// 
			this.bt_OK.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_OK.Location = new System.Drawing.Point(352, 288);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(80, 32);
			this.bt_OK.TabIndex = 27;
			this.bt_OK.TabStop = false;
			this.bt_OK.Text = "OK";
			this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
			
			//TileViewOptionsSetter
			//
			this.AcceptButton = this.bt_Apply;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.bt_Cancel;
			this.ClientSize = new System.Drawing.Size(539, 386);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.gb_TileEditType);
			this.Controls.Add(this.lb_TileWidth);
			this.Controls.Add(this.lb_TileLength);
			this.Controls.Add(this.lb_warning);
			this.Controls.Add(this.bt_Apply);
			this.Controls.Add(this.nud_TileLength);
			this.Controls.Add(this.nud_TilesZPerScreen);
			this.Controls.Add(this.lb_TilesZPerScreen);
			this.Controls.Add(this.lb_TilesXPerScreen);
			this.Controls.Add(this.nud_TilesXPerScreen);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.gb_TileViewType);
			this.Controls.Add(this.nud_TileWidth);
			this.Controls.Add(this.bt_TextFont);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "TileViewOptionsSetter";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modify Tile View Options";
			this.TopMost = true;
			this.gb_TileViewType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nud_TileWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_TileLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_TilesZPerScreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_TilesXPerScreen)).EndInit();
			this.gb_TileEditType.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Sizes are written first, so LoadForm at the end sees them together with the new creator
		/// and visitor. Button mode always pairs ButtonCreator with a "B" visitor. Without borders,
		/// the Top mode uses a plain PictureBoxCreator and both text modes use
		/// PictureBoxAndCenteredLabelCreator.
		/// </summary>
		protected void bt_Apply_Click(object sender, System.EventArgs e){
			tmcv.TilesXPerScreen = Convert.ToInt32(nud_TilesXPerScreen.Value);
			tmcv.TilesZPerScreen = Convert.ToInt32(nud_TilesZPerScreen.Value);
			tmcv.TileWidth = Convert.ToInt32(nud_TileWidth.Value);
			tmcv.TileLength = Convert.ToInt32(nud_TileLength.Value);
			
			// For example, with Top Texture, Side Texture, Height selected and Tile Borders off,
			// the view gets PictureBoxAndCenteredLabelCreator and TopSideHeightVisitorPB. Only
			// that mode's visitors take the cb_Reverse flag.
			if(rb_Top.Checked){
				if(cb_Button.Checked){
					tmcv.SetTileControlCreator(new ButtonCreator());
					tmcv.SetTileControlVisitor(new TopVisitorB(
																cb_Item.Checked,
																cb_TopTex.Checked,
																cb_SideTex.Checked,
																cb_Height.Checked));
				}else{
					tmcv.SetTileControlCreator(new PictureBoxCreator());
					tmcv.SetTileControlVisitor(new TopVisitorPB(
																cb_Item.Checked,
																cb_TopTex.Checked,
																cb_SideTex.Checked,
																cb_Height.Checked));
				}
			}else if(rb_TopSideHeight.Checked){
				if(cb_Button.Checked){
					tmcv.SetTileControlCreator(new ButtonCreator());
					tmcv.SetTileControlVisitor(new TopSideHeightVisitorB(
																			fd_TileText.Font,
																			fd_TileText.Color,
																			cb_Reverse.Checked,
																			cb_Item.Checked,
																			cb_TopTex.Checked,
																			cb_SideTex.Checked,
																			cb_Height.Checked));
				}else{
					tmcv.SetTileControlCreator(new PictureBoxAndCenteredLabelCreator());
					tmcv.SetTileControlVisitor(new TopSideHeightVisitorPB(
																			fd_TileText.Font,
																			fd_TileText.Color,
																			cb_Reverse.Checked,
																			cb_Item.Checked,
																			cb_TopTex.Checked,
																			cb_SideTex.Checked,
																			cb_Height.Checked));
				}
			}else if(rb_TopItemtypeItemid.Checked){
				if(cb_Button.Checked){
					tmcv.SetTileControlCreator(new ButtonCreator());
					tmcv.SetTileControlVisitor(new TopItemtypeItemidVisitorB(
																				fd_TileText.Font,
																				fd_TileText.Color,
																				cb_Item.Checked,
																				cb_TopTex.Checked,
																				cb_SideTex.Checked,
																				cb_Height.Checked));
				}else{
					tmcv.SetTileControlCreator(new PictureBoxAndCenteredLabelCreator());
					tmcv.SetTileControlVisitor(new TopItemtypeItemidVisitorPB(
																				fd_TileText.Font,
																				fd_TileText.Color,
																				cb_Item.Checked,
																				cb_TopTex.Checked,
																				cb_SideTex.Checked,
																				cb_Height.Checked));
				}
			}
			// Rebuilds the view with the sizes, creator and visitor set above.
			tmcv.LoadForm();
		}
		
		protected void bt_Cancel_Click(object sender, System.EventArgs e){
			// Discarded sizes go back to the view's, so a later Apply does not pick them up.
			nud_TilesXPerScreen.Value = tmcv.TilesXPerScreen;
			nud_TilesZPerScreen.Value = tmcv.TilesZPerScreen;
			nud_TileWidth.Value = tmcv.TileWidth;
			nud_TileLength.Value = tmcv.TileLength;
			// Mode, border, font and paint choices are not reset here, so they carry over to the
			// next showing.
			this.Hide();
		}
		
		protected void bt_TextFont_Click(object sender, System.EventArgs e){
			if(DialogResult.OK == fd_TileText.ShowDialog()){
				// Previews the chosen font and color on the button itself. The dialog keeps them,
				// and bt_Apply_Click later passes them to the text visitors.
				bt_TextFont.Font = fd_TileText.Font;
				bt_TextFont.ForeColor = fd_TileText.Color;
			}
		}
		
		protected void rb_TopSideHeight_CheckedChanged(object sender, System.EventArgs e){
			// The reverse option is offered only for this mode, since only its visitors receive
			// it.
			cb_Reverse.Show();
		}
		
		protected void rb_TopItemtypeItemid_CheckedChanged(object sender, System.EventArgs e){
			cb_Reverse.Hide();
		}
		
		protected void rb_Top_CheckedChanged(object sender, System.EventArgs e){
			cb_Reverse.Hide();
		}
		
		protected void bt_OK_Click(object sender, System.EventArgs e){
			// The form hides before applying, so it is gone while LoadForm rebuilds the view.
			// Apply then runs exactly as if its own button had been pressed.
			this.Hide();
			bt_Apply_Click(sender, e);
		}
	}
}
