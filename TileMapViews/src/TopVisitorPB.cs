/*
 * Shows only a tile's top texture by assigning the resource image directly to a PictureBox, with
 * no thumbnail, text or disposal.
 */
using System.Windows.Forms;
using TileMapClasses;

namespace TileMapViews
{
    public class TopVisitorPB : ControlVisitorBasicTile
    {
        public TopVisitorPB(bool updateItem, bool updateTopTex,
            bool updateSideTex, bool updateHeight)
        {

            b_UpdateItem = updateItem;
            b_UpdateTopTexture = updateTopTex;
            b_UpdateSideTexture = updateSideTex;
            b_UpdateHeight = updateHeight;
        }

        public override void Update(System.Windows.Forms.Control theControl, object modifier)
        {
            // The control must be a PictureBox, or the cast below throws.
            BasicTile theTileStorage = (BasicTile)modifier;

            ((PictureBox)theControl).Image = theTileResourceManager.GetImageResourceInt(theTileStorage.TopTexture);
        }
    }
}
