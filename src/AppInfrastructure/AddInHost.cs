using ChemistryToolBoxForAddIn3;

namespace AppInfrastructure
{
    /// <summary>
    /// The add-in's globals: the running add-in, which ThisAddIn's startup sets, and its ribbons.
    /// </summary>
    public static class AddInHost
    {
        public static ThisAddIn ThisAddIn;

        public static ThisRibbonCollection Ribbons { get; } = new ThisRibbonCollection();
    }

    /// <summary>
    /// The ribbons that ThisAddIn's startup created, as the Office runtime keeps them.
    /// </summary>
    public class ThisRibbonCollection
    {
        public Ribbon_ToolBox Ribbon_ToolBox { get; internal set; }
    }
}
