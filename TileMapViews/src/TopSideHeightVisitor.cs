/*
 * Shows a BasicTile in a PictureBoxAndCenteredLabel: the picture holds the top texture image, and
 * the label carries the side texture image with the tile height as its text.
 */
using System.Windows.Forms;

using TileMapClasses;

namespace TileMapViews
{
    public class TopSideHeightVisitor:ControlVisitorBasicTile
    {
        public TopSideHeightVisitor() : base()
        {
        }

        public override void Update(Control theControl, object modifier)
        {
            // Casts throw unless modifier is a BasicTile and the control a
            // PictureBoxAndCenteredLabel.
            BasicTile tile = (BasicTile)modifier;
            ((PictureBoxAndCenteredLabel)theControl).PictureBox.Image = this.theTileResourceManager.GetImageResourceInt(tile.TopTexture);
            ((PictureBoxAndCenteredLabel)theControl).SetAutoLabelImage(this.theTileResourceManager.GetImageResourceInt(tile.SideTexture));
            ((PictureBoxAndCenteredLabel)theControl).Label.Text = tile.Height.ToString();
        }
    }
}
