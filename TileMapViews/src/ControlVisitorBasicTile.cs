namespace TileMapViews
{
	using System;
	using System.Windows.Forms;
	using TileMapClasses;

	/// <summary>
	/// Base of all tile visitors: draws a BasicTile on its control (Update) and paints the options
	/// control's values into a BasicTile (Touch).
	/// </summary>
	public abstract class ControlVisitorBasicTile : IControlVisitor
	{
		#region Data Members
		// The paint flags: which fields Touch writes into a tile.
		protected bool b_UpdateItem;
		protected bool b_UpdateTopTexture;
		protected bool b_UpdateSideTexture;
		protected bool b_UpdateHeight;

		protected TileResourceManager theTileResourceManager;
		protected TileResourceManager theItemResourceManager;
		protected VisitorOptionsControl optionsControl;
		#endregion

		#region Methods
		public abstract void Update(Control theControl, object modifier);

		/// <summary>
		/// Partner is the map's BasicTile under the control. The options control must be a
		/// BasicTileModifier.
		/// </summary>
		public void Touch(Control theControl, object partner)
		{
			BasicTile theTile = (BasicTile)partner;
			BasicTileModifier theModifier = (BasicTileModifier)this.optionsControl;

			if (b_UpdateTopTexture)
				theTile.TopTexture = Convert.ToInt32(theModifier.Nud_TopTextID.Value);
			if (b_UpdateSideTexture)
				theTile.SideTexture = Convert.ToInt32(theModifier.Nud_SideTextID.Value);
			if (b_UpdateHeight)
				theTile.Height = Convert.ToInt32(theModifier.Nud_Height.Value);
			if (b_UpdateItem)
			{
				theTile.ItemType = Convert.ToChar(theModifier.ItemType);
				theTile.ItemID = Convert.ToInt32(theModifier.Nud_ItemID.Value);
			}

			this.Update(theControl, theTile);
		}

		public void SetOptionsControl(VisitorOptionsControl optionsControl)
		{
			this.optionsControl = optionsControl;
			this.theTileResourceManager = ((BasicTileModifier)optionsControl).TheTileResourceManager;
			this.theItemResourceManager = ((BasicTileModifier)optionsControl).TheItemResourceManager;
		}
		#endregion
	}
}
