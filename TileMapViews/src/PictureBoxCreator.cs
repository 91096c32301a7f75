namespace TileMapViews
{
	using System.Windows;
	using System.Windows.Forms;
	
	/// <summary>
	/// Class to provide new PictureBoxes on demand.
	/// </summary>
	public class PictureBoxCreator : IControlCreator
	{
		#region Constructors
		public PictureBoxCreator()
		{

		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets new PictureBoxWith2DArrayPos.
		/// </summary>
		/// <returns>Control. The PictureBoxWith2DArrayPos.</returns>
		public Control GetNewControl()
		{
			// Each call returns a new box at grid position (0, 0) until the caller sets it.
			return new PictureBoxWith2DArrayPos();
		}
		#endregion
	}

	/// <summary>
	/// PictureBox with rank 2 array position data which is relative to specific containing grid.
	/// </summary>
	public class PictureBoxWith2DArrayPos : PictureBox, IArrayPos2D
	{
		#region Data Members
		protected int posRank0;
		protected int posRank1;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Both ranks start at zero until the containing grid sets them. StretchImage makes the
		/// tile image fill whatever size the grid gives.
		/// </summary>
		public PictureBoxWith2DArrayPos() : base()
		{
			this.posRank0 = 0;
			this.posRank1 = 0;
			this.SizeMode = PictureBoxSizeMode.StretchImage;
		}
		#endregion
		
		#region Methods
		#region IArrayPos2D
		public int GetArrayPosRank0()
		{
			return this.posRank0;
		}
		public int GetArrayPosRank1()
		{
			return this.posRank1;
		}
		/// <summary>
		/// Stored as given, with no bounds check against the grid.
		/// </summary>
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
	}
}
