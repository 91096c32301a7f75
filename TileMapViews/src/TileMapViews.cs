/*
 * Declares three contracts with no implementation: a visitor that acts on a Windows Forms control
 * with a second object and takes an options control, a control factory, and a two-part integer
 * position get/set.
 */
using System;
using System.Windows.Forms;

namespace TileMapViews
{
    public interface IControlVisitor
    {
        void Update(Control theControl, Object modifier);
        void Touch(Control theControl, Object partner);
        void SetOptionsControl(VisitorOptionsControl optionsControl);
    }

    public interface IControlCreator
    {
        Control GetNewControl();
    }

    public interface IArrayPos2D
    {
        int GetArrayPosRank0();
        int GetArrayPosRank1();
        void SetArrayPosRank0(int newPos);
        void SetArrayPosRank1(int newPos);
    }
}
