namespace TileMapViews
{
	using System.Windows.Forms;

	/// <summary>
	/// Options control shown right of the tiles and handed to every tile visitor.
	/// </summary>
	public abstract class VisitorOptionsControl : System.Windows.Forms.UserControl
	{
		#region Methods
		/// <summary>
		/// Takes the map's ceiling height, the highest height the control may give.
		/// </summary>
		public abstract void SetHeight(int height);
		#endregion
	}
}
