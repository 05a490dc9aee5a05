using ChemistryToolBoxForAddIn3;

namespace AppInfrastructure
{
    /// <summary>
    /// The add-in's globals: the running add-in, which ThisAddIn's startup sets, and its ribbons.
    /// </summary>
    public static class AddInHost
    {
        private static readonly ThisRibbonCollection ribbons = new ThisRibbonCollection();

        public static ThisAddIn ThisAddIn;

        public static ThisRibbonCollection KtDUL7xZw5()
        {
            return ribbons;
        }
    }

    /// <summary>
    /// The ribbons that ThisAddIn's startup created, as the Office runtime keeps them.
    /// </summary>
    public class ThisRibbonCollection
    {
        internal Ribbon_ToolBox Ribbon_ToolBox;

        public Ribbon_ToolBox KF6UsQVdSq()
        {
            return Ribbon_ToolBox;
        }
    }
}
