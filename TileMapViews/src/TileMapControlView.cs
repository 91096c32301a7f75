/*
 * Shows a scrollable window onto a tile map: a fixed grid of controls, one per screen cell, each
 * bound to the map cell at its grid position plus the two scrollbar offsets. Tile controls come
 * from an injected creator. An injected visitor both draws map cells into them and applies edits
 * when the mouse touches them. LoadForm rebuilds the grid, scrollbars, options panel and label
 * from the current map and screen settings, and must run after any change to either; the File menu
 * handlers load or save the map and then call it. Main reads folder settings from a config file
 * and starts the form.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TileMapClasses;

namespace TileMapViews
{
    /// <summary>
    /// Holds the map and the screen grid; helper forms opened from the View menu are given this
    /// form and kept in fields, so each is reused until it has been closed and disposed.
    /// </summary>
    public class TileMapControlView : System.Windows.Forms.Form
    {
        // for menus
        protected MainMenu mainMenu1;
        protected MenuItem mi_File;
        protected MenuItem mi_New;
        protected MenuItem mi_Open;
        protected MenuItem mi_SaveQuick;
        protected MenuItem mi_SaveAs;
        protected MenuItem mi_Exit;
        protected MenuItem mi_View;
        protected MenuItem mi_ResizeMapView;
        protected MenuItem mi_OverallMapOptions;
        protected MenuItem mi_SwapTextures;
        protected OpenFileDialog ofd_OpenFile;
        protected SaveFileDialog sfd_SaveFile;
        /// <summary>
        /// Paint mode: a right click flips it, and while it is on, every tile the mouse enters is
        /// touched as if clicked.
        /// </summary>
        private bool b_Touching = false;
        protected TileViewOptionsSetter viewOptions;
        protected OverallOptionsForm mapOptions;
        protected TextureSwapper texSwapper;

        protected IControlCreator theControlCreator;
        protected IControlVisitor theControlVisitor;
        protected VisitorOptionsControl theOptionsControl;
        /// <summary>
        /// Indexed by screen column and row, not by map position; cells beyond a map smaller than
        /// the screen stay null.
        /// </summary>
        protected Control[,] controlTiles;
        protected VScrollBar vScrollBarTiles;
        protected HScrollBar hScrollBarTiles;
        protected TileMap theTileMap;

        protected System.ComponentModel.Container components = null;
        
        
        // what we are viewing
        protected int tilesXPerScreen;
        protected int tilesZPerScreen;
        protected int tileWidth;
        protected int tileLength;

        protected Label lb_Upper_Left_Position;

        /// <summary>
        /// Replacing the map does not redraw anything; mi_New_Click follows it with LoadForm.
        /// </summary>
        public TileMap TheTileMap
        {
            get { return this.theTileMap; }
            set { this.theTileMap = value;}
        }

        /// <summary>
        /// Setting this or the three properties below only stores the value; the grid changes on
        /// the next LoadForm.
        /// </summary>
        public int TilesXPerScreen 
        { 
            get { return this.tilesXPerScreen;}
            set { this.tilesXPerScreen = value;}
        }
        
        public int TilesZPerScreen
        { 
            get { return this.tilesZPerScreen;}
            set { this.tilesZPerScreen = value;}
        }

        public int TileWidth
        {
            get { return this.tileWidth; }
            set { tileWidth = value;}
        }

        public int TileLength
        {
            get { return this.tileLength;}
            set { tileLength = value;}
        }

        public VisitorOptionsControl TheVisitorOptionsControl
        {
            get { return this.theOptionsControl; }
        }
        
        public TileMapControlView(
            IControlCreator theTileControlCreator,
            IControlVisitor theTileControlVisitor,
            VisitorOptionsControl theOptionsControl,
            string MapPath)
        {
            // Making the map folder the process's current directory and reading it back turns a
            // relative MapPath into an absolute one, used below as the dialogs' start folder and
            // as LastPathName.
            Directory.SetCurrentDirectory(MapPath);
            MapPath = Directory.GetCurrentDirectory();
            
            InitializeComponent();

            // The options control is stored before the visitor is set, because
            // SetTileControlVisitor hands this field to the visitor.
            this.theOptionsControl = theOptionsControl;
            
            SetTileControlCreator(theTileControlCreator);
            SetTileControlVisitor(theTileControlVisitor);

            theTileMap = new TileMap();

            this.theTileMap.LoadSimpleMap();
            // LastPathName starts as a folder, not a file, which SaveQuick treats as having no
            // remembered file.
            this.theTileMap.LastPathName = MapPath;
            
            b_Touching = false;

            // Default view: 8 by 8 tiles of 64 pixels, a 512 by 512 pixel grid.
            tilesXPerScreen = 8;
            tilesZPerScreen = 8;
            tileWidth = 64;
            tileLength = 64;
            
            ofd_OpenFile = new OpenFileDialog();
            ofd_OpenFile.FileOk += new System.ComponentModel.CancelEventHandler(OpenFileOK);
            ofd_OpenFile.InitialDirectory = MapPath;

            sfd_SaveFile = new SaveFileDialog();
            sfd_SaveFile.FileOk += new System.ComponentModel.CancelEventHandler(this.SaveFileOK);
            sfd_SaveFile.InitialDirectory = MapPath;

            // The label must exist before LoadForm, which places it, and before UpdateView, which
            // writes its text.
            this.lb_Upper_Left_Position = new System.Windows.Forms.Label();
            this.LoadForm();
        }
        
        /// <summary>
        /// Rebuilds the whole view from the current map, grid size and tile size, keeps the scroll
        /// offsets where the new range allows, then fills the tiles through UpdateView. Positions
        /// are accumulated left to right in prevPBSizeWidth and top to bottom in prevPBSizeHeight,
        /// and these totals finally give the form size.
        /// </summary>
        public void LoadForm()
        {
                // save position for existing scrollbars
            int prevHPOS = (hScrollBarTiles == null) ? 0 : hScrollBarTiles.Value;
            int prevVPOS = (vScrollBarTiles == null) ? 0 : vScrollBarTiles.Value;

            try
            {
                if (controlTiles != null)
                {
                    // Disposing a tile also takes it out of the form's Controls, so the old grid
                    // does not stay behind the new one.
                    foreach (Control pb in controlTiles)
                        if (pb != null)
                            pb.Dispose();
                }

                // now reset stuff
                // clear all previous controls
                if (hScrollBarTiles != null)
                    hScrollBarTiles.Dispose();
                if (vScrollBarTiles != null)
                    vScrollBarTiles.Dispose();
                

					// configure visitor options	
				theOptionsControl.SetHeight(this.theTileMap.CeilingHeight);


                int prevPBSizeWidth = 0;
                int prevPBSizeHeight = 0;

                // The array always has the full screen size, but the loops stop at the map's size:
                // a 5 by 20 map on an 8 by 8 screen leaves columns 5 to 7 null.
                this.controlTiles = new Control[this.tilesXPerScreen, this.tilesZPerScreen];

                for (int i = 0; i < this.tilesXPerScreen && i < this.theTileMap.BasicTileMap.GetLength(0); i++)
                {
                    for (int j = 0; j < this.tilesZPerScreen && j < this.theTileMap.BasicTileMap.GetLength(1); j++)
                    {
                        // Every control from the creator must implement IArrayPos2D; the casts
                        // below throw otherwise, and that lands in the catch.
                        controlTiles[i, j] = this.theControlCreator.GetNewControl();
                        
                        controlTiles[i, j].Size = new System.Drawing.Size(this.tileWidth, this.tileLength);
                        // Tile (i, j) sits at pixel (i*tileWidth, j*tileLength); its stored grid
                        // position is later added to the scroll offsets to find its map cell.
                        controlTiles[i, j].Location = new System.Drawing.Point(i * this.tileWidth, j * this.tileLength);
                        controlTiles[i, j].MouseEnter += new System.EventHandler(this.TileMouseEnter);
                        controlTiles[i, j].MouseDown += new System.Windows.Forms.MouseEventHandler(this.TileMouseDown);
                        this.Controls.AddRange( new Control[] { controlTiles[i, j]} );

						((TileMapViews.IArrayPos2D)(controlTiles[i, j])).SetArrayPosRank0(i);
						((TileMapViews.IArrayPos2D)(controlTiles[i, j])).SetArrayPosRank1(j);
                    }
                }
                
                // The full screen size is used even for a smaller map, so the bars and the panel
                // sit in the same place for any map.
                prevPBSizeWidth += this.tilesXPerScreen * this.tileWidth;
                prevPBSizeHeight += this.tilesZPerScreen * this.tileLength;


                //
                // vScrollBarTiles
                //
                
                this.vScrollBarTiles = new System.Windows.Forms.VScrollBar();
                this.vScrollBarTiles.Size = new System.Drawing.Size(17, this.tilesZPerScreen * this.tileLength);
                this.vScrollBarTiles.Location = new System.Drawing.Point(prevPBSizeWidth, 0);
                vScrollBarTiles.SmallChange = 1;
            
                vScrollBarTiles.LargeChange = 1;
                vScrollBarTiles.Minimum = 0;


                    // With LargeChange 1 the highest value the user can reach is Maximum itself,
                    // so offsets run from 0 to map rows minus screen rows: a 20-row map on an
                    // 8-row screen gives 0 to 12, with rows 12 to 19 visible at the bottom. A map
                    // shorter than the screen gives a negative Maximum, and the Minimum check
                    // brings the lower bound back to zero.
                    vScrollBarTiles.Maximum = theTileMap.BasicTileMap.GetLength(1) - tilesZPerScreen;
                    vScrollBarTiles.Maximum += vScrollBarTiles.LargeChange - 1; // account for size of window view being larger than minimum
                    if (vScrollBarTiles.Minimum < 0)
                        vScrollBarTiles.Minimum = 0;
                // The kept offset is set once the range is final, so it never exceeds the range
                // of a smaller map.
                vScrollBarTiles.Value   = Math.Min(prevVPOS, vScrollBarTiles.Maximum);
                
                // Each scroll redraws every tile from the new offsets.
                vScrollBarTiles.Scroll += new ScrollEventHandler(TileScrollV);
                
                this.Controls.AddRange( new Control[] { vScrollBarTiles} );

                prevPBSizeWidth += vScrollBarTiles.Size.Width;


                //
                // hScrollBarTiles
                //
                
                this.hScrollBarTiles = new System.Windows.Forms.HScrollBar();
                this.hScrollBarTiles.Size = new System.Drawing.Size(this.tilesXPerScreen * this.tileWidth, 17);
                this.hScrollBarTiles.Location = new System.Drawing.Point(0, prevPBSizeHeight);
                hScrollBarTiles.SmallChange = 1;
              
                hScrollBarTiles.LargeChange = 1;
                hScrollBarTiles.Minimum = 0;


                    // The same range rule for columns: 20 map columns on an 8-column screen give
                    // offsets 0 to 12.
                    hScrollBarTiles.Maximum = theTileMap.BasicTileMap.GetLength(0) - tilesXPerScreen;
                    hScrollBarTiles.Maximum += hScrollBarTiles.LargeChange - 1; // account for size of window view being larger than minimum
                    if (hScrollBarTiles.Minimum < 0)
                        hScrollBarTiles.Minimum = 0;
                hScrollBarTiles.Value = Math.Min(prevHPOS, hScrollBarTiles.Maximum);
                
                hScrollBarTiles.Scroll += new ScrollEventHandler(TileScrollH);
                
                this.Controls.AddRange( new Control[] { hScrollBarTiles} );

                prevPBSizeHeight += this.hScrollBarTiles.Size.Height;

                // The options panel goes to the right of the vertical bar; its height plus 20
                // competes with the grid column for the form height.
                this.theOptionsControl.Location = 
                    new System.Drawing.Point(prevPBSizeWidth, 0);
                
                this.Controls.AddRange( new Control[] { theOptionsControl} );

                prevPBSizeWidth += this.theOptionsControl.Width;
                
				int otherHeight = 0;
				otherHeight += this.theOptionsControl.Height;
				otherHeight += 20;
				
                // The label spans the grid width under the horizontal bar; its 25 pixels plus 10
                // of spacing are added to the column height.
                this.lb_Upper_Left_Position.Location = new System.Drawing.Point(0, prevPBSizeHeight);
                this.lb_Upper_Left_Position.Size = new System.Drawing.Size(this.hScrollBarTiles.Size.Width, 25);
                      
                prevPBSizeHeight += this.lb_Upper_Left_Position.Size.Height + 10;
                this.lb_Upper_Left_Position.TabIndex = 0;
                this.Controls.AddRange( new Control[] { lb_Upper_Left_Position});


                // For the default 8 by 8 tiles at 64 pixels the left column is 512 + 17 + 25 + 10
                // = 564 pixels high, and that is used unless the panel plus 20 is taller.
                this.ClientSize = 
                    new System.Drawing.Size(
                    prevPBSizeWidth, (prevPBSizeHeight > otherHeight) ? prevPBSizeHeight : otherHeight
                    );

				// Minimum and maximum size are equal, so the user cannot resize the window; the
				// extra 8 and 34 pixels are added to the client size for these outer-size limits.
				this.MaximumSize =
					new System.Drawing.Size(
					prevPBSizeWidth + 8, ((prevPBSizeHeight > otherHeight) ? prevPBSizeHeight : otherHeight) + 34);
				
				this.MinimumSize =
					new System.Drawing.Size(
					prevPBSizeWidth + 8, ((prevPBSizeHeight > otherHeight) ? prevPBSizeHeight : otherHeight) + 34);				

				this.MaximizeBox = false;
                

            }
                catch(Exception)
                {
                    // Any exception while building the view lands here. The tiles and bars built
                    // so far are disposed, the user is told, and the view is not filled.
                    if (controlTiles != null)
                    {
                        foreach (Control pb in controlTiles)
                            if (pb != null)
                                pb.Dispose();
                    }
                    
                    // now reset stuff
                    // clear all previous controls
                    if (this.hScrollBarTiles != null)
                        this.hScrollBarTiles.Dispose();
                    if (this.vScrollBarTiles != null)
                        this.vScrollBarTiles.Dispose();
                    
                    MessageBox.Show(
                        "Error loading View: try less expensive tile options (ie - less tiles per screen)",
                        "Memory Error");
                    return;
                }

                // Reached only after a complete build, since UpdateView reads every tile and both
                // bars.
                this.UpdateView();
        }
        
        /// <summary>
        /// Takes effect on the next LoadForm, which asks the creator for new tile controls.
        /// </summary>
        public void SetTileControlCreator(IControlCreator newControlCreator)
        {
            this.theControlCreator = newControlCreator;
        }

        public void SetTileControlVisitor(IControlVisitor newControlVisitor)
        {
            this.theControlVisitor = newControlVisitor;
            // The visitor receives the options control, which must already be stored.
            this.theControlVisitor.SetOptionsControl(this.theOptionsControl);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TileMapControlView));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mi_File = new System.Windows.Forms.MenuItem();
            this.mi_New = new System.Windows.Forms.MenuItem();
            this.mi_Open = new System.Windows.Forms.MenuItem();
            this.mi_SaveQuick = new System.Windows.Forms.MenuItem();
            this.mi_SaveAs = new System.Windows.Forms.MenuItem();
            this.mi_Exit = new System.Windows.Forms.MenuItem();
            this.mi_View = new System.Windows.Forms.MenuItem();
            this.mi_ResizeMapView = new System.Windows.Forms.MenuItem();
            this.mi_OverallMapOptions = new System.Windows.Forms.MenuItem();
            this.mi_SwapTextures = new System.Windows.Forms.MenuItem();
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mi_File,
																					  this.mi_View});
            // 
            // mi_File
            // 
            this.mi_File.Index = 0;
            this.mi_File.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mi_New,
																					this.mi_Open,
																					this.mi_SaveQuick,
																					this.mi_SaveAs,
																					this.mi_Exit});
            this.mi_File.Text = "File";
            // 
            // mi_New
            // 
            this.mi_New.Index = 0;
            this.mi_New.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.mi_New.Text = "New Empty Map";
            this.mi_New.Click += new System.EventHandler(this.mi_New_Click);
            // 
            // mi_Open
            // 
            this.mi_Open.Index = 1;
            this.mi_Open.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.mi_Open.Text = "Open Existing Map";
            this.mi_Open.Click += new System.EventHandler(this.mi_Open_Click);
            // 
            // mi_SaveQuick
            // 
            this.mi_SaveQuick.Index = 2;
            this.mi_SaveQuick.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.mi_SaveQuick.Text = "Save Quick";
            this.mi_SaveQuick.Click += new System.EventHandler(this.SaveQuick);
            // 
            // mi_SaveAs
            // 
            this.mi_SaveAs.Index = 3;
            this.mi_SaveAs.Text = "Save As...";
            this.mi_SaveAs.Click += new System.EventHandler(this.mi_Save_Click);
            // 
            // mi_Exit
            // 
            this.mi_Exit.Index = 4;
            this.mi_Exit.Text = "Exit/Quit";
            this.mi_Exit.Click += new System.EventHandler(this.mi_Exit_Click);
            // 
            // mi_View
            // 
            this.mi_View.Index = 1;
            this.mi_View.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.mi_ResizeMapView, this.mi_OverallMapOptions, this.mi_SwapTextures});
            this.mi_View.Text = "View";
            // 
            // mi_ResizeMapView
            // 
            this.mi_ResizeMapView.Index = 0;
            this.mi_ResizeMapView.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            this.mi_ResizeMapView.Text = "Change Map View Options";
            this.mi_ResizeMapView.Click += new System.EventHandler(this.mi_ResizeMapView_Click);
            // 
            // mi_OverallMapOptions
            // 
            this.mi_OverallMapOptions.Index = 1;
            this.mi_OverallMapOptions.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            this.mi_OverallMapOptions.Text = "Edit/Resize Overall Map Options";
            this.mi_OverallMapOptions.Click += new System.EventHandler(this.mi_OverallMapOptions_Click);

            // 
            // mi_SwapTextures
            // 
            mi_SwapTextures.Index = 2;
            mi_SwapTextures.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            mi_SwapTextures.Text = "Swap Textures in Entire Map";
            mi_SwapTextures.Click += new System.EventHandler(this.mi_SwapTextures_Click);
            // 
            // TileMapControlView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "TileMapControlView";
            this.Text = "TileMapControlView";
        }
        #endregion

        /// <summary>
        /// Both buttons pass the touched control and the map cell under it, found by adding the
        /// horizontal offset to the tile's column and the vertical offset to its row: with offsets
        /// (3, 2) the tile at (0, 0) edits cell [3, 2]. A right click also flips paint mode, so the
        /// first right click touches and starts painting, and the next touches again and stops.
        /// </summary>
        protected void TileMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {            
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
                this.theControlVisitor.Touch((Control)sender, 
						theTileMap.BasicTileMap[
							((IArrayPos2D)sender).GetArrayPosRank0() + this.hScrollBarTiles.Value,
							((IArrayPos2D)sender).GetArrayPosRank1() + this.vScrollBarTiles.Value ] );
            }
			else if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
                this.theControlVisitor.Touch((Control)sender, 
						theTileMap.BasicTileMap[
							((IArrayPos2D)sender).GetArrayPosRank0() + this.hScrollBarTiles.Value,
							((IArrayPos2D)sender).GetArrayPosRank1() + this.vScrollBarTiles.Value ] );
				
				this.b_Touching = !this.b_Touching;
			}
        }
        
        protected void TileMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        protected void TileClick(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// In paint mode, moving onto a tile edits its cell the same way, without a click.
        /// </summary>
        protected void TileMouseEnter(object sender, System.EventArgs e)
        {
            if (this.b_Touching == true)
                this.theControlVisitor.Touch((Control)sender, 
						theTileMap.BasicTileMap[
							((IArrayPos2D)sender).GetArrayPosRank0() + this.hScrollBarTiles.Value,
							((IArrayPos2D)sender).GetArrayPosRank1() + this.vScrollBarTiles.Value ] );
        }

        

        /// <summary>
        /// Asks the visitor to redraw each tile from its map cell; the loops are bounded by both
        /// the grid and the map sizes, so the null entries left for a map smaller than the screen
        /// are skipped. The label then shows the map position of the top-left tile.
        /// </summary>
        protected void UpdateView()
        {
            for (int i = 0; i < this.controlTiles.GetLength(0)  && i < this.theTileMap.BasicTileMap.GetLength(0); i++)
            {
                for (int j = 0; j < this.controlTiles.GetLength(1) && j < this.theTileMap.BasicTileMap.GetLength(1); j++)
                {
                    this.theControlVisitor.Update(controlTiles[i, j], 
						theTileMap.BasicTileMap[
							i + this.hScrollBarTiles.Value,
							j + this.vScrollBarTiles.Value ] );
                }
            }
			this.lb_Upper_Left_Position.Text = "Upper Left: " + this.hScrollBarTiles.Value + ", " + this.vScrollBarTiles.Value;

        }

        protected void TileScrollV(object sender, ScrollEventArgs e)
        {
            this.UpdateView();
        }

        protected void TileScrollH(object sender, ScrollEventArgs e)
        {
            this.UpdateView();
        }
        
        /// <summary>
        /// The dialog's FileOk event, wired in the constructor, runs OpenFileOK; a cancelled dialog
        /// changes nothing.
        /// </summary>
        protected void mi_Open_Click(object sender, System.EventArgs e)
        {
            ofd_OpenFile.ShowDialog();
        }

        /// <summary>
        /// The overall options form is created again after the load, so the Edit/Resize menu next
        /// shows one made with the new map in place. LoadForm runs even when loading failed and
        /// rebuilds from whatever the map then holds.
        /// </summary>
        protected void OpenFileOK(object sender, CancelEventArgs e)
        {
            try
            {
                theTileMap.Load(ofd_OpenFile.FileName);

                this.mapOptions = new OverallOptionsForm(this);

                this.theTileMap.LastPathName = ofd_OpenFile.FileName;
                this.mi_SaveQuick.Text = "Save Quick: " + this.theTileMap.LastPathName;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message.ToString(), "Error opening file");
            }
            this.LoadForm();
        }
        
        protected void mi_Save_Click(object sender, System.EventArgs e)
        {
            sfd_SaveFile.ShowDialog();
        }

        /// <summary>
        /// LastPathName and the Save Quick caption change only after Save returns without throwing.
        /// </summary>
        protected void SaveFileOK(object sender, CancelEventArgs e)
        {
            try
            {
                theTileMap.Save(sfd_SaveFile.FileName);
                theTileMap.LastPathName = sfd_SaveFile.FileName;
                
                this.mi_SaveQuick.Text = "Save Quick: " + this.theTileMap.LastPathName;            
            }
            catch (Exception exc)
            {
                // Unlike the open error, the full exception text is shown here, stack trace
                // included.
                MessageBox.Show(exc.ToString(), "Error saving file");
            }
            this.LoadForm();
        }

        /// <summary>
        /// Saves to the remembered file when there is one; either way the view is rebuilt
        /// afterwards.
        /// </summary>
        protected void SaveQuick(object sender, System.EventArgs e)
        {
            try
            {
                // Without a remembered file, such as the map folder it starts with, this falls back
                // to the Save As dialog.
                if (theTileMap.LastPathName == null || theTileMap.LastPathName == "" || Directory.Exists(theTileMap.LastPathName))
                {
                    // Only shows the Save As dialog; its FileOk handler does the saving.
                    mi_Save_Click(null, null);
                }
                else
                {
                    theTileMap.Save(theTileMap.LastPathName);
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), "Error saving file");
            }
            this.LoadForm();
        }

        protected void mi_Exit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        
        /// <summary>
        /// A closed helper form has been disposed, so it is created again before Show; an open one
        /// is just shown again. Show does not block, so the map stays editable while the helper is
        /// open.
        /// </summary>
        protected void mi_ResizeMapView_Click(object sender, System.EventArgs e)
        {
            if (this.viewOptions == null)
            {
                viewOptions = new TileViewOptionsSetter(this);
            }
            if (viewOptions.IsDisposed)
            {
                viewOptions = new TileViewOptionsSetter(this);
            }
            this.viewOptions.Show();
        }


        /// <summary>
        /// Uses the same reuse rule as the view options form.
        /// </summary>
        protected void mi_OverallMapOptions_Click(object sender, System.EventArgs e)
        {
            if (this.mapOptions == null)
            {
                this.mapOptions = new OverallOptionsForm(this);
            }

            if (this.mapOptions.IsDisposed)
            {
                this.mapOptions = new OverallOptionsForm(this);
            }
            this.mapOptions.Show();
        }

        /// <summary>
        /// The new map is not filled by LoadSimpleMap and gets no LastPathName here; the view is
        /// rebuilt for it, then the overall options form is opened.
        /// </summary>
        protected void mi_New_Click(object sender, System.EventArgs e)
        {
            this.TheTileMap = new TileMap();
            this.mi_SaveQuick.Text = "Save Quick";
            this.LoadForm();
            mi_OverallMapOptions_Click(null, null);
        }

        protected void mi_SwapTextures_Click(object sender, System.EventArgs e)
        {
            if (texSwapper == null)
            {
                this.texSwapper = new TextureSwapper(this);
            }
            if (texSwapper.IsDisposed)
            {
                this.texSwapper = new TextureSwapper(this);
            }
            this.texSwapper.Show();

        }

        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]

        static void Main() 
        {
				//wasteful file io 			
			string mapFoldersString = "mapfolders.cfg";
			// The config file is looked up in the starting working directory; without it the
			// program stops with an exception before any window opens.
			if (File.Exists(mapFoldersString) == false)
				throw new Exception("File " + mapFoldersString + " Does Not Exist!");
			// Values sit on fixed config lines: the second holds the item folder, the fifth the
			// texture folder, the eighth the extension, the eleventh the floor texture, the
			// fourteenth the options file and the seventeenth the map folder; the other lines are
			// read and ignored. A shorter file leaves the later values null.
			StreamReader r = new StreamReader(mapFoldersString);
				//skip stuff
			r.ReadLine(); 
			string itemPath = r.ReadLine(); //item image folder
			r.ReadLine(); 
			r.ReadLine();
			
            string texturePath = r.ReadLine(); //texture folder
            r.ReadLine();
            r.ReadLine();

            string extension = r.ReadLine(); // image file extension			
            r.ReadLine();
            r.ReadLine();
            
            string floorTexture = r.ReadLine(); //floor texture
			r.ReadLine();
            r.ReadLine();
            
            string optionsPath = r.ReadLine(); // options dot txt
			r.ReadLine();
			r.ReadLine();
            
            string mapPathName = r.ReadLine();
            r.Close();
			
			
			// The creator, visitor and options control are built before the view's constructor
			// makes the map folder the current directory, so any relative paths they resolve while
			// being constructed use the starting directory.
			Application.Run(
                new TileMapControlView(
                    new PictureBoxCreator(),
                    new TopVisitorPB(false, true, false, false),
                    new BasicTileModifier(
                        itemPath,
                        texturePath,
                        extension,
                        floorTexture,
                        optionsPath ),
                    mapPathName));
        }
    }
}
