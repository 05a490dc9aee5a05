// Stand-in for Office's shared core library (Microsoft.Office.Core), which comes with Office and is
// not on these machines: the members of its two enumerations that the add-in uses.
namespace Microsoft.Office.Core
{
    public enum MsoCTPDockPosition
    {
        msoCTPDockPositionLeft
    }

    public enum RibbonControlSize
    {
        RibbonControlSizeLarge
    }
}
