using System.Drawing;
using System.Windows.Forms;

using TileMapClasses;

namespace TileMapViews
{
    public class PictureBoxVisitorBasicTile: ControlVisitorBasicTile
    {

        public PictureBoxVisitorBasicTile()
        {
            optionsControl = new BasicTileModifier(this.resourceManager);
            this.resourceManager = new TileResourceManager();
        }

        /// <summary>
        /// The modifier must be a BasicTile and the control a PictureBox, or the casts throw
        /// InvalidCastException.
        /// </summary>
        public override void Update(Control theControl, object modifier)
        {
            BasicTile tile = (BasicTile)modifier;
            ((PictureBox)theControl).Image = this.resourceManager.GetImageResource(tile.TopTexture); ;
        }



    }
}
