/*
 * Shows a BasicTile in a PictureBox as the image its resource manager returns for the tile's top
 * texture.
 */
using System.Drawing;
using System.Windows.Forms;

using TileMapClasses;

namespace TileMapViews
{
    public class PictureBoxVisitorBasicTile: ControlVisitorBasicTile
    {

        public PictureBoxVisitorBasicTile()
        {
            // The options control gets this same manager, so both look images up through one
            // instance.
            this.resourceManager = new TileResourceManager();
            optionsControl = new BasicTileModifier(this.resourceManager);
        }

        public override void Update(Control theControl, object modifier)
        {
            // Both casts throw unless modifier is a BasicTile and the control is a PictureBox.
            BasicTile tile = (BasicTile)modifier;
            ((PictureBox)theControl).Image = this.resourceManager.GetImageResource(tile.TopTexture); ;
        }



    }
}
