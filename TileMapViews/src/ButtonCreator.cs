namespace TileMapViews
{
	using System.Windows;
	using System.Windows.Forms;
	
	/// <summary>
	/// Class to provide new Buttons on demand, for the Tile Borders view.
	/// </summary>
	public class ButtonCreator : IControlCreator
	{
		#region Constructors
		public ButtonCreator()
		{

		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets new ButtonWith2DArrayPos.
		/// </summary>
		/// <returns>Control. The ButtonWith2DArrayPos.</returns>
		public Control GetNewControl()
		{
			return new ButtonWith2DArrayPos();
		}
		#endregion
	}

	/// <summary>
	/// Button with rank 2 array position data which is relative to specific containing grid.
	/// </summary>
	public class ButtonWith2DArrayPos : Button, IArrayPos2D
	{
		#region Data Members
		protected int posRank0;
		protected int posRank1;
		#endregion
		
		#region Constructors
		public ButtonWith2DArrayPos() : base()
		{
			this.posRank0 = 0;
			this.posRank1 = 0;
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
