namespace TileMapViews
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Custom Picturebox that has a text label centered in it, and supports 2d array position.
	/// </summary>
	public class PictureBoxAndCenteredLabel : System.Windows.Forms.UserControl, IArrayPos2D
	{
		#region Data Members

		protected System.Windows.Forms.PictureBox mainPicture;
		protected System.Windows.Forms.Label centerLabel;
		protected int posRank0;
		protected int posRank1;
		// The image last given to SetAutoLabelImage, which each resize scales from afresh.
		protected System.Drawing.Image labelSourceImage;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;

		#endregion

		#region Constructors
		public PictureBoxAndCenteredLabel(int xSize, int ySize)
		{	
			InitializeComponent();

			// Setting Size raises OnSizeChanged, which lays out both children. The sizing below
			// still covers the case where the size equals the designer's 272 x 232, because then
			// no change event fires.
			this.Size = new Size(xSize, ySize);

			this.mainPicture.SizeMode = PictureBoxSizeMode.StretchImage;
			this.PictureBox.Size = this.Size;
			// Re-raises child mouse events as this control's own, so subscribers see clicks on the
			// picture or the label. The coordinates stay relative to the child that was hit.
			this.PictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ClickHandler);
			this.PictureBox.MouseEnter += new System.EventHandler(this.MouseEnterHandler);
			
			this.centerLabel.Size = new Size(xSize/2, ySize/2);
			this.centerLabel.ForeColor = Color.AliceBlue;
			this.centerLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ClickHandler);
			this.centerLabel.MouseEnter += new System.EventHandler(this.MouseEnterHandler);

			this.posRank0 = 0;
			this.posRank1 = 0;
		}
		#endregion
		
		#region Properties

		public System.Windows.Forms.PictureBox PictureBox
		{
			get{ return this.mainPicture;}
			set{this.mainPicture = value;}
		}

		public System.Windows.Forms.Label Label
		{
			get{ return this.centerLabel;}
			set{this.centerLabel = value;}
		}
		#endregion

		#region Methods
		public void ClickHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseDown(e);
		}

		public void MouseEnterHandler(object sender, System.EventArgs e)
		{
			this.OnMouseEnter(e);			
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			this.PictureBox.Size = this.Size;
			this.PictureBox.Location = new Point(0, 0);
			// The label is half the control's size and centred. For example, 64 x 48 gives a 32 x
			// 24 label at (16, 12).
			this.centerLabel.Size = new Size(this.Size.Width/2, this.Size.Height/2);
			this.centerLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.centerLabel.Location = new Point(this.Width/2 - this.centerLabel.Width/2, 
											this.Height/2 - this.centerLabel.Height /2);
			if(Label.Image != null)
			{
				// Rescales the original label image to the new label size.
				this.SetAutoLabelImage(this.labelSourceImage);
			}
		}

		public void SetAutoLabelImage(System.Drawing.Image i)
		{
			if(i != null)
			{
				// Builds a new scaled image and releases the one it replaces. The abort callback is
				// null, so the pointer argument is just zero.
				this.labelSourceImage = i;
				if (Label.Image != null)
					Label.Image.Dispose();
				Label.Image = i.GetThumbnailImage(Label.Width, Label.Height, null, new System.IntPtr());
			}
		}



		#region IArrayPos2D
		public int GetArrayPosRank0()
		{
			return this.posRank0;
		}
		public int GetArrayPosRank1()
		{
			return this.posRank1;
		}
		public void SetArrayPosRank0(int newPos)
		{
			this.posRank0 = newPos;
		}
		public void SetArrayPosRank1(int newPos)
		{
			this.posRank1 = newPos;
		}
		#endregion
		
		#endregion
		
		#region Methods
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainPicture = new System.Windows.Forms.PictureBox();
			this.centerLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainPicture
			// 
			this.mainPicture.Location = new System.Drawing.Point(48, 136);
			this.mainPicture.Name = "mainPicture";
			this.mainPicture.TabIndex = 0;
			this.mainPicture.TabStop = false;
			// 
			// centerLabel
			// 
			this.centerLabel.Location = new System.Drawing.Point(88, 88);
			this.centerLabel.Name = "centerLabel";
			this.centerLabel.Size = new System.Drawing.Size(24, 16);
			this.centerLabel.TabIndex = 1;
			// 
			// PictureBoxAndCenteredLabel
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.centerLabel,
																		  this.mainPicture});
			this.Name = "PictureBoxAndCenteredLabel";
			this.Size = new System.Drawing.Size(272, 232);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}

	public class PictureBoxAndCenteredLabelCreator : IControlCreator
	{
		public PictureBoxAndCenteredLabelCreator()
		{}
		public Control GetNewControl()
		{
			// Starts at 10 x 10, which gives a 5 x 5 label at (3, 3). Callers set the real size.
			return new PictureBoxAndCenteredLabel(10,10);
		}
	}
}
